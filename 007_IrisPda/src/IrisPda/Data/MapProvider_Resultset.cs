/*
 * Opens MapProvider_CF through its MapProvider_CF_i1 index and exposes each map provider row's
 * columns. Identity, type, name, flag, sort and modification columns use the plain typed getters.
 * The service, layer, tiling, projection, comment text and BaseDbID go through ResultSetHelper.
 */
using System;
using System.Data.SqlServerCe;

namespace IrisPda.Data
{
	public class MapProvider_Resultset : Codelist_Resultset
	{

		public MapProvider_Resultset(SqlCeConnection connection)
		{
			OpenTable("MapProvider_CF", "MapProvider_CF_i1", connection);
		}
		

		
		public int DbID
		{
			get { return GetInt32(GetOrdinal("DbID")); }	
		}
		
		public string Guid
		{
			get { return GetString(GetOrdinal("Guid")); }	
		}
		
		public int ProviderType
		{
			get { return GetInt32(GetOrdinal("ProviderType")); }	
		}
		
		public string ProviderName
		{
			get { return GetString(GetOrdinal("ProviderName")); }	
		}
		
		public bool Active
		{
			get { return GetBoolean(GetOrdinal("Active")); }	
		}
		
		public string ServiceUrl
		{
			get { return ResultSetHelper.SafelyGetString(this, "ServiceUrl"); }	
		}

		public string Layer
		{
			get { return ResultSetHelper.SafelyGetString(this, "Layer"); }	
		}

		public string Zoom
		{
			get { return ResultSetHelper.SafelyGetString(this, "Zoom"); }	
		}

		public string Bounds
		{
			get { return ResultSetHelper.SafelyGetString(this, "Bounds"); }	
		}

		public string TileFormat
		{
			get { return ResultSetHelper.SafelyGetString(this, "TileFormat"); }	
		}

		public string Wkt
		{
			get { return ResultSetHelper.SafelyGetString(this, "Wkt"); }	
		}

		public string Comment
		{
			get { return ResultSetHelper.SafelyGetString(this, "Comment"); }	
		}
		
		/// <summary>
		/// GetInt16 expects the column to be stored as a 16-bit integer.
		/// </summary>
		public short SortSeq
		{
			get { return GetInt16(GetOrdinal("SortSeq")); }	
		}
		
		public string ModInit
		{
			get { return GetString(GetOrdinal("ModInit")); }	
		}
		
		public DateTime ModDate
		{
			get { return GetDateTime(GetOrdinal("ModDate")); }	
		}
		
		public int BaseDbID
		{
			get { return ResultSetHelper.SafelyGetInt(this, "BaseDbID"); }	
		}
		
		/// <summary>
		/// Checks the column for DBNull before formatting, so a missing base ID gives null instead
		/// of text; a stored 12 gives "12".
		/// </summary>
		public string BaseDbIDString
		{
			get 
			{
				if (IsDBNull(GetOrdinal("BaseDbID")))
				{
					return null;
				}

				return BaseDbID.ToString();
			}	
		}

	}
}
