/*
 * Opens GardenMap_CF through the GardenMap_PK index keyed by one map ID and exposes the current
 * row's settings. It adds enum views of the stored integer codes and an IsEmpty check that moves
 * the cursor back to the first row.
 */
using System.Data.SqlServerCe;

using Pellavo.Data.Rules;

namespace IrisPda.Data
{
	public class GardenMap_Resultset : Codelist_Resultset
	{

		public GardenMap_Resultset(int _GardenMapID, SqlCeConnection connection)
		{
			OpenTable("GardenMap_CF", "GardenMap_PK", connection, new object[] { _GardenMapID });
		}
		

		
		public int GardenMapID
		{
			get { return GetInt32(GetOrdinal("GardenMapID")); }	
		}
		
		public int MapType
		{
			get { return ResultSetHelper.SafelyGetInt(this, "MapType"); }	
		}

		public double CenterX
		{
			get { return ResultSetHelper.SafelyGetDouble(this, "CenterX"); }	
		}

		public double CenterY
		{
			get { return ResultSetHelper.SafelyGetDouble(this, "CenterY"); }
		}

		public double CenterLatDD
		{
			get { return ResultSetHelper.SafelyGetDouble(this, "CenterLatDD"); }
		}

		public double CenterLongDD
		{
			get { return ResultSetHelper.SafelyGetDouble(this, "CenterLongDD"); }
		}


		public int MarkerTypeItem
		{
			get { return ResultSetHelper.SafelyGetInt(this, "MarkerTypeItem"); }	
		}
		
		public int UseAzimDist
		{
			get { return ResultSetHelper.SafelyGetInt(this, "UseAzimDist"); }	
		}
		
		/// <summary>
		/// Casts the stored code straight to the enum, e.g. 2 becomes InFeet; if reading the column
		/// throws, None is returned instead.
		/// </summary>
		public AzimuthDistanceType UseAzimDistEnum
		{
			get 
			{
				try
				{
					return (AzimuthDistanceType)this.UseAzimDist;
				}
				catch
				{
					return AzimuthDistanceType.None;
				}
			}
		}



		public int MarkerTypeLoc
		{
			get { return ResultSetHelper.SafelyGetInt(this, "MarkerTypeLoc"); }	
		}
		
		public int GeoDatum
		{
			get { return ResultSetHelper.SafelyGetInt(this, "GeoDatum"); }	
		}
		
		/// <summary>
		/// Falls back to WGS84, not Unknown, if reading the code throws.
		/// </summary>
		public GeoDatumType GeoDatumEnum
		{
			get 
			{
				try
				{
					return (GeoDatumType)this.GeoDatum;
				}
				catch
				{
					return GeoDatumType.WGS84;
				}
			}
		}

		public int CoordFormat
		{
			get { return ResultSetHelper.SafelyGetInt(this, "CoordFormat"); }	
		}
		
		/// <summary>
		/// Falls back to D if reading the code throws.
		/// </summary>
		public CoordFormatType CoordFormatEnum
		{
			get 
			{
				try
				{
					return (CoordFormatType)this.CoordFormat;
				}
				catch
				{
					return CoordFormatType.D;
				}
			}
		}
		
		public string CoordPrefix
		{
			get { return GetString(GetOrdinal("CoordPrefix")); }	
		}

		/// <summary>
		/// Calls ReadFirst, so reading this repositions the result set on its first row; it is true
		/// when there is no row or that row's GardenMapID is 0.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				if (!base.ReadFirst())
				{
					return true;
				}
				
				
				return (this.GardenMapID == 0);
			}
		}


	}
}
