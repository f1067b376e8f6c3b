using System;
using System.Data.SqlServerCe;
using System.IO;

namespace Iris.Tests
{
    /// <summary>
    /// Makes a new handheld database (IrisPda.sdf) from 003's two schema scripts through the SQL Server
    /// Compact stand-in, as DeviceInboxCreator.CreateDatabase/CreateTables/CreateCodeTables do for SQL
    /// Server Compact: the first script formatted with the sync and PDA database versions, the second as it is.
    /// </summary>
    internal static class DeviceDatabase
    {
        /// <summary>007 Database.CurrentPdaDbVer (stored as PDADBVER) and the sync version, as 003 DatabaseFileManager gives them.</summary>
        public const string PdaDbVersion = "3.6.4";
        public const string SyncVersion = "3.6";

        public static string RepoRoot
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "Iris.slnx")))
                    dir = Path.GetDirectoryName(dir);
                return dir;
            }
        }

        public static string Script(string name)
        {
            return File.ReadAllText(Path.Combine(RepoRoot, "003_IrisSyncProvider", "src", "Resources", name));
        }

        /// <summary>
        /// Creates the database at path (a new temp file when null) and returns its connection string.
        /// </summary>
        public static string Create(string path = null)
        {
            path = path ?? Path.Combine(Path.GetTempPath(), "IrisPda-" + Guid.NewGuid().ToString("N") + ".sdf");
            string connectionString = "Data Source=" + path;
            using (SqlCeEngine engine = new SqlCeEngine(connectionString))
                engine.CreateDatabase();
            using (SqlCeConnection con = new SqlCeConnection(connectionString))
            {
                con.Open();
                Run(con, string.Format(Script("MobileDatabase.SQLCE35.sql"), SyncVersion, PdaDbVersion));
                Run(con, Script("MobileCodeTables.SQLCE35.sql"));
            }
            return connectionString;
        }

        private static void Run(SqlCeConnection con, string script)
        {
            foreach (string statement in script.Split(';'))
            {
                if (string.IsNullOrEmpty(statement))
                    continue;
                using (SqlCeCommand cmd = new SqlCeCommand(statement, con))
                    cmd.ExecuteNonQuery();
            }
        }
    }
}
