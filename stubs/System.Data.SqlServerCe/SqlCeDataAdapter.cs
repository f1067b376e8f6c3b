// Stand-in for SQL Server Compact 3.5's SqlCeDataAdapter and SqlCeCommandBuilder. The adapter is the
// framework's DbDataAdapter over SqlCeCommands. The command builder lets System.Data.SQLite's builder
// derive the INSERT, UPDATE and DELETE statements from the select command and hands them back as
// SqlCeCommands.
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeDataAdapter : DbDataAdapter
    {
        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection selectConnection)
        {
            SelectCommand = new SqlCeCommand(selectCommandText, selectConnection);
        }
    }

    /// <summary>
    /// Unlike the library's builder, this one neither derives from DbCommandBuilder nor registers
    /// with the adapter, so the adapter's Update makes no commands by itself: the Get methods'
    /// results must be set on the adapter.
    /// </summary>
    public sealed class SqlCeCommandBuilder
    {
        private readonly SqlCeDataAdapter adapter;
        private SQLiteCommandBuilder inner;

        public SqlCeCommandBuilder(SqlCeDataAdapter adapter)
        {
            this.adapter = adapter;
        }

        private SQLiteCommandBuilder Inner
        {
            get
            {
                if (inner == null)
                {
                    SqlCeCommand select = (SqlCeCommand)adapter.SelectCommand;
                    inner = new SQLiteCommandBuilder(new SQLiteDataAdapter(SqlCeCommand.Translate(select.CommandText), select.Connection.Inner));
                }
                return inner;
            }
        }

        public SqlCeCommand GetInsertCommand()
        {
            return Convert(Inner.GetInsertCommand());
        }

        public SqlCeCommand GetUpdateCommand()
        {
            return Convert(Inner.GetUpdateCommand());
        }

        public SqlCeCommand GetDeleteCommand()
        {
            return Convert(Inner.GetDeleteCommand());
        }

        private SqlCeCommand Convert(SQLiteCommand source)
        {
            SqlCeCommand command = new SqlCeCommand(source.CommandText, ((SqlCeCommand)adapter.SelectCommand).Connection);
            foreach (SQLiteParameter p in source.Parameters)
            {
                SqlCeParameter parameter = new SqlCeParameter(p.ParameterName, p.Value);
                parameter.SourceColumn = p.SourceColumn;
                parameter.SourceVersion = p.SourceVersion;
                parameter.SourceColumnNullMapping = p.SourceColumnNullMapping;
                parameter.IsNullable = p.IsNullable;
                command.Parameters.Add(parameter);
            }
            return command;
        }
    }
}
