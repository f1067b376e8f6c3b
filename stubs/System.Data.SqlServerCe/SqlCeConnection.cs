// Stand-in for SQL Server Compact 3.5's SqlCeConnection and SqlCeTransaction. An .sdf file is a SQLite file
// here: the connection opens it through System.Data.SQLite. Only "Data Source" of the connection string is
// read; LCID, Max Database Size and the other SQL Server Compact settings are ignored.
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Only "Data Source" is used from the connection string, so every other SQL Server Compact
    /// keyword in it has no effect here.
    /// </summary>
    public sealed class SqlCeConnection : DbConnection
    {
        private string connectionString = string.Empty;
        private SQLiteConnection inner;

        public SqlCeConnection()
        {
        }

        public SqlCeConnection(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; }
        }

        public override string DataSource
        {
            get { return DataSourceOf(connectionString); }
        }

        public override string Database
        {
            get { return DataSource; }
        }

        public override string ServerVersion
        {
            get { return "3.5"; }
        }

        public override ConnectionState State
        {
            get { return inner == null ? ConnectionState.Closed : ConnectionState.Open; }
        }

        internal SQLiteConnection Inner
        {
            get
            {
                if (inner == null)
                    throw new InvalidOperationException("The connection is not open.");
                return inner;
            }
        }

        public override void Open()
        {
            if (inner != null)
                throw new InvalidOperationException("The connection is already open.");
            SQLiteConnectionStringBuilder builder = new SQLiteConnectionStringBuilder();
            builder.DataSource = DataSource;
            // A missing file makes Open throw System.Data.SQLite's SQLiteException, not the
            // SqlCeException that SQL Server Compact throws.
            builder.FailIfMissing = true;
            SQLiteConnection con = new SQLiteConnection(builder.ConnectionString);
            con.Open();
            inner = con;
        }

        public override void Close()
        {
            if (inner != null)
            {
                inner.Dispose();
                inner = null;
            }
        }

        public new SqlCeCommand CreateCommand()
        {
            return new SqlCeCommand(null, this);
        }

        protected override DbCommand CreateDbCommand()
        {
            return CreateCommand();
        }

        /// <summary>
        /// The isolationLevel argument is ignored and SQLite's default transaction is begun, unlike
        /// SQL Server Compact, which begins the transaction at the level asked for.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new SqlCeTransaction(this, Inner.BeginTransaction());
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Close();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The file named by "Data Source" (also written "Data Source =", optionally quoted).
        /// </summary>
        internal static string DataSourceOf(string connectionString)
        {
            foreach (string part in (connectionString ?? string.Empty).Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq < 0)
                    continue;
                string key = part.Substring(0, eq).Trim();
                if (string.Equals(key, "Data Source", StringComparison.OrdinalIgnoreCase))
                    return part.Substring(eq + 1).Trim().Trim('"', '\'');
            }
            return string.Empty;
        }
    }

    public sealed class SqlCeTransaction : DbTransaction
    {
        private readonly SqlCeConnection connection;
        private readonly SQLiteTransaction inner;

        internal SqlCeTransaction(SqlCeConnection connection, SQLiteTransaction inner)
        {
            this.connection = connection;
            this.inner = inner;
        }

        protected override DbConnection DbConnection
        {
            get { return connection; }
        }

        public override IsolationLevel IsolationLevel
        {
            get { return inner.IsolationLevel; }
        }

        public override void Commit()
        {
            inner.Commit();
        }

        public override void Rollback()
        {
            inner.Rollback();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
