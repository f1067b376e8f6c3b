using System;
using System.IO;
using System.Data;
using System.Data.SqlServerCe;
using System.Reflection;
namespace IrisPda.Data
{

public static class Database
{
    /// <summary>
    /// Shared SqlCe connection to the local database.
    /// </summary>
    private static SqlCeConnection m_connection = null;

    public static SqlCeConnection IrisPdaConnection
    {
        get
        {
            Connect();
            return m_connection;
        }
    }

    #region Public Methods

    public static void CloseConnection()
    {
        if (m_connection != null) { m_connection.Close(); }
    }

    public static void OpenConnection()
    {
        if (m_connection != null) { m_connection.Open(); }
        else { Connect(); }
    }

    public static void Disconnect()
    {
        if (m_connection != null)
        {
            m_connection.Close();
            m_connection.Dispose();
            m_connection = null;
        }
    }

    /// <summary>
    /// Open a connection to the database file in the application directory.
    ///                   Cannot use Visual Studio Add Connection for CF - it introduces &lt;syatemID&gt; deviceSourcce=... into the connection string, which throws errors.
    /// </summary>
    public static void Connect()
    {
        if (m_connection == null)
        {
            string connectString = String.Format("Data Source={0};Max Database Size=1024;Max Buffer Size=1024;Temp File Max Size=512;"
                + "Persist Security Info=False;", ProgramFolder.PathOf("IrisPda.sdf"));
            m_connection = new SqlCeConnection(connectString);
            m_connection.Open();
        }
    }

    public static bool IsOpen
    {
        get
        {
            return (m_connection != null && m_connection.State == ConnectionState.Open);
        }
    }

    #endregion

    public static string CurrentPdaDbVer = "3.6.4";
    public static bool IsUpgraded = false;

    /// <summary>
    /// Check the Db version in SysConfigs to verify database matches current program version, or that it needs updating.
    /// </summary>
    /// <returns>True if matches</returns>
    public static bool IsValidDatabaseVersion()
    {
        if (m_connection == null) Connect();
        object result = DBNull.Value;
        using (SqlCeCommand cmd = new SqlCeCommand("SELECT SysValue FROM SysConfig_CF WHERE SysKey = 'PDADBVER'", m_connection))
        {
            result = cmd.ExecuteScalar();
        }
        if (result == DBNull.Value || result == null) return false;
        else return result.ToString() == CurrentPdaDbVer;
    }

    private static object RunCommand(string statement, SqlCeCommand cmd)
    {
        cmd.CommandText = statement;
        return cmd.ExecuteScalar();
    }

    /// <summary>
    /// Upgrade the Database by running a series of statements
    /// </summary>
    /// <param name="upgradeStmts">Statements to run which in sum upgrade db, one per line.</param>
    /// <returns></returns>
    private static bool UpgradeDatabase(string upgradeStmts)
    {
        if (m_connection == null) Connect();
        object result = DBNull.Value;
        using (SqlCeCommand cmd = new SqlCeCommand())
        {
            cmd.Connection = m_connection;
            bool firstLine = true;
            using (StringReader sr = new StringReader(upgradeStmts))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    if (firstLine == true) // the first statement is a test for doing the upgrade; expect a return of 1 if upgrade already done.
                    {
                        cmd.CommandText = line;
                        result = cmd.ExecuteScalar();
                        if ((int)result == 1) return false; // already updated = true, so this upgrade failed (yet nothing was affected)
                        firstLine = false;
                    }
                    else
                    {
                        cmd.CommandText = line;
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }
        return true;
    }

}
}
