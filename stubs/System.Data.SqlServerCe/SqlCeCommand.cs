// Stand-in for SQL Server Compact 3.5's SqlCeCommand and its option enums. Text commands run on SQLite,
// after three T-SQL forms the repo uses are rewritten: '+' next to a string literal becomes '||',
// "DELETE table" gains its FROM, and INFORMATION_SCHEMA.TABLES reads SQLite's table list.
// TableDirect commands read a whole table; with IndexName the rows come in the order of the database's
// own index of that name, limited by SetRange on that index's columns.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.SqlServerCe
{
    [Flags]
    public enum ResultSetOptions
    {
        None = 0,
        Updatable = 1,
        Scrollable = 2,
        Sensitive = 4,
        Insensitive = 8
    }

    [Flags]
    public enum DbRangeOptions
    {
        InclusiveStart = 0,
        ExcludeNulls = 4,
        Match = 16
    }

    public enum DbSeekOptions
    {
        FirstEqual
    }

    public sealed class SqlCeCommand : DbCommand
    {
        private string commandText = string.Empty;
        private CommandType commandType = CommandType.Text;
        private SqlCeConnection connection;
        private SqlCeTransaction transaction;
        private readonly SqlCeParameterCollection parameters = new SqlCeParameterCollection();
        private DbRangeOptions rangeOptions;
        private object[] rangeStart;
        private object[] rangeEnd;

        public SqlCeCommand()
        {
        }

        public SqlCeCommand(string commandText)
        {
            CommandText = commandText;
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            this.connection = connection;
        }

        public override string CommandText
        {
            get { return commandText; }
            set { commandText = value ?? string.Empty; }
        }

        public override CommandType CommandType
        {
            get { return commandType; }
            set { commandType = value; }
        }

        public string IndexName { get; set; }

        public new SqlCeConnection Connection
        {
            get { return connection; }
            set { connection = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (SqlCeConnection)value; }
        }

        public new SqlCeParameterCollection Parameters
        {
            get { return parameters; }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return parameters; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return transaction; }
            set { transaction = (SqlCeTransaction)value; }
        }

        public override int CommandTimeout { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        /// <summary>
        /// Limits a TableDirect command with IndexName to a range of that index's key values.
        /// </summary>
        public void SetRange(DbRangeOptions dbRangeOptions, object[] startData, object[] endData)
        {
            rangeOptions = dbRangeOptions;
            rangeStart = startData;
            rangeEnd = endData;
        }

        public override void Cancel()
        {
        }

        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return new SqlCeParameter();
        }

        public override int ExecuteNonQuery()
        {
            using (SQLiteCommand command = CreateInnerCommand())
                return command.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            SqlCeDataReader reader = ExecuteReader();
            return reader.Read() ? reader.GetValue(0) : null;
        }

        public new SqlCeDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        /// <summary>
        /// The behavior argument is ignored here, so CommandBehavior.CloseConnection does not close
        /// the connection when the reader is closed, as it does in the library.
        /// </summary>
        public new SqlCeDataReader ExecuteReader(CommandBehavior behavior)
        {
            SqlCeDataReader reader = new SqlCeDataReader();
            Fill(reader);
            return reader;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return ExecuteReader(behavior);
        }

        /// <summary>
        /// The options are not used by this stub, unlike the library, where they decide whether the
        /// result set can be updated, scrolled and made to see changes.
        /// </summary>
        public SqlCeResultSet ExecuteResultSet(ResultSetOptions options)
        {
            SqlCeResultSet resultSet = new SqlCeResultSet();
            ExecuteResultSet(options, resultSet);
            return resultSet;
        }

        /// <summary>
        /// Fills resultSet, usually a typed subclass, with the rows of this command. The rows are read at
        /// once, so any number of result sets stay open on one connection while other commands write.
        /// </summary>
        public SqlCeResultSet ExecuteResultSet(ResultSetOptions options, SqlCeResultSet resultSet)
        {
            Fill(resultSet);
            return resultSet;
        }

        private void Fill(SqlCeDataReader reader)
        {
            if (commandType == CommandType.TableDirect)
            {
                FillTable(reader);
                return;
            }
            SQLiteCommand command = CreateInnerCommand();
            reader.Load(connection, command, false, null, null);
        }

        /// <summary>
        /// SELECT rowid, * FROM table, ordered by the index's columns, where the range applies to those
        /// columns: Match = equal to the given leading keys; otherwise start and end bound the leading
        /// keys (inclusive); ExcludeNulls drops rows whose leading index column is NULL.
        /// </summary>
        private void FillTable(SqlCeDataReader reader)
        {
            string table = commandText.Trim();
            string[] indexColumns = null;
            SQLiteCommand command = new SQLiteCommand(connection.Inner);
            StringBuilder sql = new StringBuilder("SELECT rowid, * FROM [" + table + "]");
            if (!string.IsNullOrEmpty(IndexName))
            {
                indexColumns = IndexColumns(connection, IndexName);
                List<string> where = new List<string>();
                if ((rangeOptions & DbRangeOptions.ExcludeNulls) != 0)
                    where.Add("[" + indexColumns[0] + "] IS NOT NULL");
                if ((rangeOptions & DbRangeOptions.Match) != 0)
                {
                    AddRange(command, where, indexColumns, rangeStart, "=", "s");
                }
                else
                {
                    // Both bounds are always inclusive here, while the library's DbRangeOptions
                    // also offers exclusive start and end bounds and prefix ranges, which this
                    // enum lacks.
                    AddRange(command, where, indexColumns, rangeStart, ">=", "s");
                    AddRange(command, where, indexColumns, rangeEnd, "<=", "e");
                }
                if (where.Count > 0)
                    sql.Append(" WHERE ").Append(string.Join(" AND ", where.ToArray()));
                sql.Append(" ORDER BY ");
                for (int i = 0; i < indexColumns.Length; i++)
                    sql.Append(i == 0 ? "[" : ", [").Append(indexColumns[i]).Append("]");
            }
            else
            {
                sql.Append(" ORDER BY rowid");
            }
            command.CommandText = sql.ToString();
            reader.Load(connection, command, true, table, indexColumns);
        }

        private static void AddRange(SQLiteCommand command, List<string> where, string[] indexColumns, object[] keys, string op, string prefix)
        {
            if (keys == null || keys.Length == 0)
                return;
            StringBuilder columns = new StringBuilder();
            StringBuilder values = new StringBuilder();
            for (int i = 0; i < keys.Length; i++)
            {
                string name = "@" + prefix + i;
                columns.Append(i == 0 ? "[" : ", [").Append(indexColumns[i]).Append("]");
                values.Append(i == 0 ? "" : ", ").Append(name);
                command.Parameters.AddWithValue(name, keys[i] ?? DBNull.Value);
            }
            where.Add("(" + columns + ") " + op + " (" + values + ")");
        }

        /// <summary>
        /// The columns of the named index, in key order.
        /// </summary>
        internal static string[] IndexColumns(SqlCeConnection connection, string indexName)
        {
            List<string> columns = new List<string>();
            using (SQLiteCommand command = new SQLiteCommand("PRAGMA index_info([" + indexName + "])", connection.Inner))
            using (SQLiteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                    columns.Add(reader.GetString(2));
            }
            if (columns.Count == 0)
                throw new InvalidOperationException("The index " + indexName + " does not exist.");
            return columns.ToArray();
        }

        private SQLiteCommand CreateInnerCommand()
        {
            if (commandType == CommandType.StoredProcedure)
                throw new NotSupportedException("SQL Server Compact does not support stored procedures.");
            if (connection == null)
                throw new InvalidOperationException("The Connection property has not been initialized.");
            SQLiteCommand command = new SQLiteCommand(Translate(commandText), connection.Inner);
            foreach (SqlCeParameter parameter in parameters.Items)
            {
                string name = parameter.ParameterName.StartsWith("@") ? parameter.ParameterName : "@" + parameter.ParameterName;
                command.Parameters.AddWithValue(name, parameter.Value ?? DBNull.Value);
            }
            return command;
        }

        private static readonly Regex DeleteWithoutFrom = new Regex(@"^\s*DELETE\s+(?!FROM\b)", RegexOptions.IgnoreCase);
        private static readonly Regex InformationSchemaTables = new Regex(@"\bINFORMATION_SCHEMA\.TABLES\b", RegexOptions.IgnoreCase);

        /// <summary>
        /// Rewrites the T-SQL forms that SQLite reads otherwise or not at all.
        /// </summary>
        internal static string Translate(string sql)
        {
            sql = DeleteWithoutFrom.Replace(sql, "DELETE FROM ");
            sql = InformationSchemaTables.Replace(sql, "(SELECT name AS TABLE_NAME FROM sqlite_master WHERE type = 'table')");
            if (sql.IndexOf('+') < 0)
                return sql;
            StringBuilder result = new StringBuilder(sql.Length);
            bool inLiteral = false;
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'')
                    inLiteral = !inLiteral;
                // A '+' with no string literal beside it is left as it is, so SQLite adds two
                // string columns as numbers where SQL Server Compact would join them.
                if (c == '+' && !inLiteral && (NeighbourIsQuote(sql, i, -1) || NeighbourIsQuote(sql, i, 1)))
                    result.Append("||");
                else
                    result.Append(c);
            }
            return result.ToString();
        }

        private static bool NeighbourIsQuote(string sql, int i, int step)
        {
            for (i += step; i >= 0 && i < sql.Length; i += step)
            {
                if (!char.IsWhiteSpace(sql[i]))
                    return sql[i] == '\'';
            }
            return false;
        }
    }
}
