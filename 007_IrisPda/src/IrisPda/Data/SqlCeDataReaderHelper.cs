/*
 * Lets SqlCeDataReader read a string column as string.Empty when it is DBNull.
 */
using System.Data.SqlServerCe;

namespace IrisPda.Data
{
    static public class SqlCeDataReaderHelper
    {
        static public string SafelyGetString(this SqlCeDataReader obj, int column)
        {
            if (obj.IsDBNull(column))
                return string.Empty;
            return obj.GetString(column);
        }
    }
}
