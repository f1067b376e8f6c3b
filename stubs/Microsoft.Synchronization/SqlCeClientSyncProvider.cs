// Stand-in for Microsoft Sync Framework 2.1, ADO.NET Sync Services (Microsoft.Synchronization.Data.SqlServerCe):
// the client side of a snapshot download into a SQL Server Compact database (through the
// System.Data.SqlServerCe stand-in). A snapshot empties the table and inserts the downloaded rows, all in
// one transaction per session; a missing table is created with the server's columns.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Text;

namespace Microsoft.Synchronization.Data.SqlServerCe
{
    /// <summary>
    /// No anchors, metadata or change tracking are kept in the client database, so every download
    /// replaces whole tables. The Sync Services client provider stores the anchors it has received
    /// and turns on SQL Server Compact change tracking for the tables it syncs.
    /// </summary>
    public class SqlCeClientSyncProvider : ClientSyncProvider
    {
        private readonly string connectionString;
        private SqlCeConnection connection;
        private DbTransaction transaction;
        private readonly Dictionary<string, DataTable> clientTables = new Dictionary<string, DataTable>(StringComparer.OrdinalIgnoreCase);

        public SqlCeClientSyncProvider(string connectionString)
        {
            this.connectionString = connectionString;
        }

        internal override void BeginSession()
        {
            connection = new SqlCeConnection(connectionString);
            connection.Open();
            transaction = connection.BeginTransaction();
        }

        internal override void EndSession(bool commit)
        {
            if (commit)
                transaction.Commit();
            else
                transaction.Rollback();
            connection.Close();
            connection = null;
            transaction = null;
            clientTables.Clear();
        }

        private SqlCeCommand Command(string sql)
        {
            SqlCeCommand command = connection.CreateCommand();
            command.Transaction = transaction;
            command.CommandText = sql;
            return command;
        }

        internal override bool TableExists(string tableName)
        {
            using (SqlCeCommand command = Command("SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @TableName"))
            {
                command.Parameters.Add("@TableName", tableName);
                return Convert.ToInt32(command.ExecuteScalar()) > 0;
            }
        }

        internal override void CreateTable(DataTable schema)
        {
            // The table gets only a name and a type for each column, with no primary key or other
            // constraint. The Sync Services provider builds its tables from the server's schema,
            // including the primary key.
            StringBuilder sql = new StringBuilder("CREATE TABLE [" + schema.TableName + "] (");
            for (int i = 0; i < schema.Columns.Count; i++)
            {
                DataColumn column = schema.Columns[i];
                if (i > 0)
                    sql.Append(", ");
                sql.Append("[" + column.ColumnName + "] " + SqlType(column.DataType));
            }
            sql.Append(")");
            using (SqlCeCommand command = Command(sql.ToString()))
            {
                command.ExecuteNonQuery();
            }
        }

        private static string SqlType(Type type)
        {
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Boolean: return "bit";
                case TypeCode.Byte: return "tinyint";
                case TypeCode.Int16: return "smallint";
                case TypeCode.Int32: return "int";
                case TypeCode.Int64: return "bigint";
                case TypeCode.Single: return "real";
                case TypeCode.Double: return "float";
                case TypeCode.Decimal: return "numeric";
                case TypeCode.DateTime: return "datetime";
                case TypeCode.String: return "ntext";
                default: return type == typeof(byte[]) ? "image" : "ntext";
            }
        }

        internal override void ClearTable(string tableName)
        {
            using (SqlCeCommand command = Command("DELETE FROM [" + tableName + "]"))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes the row's columns that the client table has; the others are left out.
        /// </summary>
        internal override void InsertRow(string tableName, DataRow row)
        {
            DataTable clientColumns;
            if (!clientTables.TryGetValue(tableName, out clientColumns))
            {
                using (SqlCeCommand command = Command("SELECT * FROM [" + tableName + "] WHERE 1 = 0"))
                using (SqlCeDataReader reader = command.ExecuteReader())
                {
                    clientColumns = new DataTable();
                    clientColumns.Load(reader);
                }
                clientTables[tableName] = clientColumns;
            }

            StringBuilder names = new StringBuilder();
            StringBuilder values = new StringBuilder();
            using (SqlCeCommand command = Command(string.Empty))
            {
                foreach (DataColumn column in row.Table.Columns)
                {
                    if (!clientColumns.Columns.Contains(column.ColumnName))
                        continue;
                    string parameter = "@p" + command.Parameters.Count;
                    names.Append(names.Length == 0 ? "" : ", ").Append("[" + column.ColumnName + "]");
                    values.Append(values.Length == 0 ? "" : ", ").Append(parameter);
                    command.Parameters.Add(parameter, row[column]);
                }
                command.CommandText = "INSERT INTO [" + tableName + "] (" + names + ") VALUES (" + values + ")";
                command.ExecuteNonQuery();
            }
        }

        public override void Dispose()
        {
            if (connection != null)
                connection.Close();
        }
    }
}
