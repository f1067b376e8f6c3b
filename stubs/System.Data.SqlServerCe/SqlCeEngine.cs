// Stand-in for SQL Server Compact 3.5's SqlCeEngine: CreateDatabase makes an empty SQLite file at the
// connection string's "Data Source"; the locale and size settings are ignored. Shrink is SQLite's VACUUM.
using System;
using System.Data.SQLite;
using System.IO;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeEngine : IDisposable
    {
        private readonly string connectionString;

        public SqlCeEngine(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public void CreateDatabase()
        {
            string path = SqlCeConnection.DataSourceOf(connectionString);
            if (File.Exists(path))
                throw new IOException("The database file already exists: " + path);
            SQLiteConnection.CreateFile(path);
        }

        public void Shrink()
        {
            using (SqlCeConnection connection = new SqlCeConnection(connectionString))
            {
                connection.Open();
                using (SQLiteCommand command = new SQLiteCommand("VACUUM", connection.Inner))
                    command.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
        }
    }
}
