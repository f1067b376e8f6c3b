/*
 * Opens the shared code list selected by CodeListType.PropHist, value 15.
 */
using System.Data.SqlServerCe;
using Pellavo.Data.Rules;

namespace IrisPda.Data
{
	public class PropHist_Resultset : Codelist_CF_Resultset
	{
		public PropHist_Resultset(SqlCeConnection connection)
        {
			DoOpen((int)CodeListType.PropHist, connection);
        }
	}
}
