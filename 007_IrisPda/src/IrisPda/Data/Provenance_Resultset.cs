/*
 * Opens the shared code list selected by CodeListType.Provenance, value 14, for this connection.
 */
using System.Data.SqlServerCe;
using Pellavo.Data.Rules;

namespace IrisPda.Data
{
	public class Provenance_Resultset : Codelist_CF_Resultset
	{
		public Provenance_Resultset(SqlCeConnection connection)
        {
			DoOpen((int)CodeListType.Provenance, connection);
        }
	}
}
