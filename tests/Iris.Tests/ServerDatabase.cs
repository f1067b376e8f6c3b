/*
 * Creates a SQLite database file with a unique name in the temp folder, runs the IrisServer.sql
 * script from the test output folder against it as one command, and installs that connection as
 * the static DataSetAccess.Connection. Scalar runs ad hoc SQL through a new DataSetAccess; Dispose
 * clears the static connection and deletes the file. Because the connection is static, the tests
 * that use it share one xUnit collection.
 */
using System;
using System.Configuration;
using System.Data.Common;
using System.IO;
using Evrinor.Data.Access;

namespace Iris.Tests
{
    /// <summary>
    /// A fresh server database stand-in (stubs/ServerDatabase/IrisServer.sql) in a temp file, made the
    /// data layer's connection as IrisMobileSync.exe.config's "Iris" connection string would.
    /// </summary>
    internal sealed class ServerDatabase : IDisposable
    {
        /// <summary>
        /// A new GUID per instance keeps files from separate runs or leftovers from colliding.
        /// </summary>
        public readonly string FileName = Path.Combine(Path.GetTempPath(), "IrisServer-" + Guid.NewGuid().ToString("N") + ".db3");

        public ServerDatabase()
        {
            var connection = new ConnectionStringSettings(DataSetAccess.ConnectionName, "Data Source=" + FileName, "System.Data.SQLite");
            DbProviderFactory factory = DbProviderFactories.GetFactory(connection.ProviderName);
            using (DbConnection con = factory.CreateConnection())
            {
                con.ConnectionString = connection.ConnectionString;
                con.Open();
                using (DbCommand cmd = con.CreateCommand())
                {
                    // The whole script is sent as one command, so all of its statements run before
                    // the connection is handed to the data layer.
                    cmd.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IrisServer.sql"));
                    cmd.ExecuteNonQuery();
                }
            }
            DataSetAccess.Connection = connection;
        }

        public object Scalar(string sql)
        {
            using (var access = new DataSetAccess())
            using (DbCommand cmd = access.DbConnection.CreateCommand())
            {
                cmd.CommandText = sql;
                return cmd.ExecuteScalar();
            }
        }

        public void Dispose()
        {
            DataSetAccess.Connection = null;
            // A file that cannot be deleted, for example one still held open, is left behind so
            // disposal does not throw an IOException.
            try { File.Delete(FileName); } catch (IOException) { }
        }
    }
}
