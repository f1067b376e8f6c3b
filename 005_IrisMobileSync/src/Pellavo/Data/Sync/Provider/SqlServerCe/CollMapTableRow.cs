/*
 * A row of the handheld's CollMap table (a collection's map: CollMapID, MapType, centre, zoom).
 */
using System.Data;

namespace Pellavo.Data.Sync.Provider.SqlServerCe
{
	public class CollMapTableRow : DataRow
	{
		protected internal CollMapTableRow(DataRowBuilder builder) : base(builder)
		{
		}
	}
}
