/*
 * Reads the Garden_CF table and exposes the garden's columns. It derives the accession-number and
 * item-number formats by parsing AccFormat and turns the MeasureUnit code into long and short
 * labels. The parsed formats live in static fields shared by every instance.
 */
using System.Data.SqlServerCe;

using Pellavo.Data.Rules;

namespace IrisPda.Data
{
	public class Garden_Resultset : Codelist_Resultset
	{

		public Garden_Resultset(SqlCeConnection connection)
		{
			OpenTable("Garden_CF", connection);
		}
		

		
		public int GardenId
		{
			get { return GetInt32(GetOrdinal("GardenId")); }	
		}
		
		public string GardenCode
		{
			get { return GetString(GetOrdinal("GardenCode")); }	
		}
		
		public string GardenName
		{
			get { return GetString(GetOrdinal("GardenName")); }	
		}
		
		public string GardenName2
		{
			get { return GetString(GetOrdinal("GardenName2")); }	
		}
		
		public int AccNoType
		{
			get { return GetInt32(GetOrdinal("AccNoType")); }	
		}
		
		public string AccFormat
		{
			get { return GetString(GetOrdinal("AccFormat")); }	
		}

		/// <summary>
		/// Static cache: one parse of AccFormat fills both this and _itemNoFormat, and
		/// _parsedAccFormat records which AccFormat text they came from.
		/// </summary>
		private static string _accNoFormat = string.Empty;

		private static string _parsedAccFormat = null;

		public string AccNoFormat
		{

			get 
			{
				string accFormat = AccFormat;
				// Parses again when the cache is empty or AccFormat differs from the text last
				// parsed. For example, after a read with AccFormat A, a read for B parses again
				// and overwrites both formats. An empty parse result makes every read parse again.
				if (string.IsNullOrEmpty(_accNoFormat) || accFormat != _parsedAccFormat)
				{
					AccNoFormatHelper.ParseAccNoFormat(accFormat, out _accNoFormat, out _itemNoFormat); 
					_parsedAccFormat = accFormat;
				}

				return _accNoFormat; 
			}	
		}

		private static string _itemNoFormat = string.Empty;

		public string ItemNoFormat
		{
			get
			{
				string accFormat = AccFormat;
				// Uses the same check as AccNoFormat but tests its own cache, so either getter may
				// refresh both formats.
				if (string.IsNullOrEmpty(_itemNoFormat) || accFormat != _parsedAccFormat)
				{
					AccNoFormatHelper.ParseAccNoFormat(accFormat, out _accNoFormat, out _itemNoFormat);
					_parsedAccFormat = accFormat;
				}
				
				return _itemNoFormat; 
			}	
		}

		
		public int GardenMapID
		{
			get { return ResultSetHelper.SafelyGetInt(this, "GardenMapID"); }	
		}
			
		public int MeasureUnit
		{
			get { return ResultSetHelper.SafelyGetInt(this, "MeasureUnit"); }
		}

		public string MeasureUnitText
		{
			get
			{
				// Codes 1, 2 and 3 map to the meter, decimal-foot and foot-inch labels; any other
				// code, including 0, gives an empty string, as in the short form below.
				switch (MeasureUnit)
				{
					case (int)MeasureUnitType.Meter:
						return "Meter";
					case (int)MeasureUnitType.Foot_decimal:
						return "Foot - decimal";
					case (int)MeasureUnitType.Foot_inch:
						return "Foot - inch";
					default:
						return string.Empty;
				}

			}
		}

		public string MeasureUnitShortText
		{
			get
			{
				switch (MeasureUnit)
				{
					case (int)MeasureUnitType.Meter:
						return "m";
					case (int)MeasureUnitType.Foot_decimal:
						return "ft.dec.";
					case (int)MeasureUnitType.Foot_inch:
						return "ft.in.";
					default:
						return string.Empty;
				}

			}
		}


	}
}
