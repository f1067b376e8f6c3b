/*
 * Checks that the two handheld schema scripts build a database as a SQL Server Compact .sdf file
 * and as a SQLite file. It also checks that every *_CF table name and index name found in the
 * sources of three project folders exists in the result. NamesUsedByCode scans those .cs files
 * with regular expressions, and AssertHasNames looks each name up in sqlite_master over an open
 * SQLite connection. The .sdf comes from DeviceDatabase.Create, while the SQLite file is built
 * here from the same scripts.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Iris.Tests
{
    public class DeviceSchemaTests
    {
        /// <summary>
        /// Every *_CF table named in a string of 003, 006 and 007, and every index they open a table on.
        /// </summary>
        private static IEnumerable<string> NamesUsedByCode()
        {
            // Matches one-line double-quoted strings; a *_CF name counts only when it appears
            // inside such a literal.
            var literal = new Regex("\"[^\"\r\n]*\"");
            var table = new Regex(@"\b\w+_CF\b");
            // Captures the quoted name after IndexName = or the second argument of OpenTable, e.g.
            // OpenTable("A", "B") yields B.
            var index = new Regex(@"(?:IndexName\s*=\s*|OpenTable\(""\w+"",\s*)""(\w+)""");
            return new[] { "003_IrisSyncProvider", "006_IrisPda", "007_IrisPda" }
                .SelectMany(d => Directory.GetFiles(Path.Combine(DeviceDatabase.RepoRoot, d), "*.cs", SearchOption.AllDirectories))
                .Select(File.ReadAllText)
                .SelectMany(text => literal.Matches(text).Cast<Match>().SelectMany(l => table.Matches(l.Value).Cast<Match>()).Select(m => m.Value)
                    .Concat(index.Matches(text).Cast<Match>().Select(m => m.Groups[1].Value)))
                .Distinct(StringComparer.OrdinalIgnoreCase);
        }

        private static void AssertHasNames(SQLiteConnection con)
        {
            foreach (string name in NamesUsedByCode())
            {
                // COLLATE NOCASE fits the case-insensitive Distinct above; any count other than 1
                // fails with the name in the message.
                using (var cmd = new SQLiteCommand("SELECT COUNT(*) FROM sqlite_master WHERE name = @name COLLATE NOCASE", con))
                {
                    cmd.Parameters.AddWithValue("@name", name);
                    Assert.True(Convert.ToInt32(cmd.ExecuteScalar()) == 1, name + " is missing");
                }
            }
        }

        [Fact]
        public void BothScriptsBuildTheHandheldDatabaseAsSdfAndAsSqliteFile()
        {
            string sdf = DeviceDatabase.Create();
            using (var con = new SqlCeConnection(sdf))
            {
                con.Open();
                // The PDA database version that Create formatted into the first script is read
                // back from SysConfig_CF.
                using (var cmd = new SqlCeCommand("SELECT SysValue FROM SysConfig_CF WHERE SysKey = 'PDADBVER'", con))
                    Assert.Equal(DeviceDatabase.PdaDbVersion, cmd.ExecuteScalar());
            }

            // 003's SQLite branch: IDENTITY becomes AUTOINCREMENT and both scripts are formatted.
            string db3 = Path.ChangeExtension(Path.GetTempFileName(), ".db3");
            SQLiteConnection.CreateFile(db3);
            using (var con = new SQLiteConnection("Data Source=" + db3))
            {
                con.Open();
                foreach (string script in new[] { "MobileDatabase.SQLCE35.sql", "MobileCodeTables.SQLCE35.sql" })
                {
                    foreach (string s in DeviceDatabase.Script(script).Split(';').Where(s => !string.IsNullOrEmpty(s)))
                    {
                        // Each statement has IDENTITY replaced by AUTOINCREMENT and is passed
                        // through string.Format with the sync and PDA versions, including
                        // statements from the second script, which the .sdf build runs
                        // unformatted.
                        using (var cmd = new SQLiteCommand(string.Format(s.Replace("IDENTITY", "AUTOINCREMENT"), DeviceDatabase.SyncVersion, DeviceDatabase.PdaDbVersion), con))
                            cmd.ExecuteNonQuery();
                    }
                }
                AssertHasNames(con);
            }
            using (var con = new SQLiteConnection(sdf))
            {
                con.Open();
                AssertHasNames(con);
            }
        }
    }
}
