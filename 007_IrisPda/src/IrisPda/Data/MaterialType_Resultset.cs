/*
 * Opens the shared code list selected by CodeListType.MaterialType, value 2, on the given
 * connection.
 */
using System.Data.SqlServerCe;
using Pellavo.Data.Rules;

namespace IrisPda.Data
{
    public class MaterialType_Resultset : Codelist_CF_Resultset
    {
        public MaterialType_Resultset(SqlCeConnection connection)
        {
			DoOpen((int)CodeListType.MaterialType, connection);
        }
    }
}
