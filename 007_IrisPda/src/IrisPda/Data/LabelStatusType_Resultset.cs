/*
 * Opens the shared code list selected by CodeListType.LabelStatus, value 35, on the given
 * connection.
 */
using System.Data.SqlServerCe;
using Pellavo.Data.Rules;

namespace IrisPda.Data
{
    public class LabelStatusType_Resultset : Codelist_CF_Resultset
    {
        public LabelStatusType_Resultset(SqlCeConnection connection)
        {
			DoOpen((int)CodeListType.LabelStatus, connection);
        }
    }
}
