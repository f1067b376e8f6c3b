using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Data.SQLite;
using System.Data.Common;
using Iris.SyncProvider;

namespace Iris.SyncProvider.SyncServices
{
public static class SqlDbHelper
{
    /// <summary>
    /// Creates a database connection to the selected database engine SQC CE or SQLITE
    /// </summary>
    /// <param name="_platform"></param>
    /// <param name="_filepath"></param>
    /// <returns></returns>
    public static DbConnection CreateDbConnection(DbPlatform _platform, string _filepath)
    {
        if (_platform == DbPlatform.SqlCe)
        {
            string connectionString = String.Format("Data Source={0};Max Database Size=4090",_filepath);
            var con = new SqlCeConnection(connectionString);
            return con;
        }
        else 
        {
            string connectionString = String.Format("Data Source=\"{0}\";FailIfMissing=False;Page Size=32768",_filepath);
            SQLiteConnection con = new SQLiteConnection(connectionString);
            return con;
        }
    }

    /// <summary>
    /// Creates a database comand that can be used to execute queries against the corresponding database engine
    /// </summary>
    /// <param name="_con"></param>
    /// <param name="_command"></param>
    /// <returns></returns>
    public static DbCommand CreateCommand(this DbConnection _con,string _command)
    {
        if (_con is SqlCeConnection)
        {
            var cmd = new SqlCeCommand();
            cmd.Connection = (SqlCeConnection)_con;
            if(!string.IsNullOrEmpty(_command))
            {
                cmd.CommandText = _command;
                cmd.CommandType = CommandType.Text;
            }
            return cmd;
        }
        else if (_con is SQLiteConnection)
        {
            var cmd = new SQLiteCommand();
            cmd.Connection = (SQLiteConnection)_con;
            if (!string.IsNullOrEmpty(_command))
            {
                cmd.CommandText = _command;
                cmd.CommandType = CommandType.Text;
            }
            return cmd;
        }
        else
            throw new InvalidCastException("SqlDbHelper.DbCommand(DbConnection = unsupported connection type)");
    }

    /// <summary>
    /// Overload of the above method with no default parameters
    /// </summary>
    /// <param name="_con"></param>
    /// <returns></returns>
    public static DbCommand CreateCommand(this DbConnection _con)
    {
        return CreateCommand(_con, string.Empty);
    }

    /// <summary>
    /// Creates a DB adapter to be used with the corresponding database.
    /// </summary>
    /// <param name="_con"></param>
    /// <param name="sql"></param>
    /// <returns></returns>
    public static DbDataAdapter CreateDbAdapter(this DbConnection _con, string sql)
    {
        if (_con is SqlCeConnection)
        {
            return new SqlCeDataAdapter(sql, (SqlCeConnection)_con);
        }
        else if (_con is SQLiteConnection)
        {
            return new SQLiteDataAdapter(sql, (SQLiteConnection)_con);
        }
        else
            throw new InvalidCastException("SqlDbHelper.CreateDbAdapter(DbConnection = unsupported connection type)");
    }

    /// <summary>
    /// Adds a parameter to an ADO.NET command, seamlessly deals with the differences between sqlce and sqlite commands.
    /// </summary>
    /// <param name="cmd"></param>
    /// <param name="parameterName"></param>
    /// <param name="value"></param>
    public static void AddParameter(this DbCommand cmd, String parameterName, object value)
    {
        if (cmd is SqlCeCommand)
        {
            ((SqlCeCommand)cmd).Parameters.Add(parameterName, value);
            return;
        }
        else if (cmd is SQLiteCommand)
        {
            ((SQLiteCommand)cmd).Parameters.AddWithValue(parameterName, value);
            return;
        }
        else
            throw new InvalidCastException("SqlDbHelper.AddParameter(DbCommand = unsupported command type)");
    }

    public static DbParameter AddParamDef(this DbCommand cmd, String parameterName, SqlDbType dbtype)
    {
        if (cmd is SqlCeCommand)
        {
            return ((SqlCeCommand)cmd).Parameters.Add(parameterName,dbtype);
        }
        else if (cmd is SQLiteCommand)
        {
            return ((SQLiteCommand)cmd).Parameters.Add(parameterName,SqlDbType2dbType(dbtype));
        }
        else
            throw new InvalidCastException("SqlDbHelper.AddParameter(DbCommand = unsupported command type)");
    }

