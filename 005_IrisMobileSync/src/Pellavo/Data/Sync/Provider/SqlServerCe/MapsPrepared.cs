/*
 * The maps prepared for the handheld, one row a map (ProviderName, ProviderType, Maptype = the
 * provider's DbId, Zoom); the DataSet's extended property DBID is the collection they belong to.
 */
using System.Data;
using Evrinor.Common;
using Iris.SyncProvider.SyncServices;

namespace Pellavo.Data.Sync.Provider.SqlServerCe
{
	public class MapsPrepared : DataTable
	{
		/// <summary>
		/// Deletes the map's tiles from the collection's mobile map cache (the cache copied to the
		/// device) and drops its row.
		/// </summary>
		public void DeleteMapFromDevice(DataRow row)
		{
			GMapCacheSync.DeleteFromMobileCache(row.Int32("Maptype"), DataSet.ExtendedProperties["DBID"].ToInt32());
			Rows.Remove(row);
		}
	}
}