    /// <summary>
    /// Converts from the sqlDbType enumeration to the DbType. 
    /// Exact equivalence is not available but it should suffice for most cases.
    /// </summary>
    /// <param name="dbtype"></param>
    /// <returns></returns>
    private static DbType SqlDbType2dbType(SqlDbType dbtype)
    {

        switch (dbtype)
        {
            case SqlDbType.BigInt:
                return System.Data.DbType.Int64;
            case SqlDbType.Binary:
                return System.Data.DbType.Object;
            case SqlDbType.Char:
                return System.Data.DbType.AnsiStringFixedLength;
            case SqlDbType.DateTime:
                return System.Data.DbType.DateTime;
            case SqlDbType.Decimal:
                return System.Data.DbType.Decimal;
            case SqlDbType.Float:
                return System.Data.DbType.Double;
            case SqlDbType.Int:
                return System.Data.DbType.Int32;
            case SqlDbType.Money:
                return System.Data.DbType.Decimal;
            case SqlDbType.NChar:
                return System.Data.DbType.StringFixedLength;
            case SqlDbType.NText:
                return System.Data.DbType.String;
            case SqlDbType.NVarChar:
                return System.Data.DbType.String;
            case SqlDbType.Real:
                return System.Data.DbType.Single;
            case SqlDbType.UniqueIdentifier:    //In SqlServerCe and SQLite this one is not supported
                return System.Data.DbType.Guid;
            case SqlDbType.SmallDateTime:
                return System.Data.DbType.DateTime;
            case SqlDbType.SmallInt:
                return System.Data.DbType.Int16;
            case SqlDbType.SmallMoney:
                return System.Data.DbType.Decimal;
            case SqlDbType.Text:
                return System.Data.DbType.String;
            case SqlDbType.TinyInt:
                return System.Data.DbType.Byte;
            case SqlDbType.VarChar:
                return System.Data.DbType.AnsiString;
            case SqlDbType.Xml:             //In SqlServerCe and SQLite this one is not supported
                return System.Data.DbType.Xml;
            case SqlDbType.Date:
                return System.Data.DbType.Date;
            case SqlDbType.Time:
                return System.Data.DbType.Time;
            case SqlDbType.DateTime2:
                return System.Data.DbType.DateTime2;
            case SqlDbType.DateTimeOffset:  //In SqlServerCe and SQLite this one is not supported
                return System.Data.DbType.DateTimeOffset;
            default:
                throw new InvalidCastException("SqlDbHelper.SqlDbType2dbType(unsupported System.Data.SqlDbType dbtype)"+dbtype.ToString());
                
        }

    }

    /// <summary>
    /// This method is used to create a sync client to communicate with the selected database engine.
    /// Note that SQLITE provider is still not implemented.
    /// </summary>
    /// <param name="_platform"></param>
    /// <param name="_clientpath"></param>
    /// <param name="_action"></param>
    public static Microsoft.Synchronization.Data.ClientSyncProvider ClientSyncProvider(DbPlatform _platform, string _clientpath, 
        EventHandler<Microsoft.Synchronization.Data.ApplyChangeFailedEventArgs> applyChFailed, 
        EventHandler<Microsoft.Synchronization.Data.ApplyingChangesEventArgs> chSelected)
    {
        if (_platform == DbPlatform.SqlCe)
        {
            string connectionString = String.Format("Data Source={0};Max Database Size=4090", _clientpath);
            Microsoft.Synchronization.Data.SqlServerCe.SqlCeClientSyncProvider clientSyncProvider =
                new Microsoft.Synchronization.Data.SqlServerCe.SqlCeClientSyncProvider(connectionString);

            if (applyChFailed != null)
            {
                clientSyncProvider.ApplyChangeFailed += (applyChFailed);
            }
            if (chSelected != null)
            {
                clientSyncProvider.ApplyingChanges += (chSelected);
            }
            return clientSyncProvider;
        }
        else
            throw new InvalidCastException("SqliteClientSyncProvider is not implemented)");

    }
}
}
