/*
 * Builds the device database file for one collection and fills it from the server. CreateDatabase
 * deletes any old file, creates a SQL Server Compact or SQLite database and keeps its connection
 * open in _con. CreateTables and CreateCodeTables then run the DDL scripts, and
 * CopyAllDataToInboxTables loads accessions, accession items, images, tasks, task entries and
 * inspections inside one transaction. Each load fills a typed server dataset through a
 * search-template row, then CopyDataToDevice maps every row into a DataTable of the local table
 * and writes it with a command-built adapter. CompareDataColumns checks the device schema against
 * that dataset using the shared table definitions, and Dispose closes the connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.IO;
using System.Text;
using DataTableRules = Evrinor.Data.Rules.DataTableRules;
using Pellavo.Data.Access;
using Pellavo.Data.Common;
using Pellavo.Data.Rules;
using Iris.SyncProvider.Properties;

namespace Iris.SyncProvider.SyncServices
{
    /// <summary>
    /// Owns one open device connection from CreateDatabase until Dispose, so every method that uses
    /// _con needs CreateDatabase to have run first.
    /// </summary>
    public class DeviceInboxCreator : IDisposable
    {
        private readonly string _path;
        private readonly string _userName;
        private readonly int _collectionid;
        private readonly DbPlatform _platform;
        /// <summary>
        /// Set only by CreateDatabase and closed by Dispose; it stays null before CreateDatabase,
        /// so the other instance methods that use it fail until a database has been created.
        /// </summary>
        private DbConnection _con;
        /// <summary>
        /// Set once the credential and role check in InitializeAPI has passed, so later calls skip
        /// that check.
        /// </summary>
        private bool _ApiInitialized;
        private bool _disposed;


        /// <summary>
        /// Rules and dataset shared by all copy steps: each Seek call adds server rows to
        /// _outboxDataset, and CompareDataColumns also reads the server-side column schema from it.
        /// </summary>
        private readonly PdaOutDataSetRules _outboxRules = new PdaOutDataSetRules(DbConfig.DbSettings, StaticDataSet.LookupData);
        private readonly PdaOutDataSet _outboxDataset = new PdaOutDataSet();

        public DeviceInboxCreator(string path, string userName, int collectionid, DbPlatform platform)
        {
            _path = path;
            _userName = userName;
            _collectionid = collectionid;
            _platform = platform;
        }

        public IrisSynchronizer Parent { get; set; }

        /// <summary>
        /// Forwards progress to Parent; when no Parent is set, reports are dropped.
        /// </summary>
        protected void OnProgress(int processed, string message)
        {
            if (Parent != null)
            {
                Parent.OnProgress(processed, message);
            }
        }

        /// <summary>
        /// Any file already at _path is deleted first, so an existing device database is replaced,
        /// not upgraded. For SQL Server Compact a zero _LCID becomes 1033; the SQLite branch does
        /// not use the LCID.
        /// </summary>
        public void CreateDatabase(int _LCID)
        {
            if (File.Exists(_path))
            {
                File.Delete(_path);
            }
            if (_platform == DbPlatform.SqlCe)
            {
                if (_LCID == 0) _LCID = 1033;
                string constr = string.Format("Data Source={0}; " +
                                       "LCID={1};" +
                                       "Max Database Size=4090", _path, _LCID);
                using (SqlCeEngine engine = new SqlCeEngine(constr))
                {
                    // The engine writes the empty file with the locale set here, so the connection
                    // string that follows leaves the LCID out.
                    engine.CreateDatabase();
                }
                _con = new SqlCeConnection(string.Format("Data Source={0}; " +
                                       "Max Database Size=4090", _path));
                _con.Open();
            }
            else // must be sqlite
            {
                // CreateFile makes an empty SQLite file, which the following connection then
                // opens.
                System.Data.SQLite.SQLiteConnection.CreateFile(_path);
                {
                    string constr = string.Format("Data Source={0}", _path, _LCID);
                    _con = new System.Data.SQLite.SQLiteConnection(constr);
                    _con.Open();
                }
            }
        }

        /// <summary>
        /// Runs the MobileDatabaseDDL resource one statement at a time. The script is split on ';',
        /// and empty pieces, such as the one after a trailing semicolon, are skipped. Each
        /// statement goes through string.Format with the sync version as {0} and the device
        /// database version as {1}, so any literal braces in the script must be doubled.
        /// </summary>
        public void CreateTables(DbPlatform platform)
        {
            using (DbCommand cmd = _con.CreateCommand())
            {
                string[] cmdarr = Resources.MobileDatabaseDDL.Split(new char[] { ';' });
                int pos = 1;
                foreach (string s in cmdarr)
                {
                    if (!string.IsNullOrEmpty(s))
                    {
                        // pos counts executed statements and serves both as the progress value and
                        // as the number in the CreatingTables text.
                        OnProgress(pos, string.Format(Resources.CreatingTables, pos));
                        // For SQLite the IDENTITY keyword is rewritten as AUTOINCREMENT before
                        // formatting.
                        if (platform == DbPlatform.SQLite)
                        {
                            cmd.CommandText = string.Format(s.Replace("IDENTITY", "AUTOINCREMENT"), DatabaseFileManager.CurrentSyncVersion, DatabaseFileManager.CurrentPDADbVersion);
                        }
                        else
                        {
                            cmd.CommandText = string.Format(s, DatabaseFileManager.CurrentSyncVersion, DatabaseFileManager.CurrentPDADbVersion);                            
                        }
                        cmd.ExecuteNonQuery();
                        pos++;
                    }
                }
            }
        }

        /// <summary>
        /// Runs MobileCodeTablesDDL statement by statement, in the same way as CreateTables. Only
        /// the SQLite branch passes the text through string.Format; SQL Server Compact statements
        /// run exactly as they come out of the split.
        /// </summary>
        public void CreateCodeTables(DbPlatform platform)
        {
            using (DbCommand cmd = _con.CreateCommand())
            {
                // Create code tables
                string[] cmdarr = Resources.MobileCodeTablesDDL.Split(new char[] { ';' });
                int pos = 1;
                foreach (string s in cmdarr)
                {
                    if (!string.IsNullOrEmpty(s))
                    {
                        OnProgress(pos, string.Format(Resources.CreatingCodeTables, pos));
                        if (platform == DbPlatform.SQLite)
                        {
                            cmd.CommandText = string.Format(s.Replace("IDENTITY", "AUTOINCREMENT"), DatabaseFileManager.CurrentSyncVersion, DatabaseFileManager.CurrentPDADbVersion);
                        }
                        else
                        {
                            cmd.CommandText = s;
                        }
                        cmd.ExecuteNonQuery();
                        pos++;
                    }
                }

            }
        }

        /// <summary>
        /// Must follow CreateDatabase and CreateTables. InitializeAPI throws
        /// UnauthorizedAccessException before anything is read if the user lacks update rights. The
        /// dataset is cleared so rows from an earlier call are not copied again, and
        /// SeekOpenCollEvents loads the event, entry and inspection tables used at the end.
        /// </summary>
        public void CopyAllDataToInboxTables(ImageSyncMode imagesyncmode)
        {
            InitializeAPI();

            _outboxDataset.Clear();
            _outboxRules.SeekOpenCollEvents(_outboxDataset);


            DbTransaction transaction;

            // All copy steps run between BeginTransaction and Commit. On any exception the
            // transaction is rolled back and the exception is rethrown with its original stack
            // trace.
            transaction = _con.BeginTransaction();

            try
            {

                // Process accessions
                CopyAllAccessionsToInbox();

                // Process cultivations
                CopyAllAccessionItemsToInbox();

                // Process images, if necesary
                if (imagesyncmode != ImageSyncMode.No)
                {
                    // Images are loaded for every mode except No.
                    CopyAllImagesToInbox(imagesyncmode);
                }

                OnProgress(0, string.Format(Resources.InitializingInboxData, "events"));
                // These three tables were filled by SeekOpenCollEvents at the start, not by a
                // template query built here.
                CopyDataToDevice("CollEvent_CF", "CollEvent", "task", _outboxDataset.CollEventTable, ColumnMapper.CollEventServerToDevice, null);
                CopyDataToDevice("CollEventEntry_CF", "CollEventEntry", "task entries", _outboxDataset.CollEventEntryPdaView, ColumnMapper.CollEventEntryServerToDevice, null);
                CopyDataToDevice("CollInsp_CF", "CollInsp", "inspection", _outboxDataset.CollInspPdaView, ColumnMapper.CollInspServerToDevice, null);

                transaction.Commit();
            }
            catch (Exception)
            {
                transaction.Rollback();
                throw;
            }
        }

        /// <summary>
        /// For every code table and outbox table definition, reads the whole device table into a
        /// DataTable and compares its mapped columns with the matching table of _outboxDataset,
        /// appending the report to _result. The server schema comes from the typed dataset, so no
        /// server query is made. A ServerTableName that is not in the dataset yields null, and the
        /// comparison then throws.
        /// </summary>
        public int CompareDataColumns(StringBuilder _result)
        {
            int errors = 0;

            var tableDefs = OutboxSync.GetCodeTableDefs(_collectionid);
            foreach (var tableDef in tableDefs)
            {
                using (var cmd = CreateSelectAllCommand(_con, tableDef.ClientTableName, _platform))
                {
                    // Load reads all rows, although only the column schema is used in the
                    // comparison.
                    var reader = cmd.ExecuteReader();
                    DataTable _clientTable = new DataTable();
                    _clientTable.Load(reader);

                    errors += CompareTableColumns(_clientTable, _outboxDataset.Tables[tableDef.ServerTableName], tableDef.ColumnMapping, _result);
                }
            }

            var outboxTableDefs = OutboxSync.GetOutboxCollectionTableDefs(_collectionid, _outboxDataset);
            foreach (var tableDef in outboxTableDefs)
            {
                using (var cmd = CreateSelectAllCommand(_con, tableDef.ClientTableName, _platform))
                {
                    var reader = cmd.ExecuteReader();
                    DataTable _clientTable = new DataTable();
                    _clientTable.Load(reader);

                    errors += CompareTableColumns(_clientTable, _outboxDataset.Tables[tableDef.ServerTableName], tableDef.ColumnMapping, _result);
                }
            }

            return errors;
        }

        /// <summary>
        /// Inserts the table name into the SQL text as given, not as a parameter.
        /// </summary>
        private DbCommand CreateSelectAllCommand(DbConnection _con, string tablename, DbPlatform platform)
        {
            return SqlDbHelper.CreateCommand(_con, string.Format("SELECT * FROM {0}", tablename));
        }


        /// <summary>
        /// Copies the images to outbox tables.
        /// </summary>
        private void CopyAllImagesToInbox(ImageSyncMode imagesyncmode)
        {
            // Create query to fetch images for accessions in this collection
            ImagePdaViewRow _ImageObj;
            // Builds a search template row that is never added to the table. SeekData turns it
            // into the image query: the full image column is left out of the selection and CollID
            // must equal _collectionid.
            _ImageObj = _outboxDataset.ImagePdaView.NewRow();

            // Exclude loading images
            DataTableRules.SetColSelect(_ImageObj.Table.ColImageFull, false);

            // Populate collectionid
            DataTableRules.SetColRel(_ImageObj.Table.ColCollID, "=");
            _ImageObj.ValCollID = _collectionid;

            OnProgress(0, string.Format(Resources.InitializingInboxData, "images"));
            _outboxRules.SeekData(_outboxDataset, _ImageObj);

            // The fetched rows are in ImagePdaView and are copied to TaxonImage_CF with no
            // after-assign hook.
            CopyDataToDevice("TaxonImage_CF", "Image", "images", _outboxDataset.ImagePdaView, ColumnMapper.TaxonImageServerToDevice, null);
        }

        /// <summary>
        /// Fetches accession items with ItemTypeID 1 in this collection into CollItemPdaView and
        /// copies them to Cultivation_CF. AfterAssignAccessionItemRow runs while each row is
        /// mapped.
        /// </summary>
        private void CopyAllAccessionItemsToInbox()
        {
            // Create query to fetch cultivations
            OnProgress(0, string.Format(Resources.InitializingInboxData, "accession items"));

            CollItemPdaViewRow _CultivateObj = _outboxDataset.CollItemPdaView.NewRow();

            // Populate itemtypeid
            DataTableRules.SetColRel(_CultivateObj.Table.ColItemTypeID, "=");
            _CultivateObj.ValItemTypeID = 1;

            // Populate collectionid
            DataTableRules.SetColRel(_CultivateObj.Table.ColCollID, "=");
            _CultivateObj.ValCollID = _collectionid;

            _outboxRules.SeekData(_outboxDataset, _CultivateObj);

            CopyDataToDevice("Cultivation_CF", "CollItem", "accession items", _outboxDataset.CollItemPdaView, ColumnMapper.CultivationServerToDevice, ColumnMapper.AfterAssignAccessionItemRow);
        }

        /// <summary>
        /// Uses the same template-and-seek pattern as the item copy, filtered only on CollID, with
        /// AfterAssignAccessionRow as the hook. In CopyAllDataToInboxTables this is the first copy
        /// step.
        /// </summary>
        private void CopyAllAccessionsToInbox()
        {
            // Create query to fetch accessions in this collection
            OnProgress(0, string.Format(Resources.InitializingInboxData, "accessions"));
            CollObjectPdaViewRow _AccessionObj = _outboxDataset.CollObjectPdaView.NewRow();
            // Populate collectionid
            DataTableRules.SetColRel(_AccessionObj.Table.ColCollID, "=");
            _AccessionObj.ValCollID = _collectionid;
            _outboxRules.SeekData(_outboxDataset, _AccessionObj);

            CopyDataToDevice("Accession_CF", "CollObject", "accessions", _outboxDataset.CollObjectPdaView, ColumnMapper.AccessionServerToDevice, ColumnMapper.AfterAssignAccessionRow);
        }

        /// <summary>
        /// Writes the server database version into the DBVER row of SysConfig_CF. InitializeAPI
        /// runs first so that DbConfig is set up before DbConfigAccess reads the version. If no
        /// DBVER row exists, the update changes nothing and raises no error.
        /// </summary>
        public void UpdateSyncVersion()
        {
            InitializeAPI();

            string serverdbver;
            using (var access = new DbConfigAccess(DbConfig.DbSettings))
            {
                serverdbver = access.DatabaseVersion;
            }

            using (DbCommand cmd = _con.CreateCommand())
            {
                cmd.CommandText = "UPDATE SysConfig_CF SET SysValue = @serverdbver WHERE SysKey='DBVER'";
                SqlDbHelper.AddParameter(cmd,"@serverdbver",serverdbver);

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// GetAdapter fills inboxtable with the device table's schema and current rows. AddRow then
        /// turns each server row into an Added row, and the single adapter.Update at the end
        /// inserts only those Added rows. All rows are held in memory until that call.
        /// </summary>
        public void CopyDataToDevice(string localTableName, string remoteTableName, string friendlyTablename, DataTable remoteTable, Dictionary<string, string> colmapping, ColumnMapper.AfterAssignDatarow assignDatarowDelegate)
        {
            DataTable tablerecords = remoteTable;
            DataTable inboxtable = new DataTable();
            DbDataAdapter adapter = GetAdapter(_con, localTableName, inboxtable, null, _platform);

            int num = 1;
            int count = tablerecords.Rows.Count;
            OnProgress(num, String.Format(Resources.CopyingInboxRecord, friendlyTablename, num, count));
            foreach (DataRow serverRow in tablerecords.Rows)
            {
                AddRow(localTableName, serverRow, inboxtable, colmapping, false, assignDatarowDelegate);

                // Progress is a percentage, reported every 1000 rows and at the last row: with
                // 2500 rows it reports 40 at row 1000, 80 at row 2000 and 100 at row 2500. With
                // zero rows the loop never runs, so count is never used as a divisor.
                if ((num % 1000) == 0 || (num == count))
                {
                    OnProgress((num * 100) / count, String.Format(Resources.CopyingInboxRecord, friendlyTablename, num, count));
                }
                num++;
            }

            adapter.Update(inboxtable);
        }

        /// <summary>
        /// Adds a row to an existing inbox table, based on a corresponding column mapping
        /// </summary>
        internal static void AddRow(string localTableName, DataRow serverRow, DataTable destination, Dictionary<string, string> colmapping, bool destinationIsServerTable, ColumnMapper.AfterAssignDatarow assignDatarowDelegate)
        {
            // The row is built detached and added only after all mapped columns are set, so a
            // failed assignment leaves destination unchanged.
            DataRow clientrow = destination.NewRow();

            // Mapping keys are device column names and values are server column names. When
            // destinationIsServerTable is true, the value name is used on both sides, so the
            // destination must share the server's column names.
            if (destinationIsServerTable)
            {
                foreach (KeyValuePair<string, string> pair in colmapping)
                {
                    clientrow[pair.Value] = serverRow[pair.Value];

                    if (assignDatarowDelegate != null)
                    {
                        assignDatarowDelegate(clientrow, serverRow);
                    }
                }
            }
            else
            {
                foreach (KeyValuePair<string, string> pair in colmapping)
                {
                    clientrow[pair.Key] = serverRow[pair.Value];

                    if (assignDatarowDelegate != null)
                    {
                        assignDatarowDelegate(clientrow, serverRow);
                    }
                }
            }

            destination.Rows.Add(clientrow);
        }

        /// <summary>
        /// Updates an existing inbox table row, based on the filter and the corresponding column mapping
        /// </summary>
        internal static void UpdateRow(string localTableName, DataRow serverRow, DataTable destination, Dictionary<string, string> colmapping, string filter, bool destinationIsServerTable, ColumnMapper.AfterAssignDatarow assignDatarowDelegate)
        {
            // Select(filter)[0] takes the first matching row; if no row matches, indexing the
            // empty array throws IndexOutOfRangeException. Columns follow the same key/value rules
            // as AddRow, and the row is changed in place without being added again.
            DataRow clientrow = destination.Select(filter)[0];

            if (destinationIsServerTable)
            {
                foreach (var col in colmapping)
                {
                    clientrow[col.Value] = serverRow[col.Value];

                    if (assignDatarowDelegate != null)
                    {
                        assignDatarowDelegate(clientrow, serverRow);
                    }
                }
            }
            else
            {
                foreach (var col in colmapping)
                {
                    clientrow[col.Key] = serverRow[col.Value];

                    if (assignDatarowDelegate != null)
                    {
                        assignDatarowDelegate(clientrow, serverRow);
                    }
                }
            }
        }

        /// <summary>
        /// Creates a provider-specific adapter over SELECT * from tableName, ordered by sort when
        /// it is given, fills table, and returns the adapter with generated insert, update and
        /// delete commands. con must be a SqlCeConnection or SQLiteConnection that matches
        /// platform, or the cast throws. The command builders throw InvalidOperationException when
        /// the select returns no key column information, so every table used here needs a primary
        /// key.
        /// </summary>
        internal static DbDataAdapter GetAdapter(DbConnection con, string tableName, DataTable table, string sort, DbPlatform platform)
        {
            string cmd;
            if (platform == DbPlatform.SqlCe)
            {
                cmd = sort == null ? "SELECT * FROM " + tableName : string.Format("SELECT * FROM {0} ORDER BY {1}", tableName, sort);
                SqlCeDataAdapter adapter = new SqlCeDataAdapter(cmd, (SqlCeConnection)con  );
                SqlCeCommandBuilder builder = new SqlCeCommandBuilder(adapter);
                adapter.UpdateCommand = builder.GetUpdateCommand();
                adapter.DeleteCommand = builder.GetDeleteCommand();
                adapter.InsertCommand = builder.GetInsertCommand();
                adapter.Fill(table);                
                return adapter;
            }
            else
            {
                cmd = sort == null ? "SELECT * FROM " + tableName : string.Format("SELECT * FROM {0} ORDER BY {1}", tableName, sort);
                System.Data.SQLite.SQLiteDataAdapter adapter = new System.Data.SQLite.SQLiteDataAdapter(cmd, (System.Data.SQLite.SQLiteConnection)con);
                System.Data.SQLite.SQLiteCommandBuilder builder = new System.Data.SQLite.SQLiteCommandBuilder(adapter);
                adapter.UpdateCommand = builder.GetUpdateCommand();
                adapter.DeleteCommand = builder.GetDeleteCommand();
                adapter.InsertCommand = builder.GetInsertCommand();
                adapter.Fill(table);
                return adapter;
            }

        }

        /// <summary>
        /// Returns the exclusion list for a device table: five tables return the single
        /// '&lt;allcolumns&gt;' entry, Accession_CF lists three named columns, and any other name
        /// throws ArgumentOutOfRangeException with the table name as the parameter name.
        /// </summary>
        internal static string[] GetExclusionsToDesktop(string tableName)
        {
            switch (tableName)
            {
                case "Cultivation_CF":
                    return new string[] { "<allcolumns>" };
                case "Accession_CF":
                    return new string[] { "AccType", "AccIdent", "DetDate" };
                case "TaxonImage_CF":
                    return new string[] { "<allcolumns>" };
                case "CollEvent_CF":
                    return new string[] { "<allcolumns>" };
                case "CollEventEntry_CF":
                    return new string[] { "<allcolumns>" };
                case "CollInsp_CF":
                    return new string[] { "<allcolumns>" };

                default:
                    throw new ArgumentOutOfRangeException(tableName);
            }
        }

        /// <summary>
        /// Runs its body at most once per instance. It initializes the server connection settings,
        /// sets the collection on the shared user credentials and requires Update access to
        /// WinApp.Forms.CollForm. The flag is set only after the role check passes, so a refused
        /// user meets the check again on every call.
        /// </summary>
        private void InitializeAPI()
        {
            if (_ApiInitialized)
            {
                return;
            }
            DbConfig.InitDbConn();
            UserCredDataSetRules _UserCredRules = new UserCredDataSetRules(DbConfig.DbSettings, StaticDataSet.LookupData);
            _UserCredRules.SetCollID(StaticDataSet.UserCred, _collectionid);

            if (!UserCredDataSetRules.IsUserInRole(StaticDataSet.UserCred, "WinApp.Forms.CollForm", AccessLevel.Update))
            {
                throw new System.UnauthorizedAccessException();
            }
            _ApiInitialized = true;
        }

        /// <summary>
        /// Counts mapped columns that fail CompareColumn, looking each one up by device name in
        /// _clientTable and by server name in _serverTable. A name that is not present yields a
        /// null column, which is reported as unassigned. Example: two mappings where one has a type
        /// mismatch return 1 and add the line '*** 1 columns have warnings or errors ***'.
        /// </summary>
        public static int CompareTableColumns(DataTable _clientTable, DataTable _serverTable, Dictionary<string, string> _columnMapping, StringBuilder _result)
        {
            _result.AppendLine(string.Format("Comparing {0} - {1}", _clientTable.TableName, _serverTable.TableName));
            int _errors = 0;

            foreach (var pair in _columnMapping)
            {
                if (!CompareColumn(pair.Key, _clientTable.Columns[pair.Key], _serverTable.Columns[pair.Value], _result))
                {
                    _errors++;
                }
            }

            if (_errors == 0)
            {
                _result.AppendLine("*** No warning or errors ***");
            }
            else
            {
                _result.AppendLine(string.Format("*** {0} columns have warnings or errors ***", _errors));
            }

            return _errors;
        }

        /// <summary>
        /// Gives the text NULL for a missing column, so the unassigned report shows which side
        /// lacks it.
        /// </summary>
        private static string ColumnUnAssigned(DataColumn _col)
        {
            if (_col == null)
            {
                return "NULL";
            }
            else
            {
                return _col.ColumnName;
            }
        }

        /// <summary>
        /// A missing column ends the check at once. An AllowDBNull difference is reported, but the
        /// type is still checked. A type difference returns at once, so length is compared only for
        /// columns of equal type, and only when that type is string. Example: a client string with
        /// MaxLength 50 against a server MaxLength of 100 adds a DataLength line and returns false.
        /// </summary>
        private static bool CompareColumn(string _clientColName, DataColumn _clientCol, DataColumn _serverCol, StringBuilder _result)
        {
            bool _ok = true;

            if ((_clientCol == null) || (_serverCol == null))
            {
                _result.AppendLine(string.Format("Unassigned columns for {0}: {1} = {2}", _clientColName, ColumnUnAssigned(_clientCol), ColumnUnAssigned(_serverCol)));
                return false;
            }

            if (_clientCol.AllowDBNull != _serverCol.AllowDBNull)
            {
                _result.AppendLine(string.Format("AllowDbNull mismatch for {0}[{1}] = {2}[{3}]", _clientCol.ColumnName, _clientCol.AllowDBNull.ToString(), _serverCol.ColumnName, _serverCol.AllowDBNull.ToString()));
                _ok = false;
            }

            if (!_serverCol.DataType.Equals(_clientCol.DataType))
            {
                _result.AppendLine(string.Format("Datatype mismatch for {0}.{1} = {2}.{3}", _clientCol.ColumnName, _clientCol.DataType.ToString(), _serverCol.ColumnName, _serverCol.DataType.ToString()));
                return false;
            }

            if (Type.GetTypeCode(_serverCol.DataType) == TypeCode.String)
               if (_clientCol.MaxLength != _serverCol.MaxLength)
                {
                    _result.AppendLine(string.Format("DataLength mismatch for {0}[{1}] = {2}[{3}]", _clientCol.ColumnName, _clientCol.MaxLength.ToString(), _serverCol.ColumnName, _serverCol.MaxLength.ToString()));
                    return false;
                }

            return _ok;
        }



        /// <summary>
        /// Closes _con once; later calls do nothing because _disposed is set. GC.SuppressFinalize
        /// runs only on the explicit Dispose path.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this._disposed)
            {
                if (_con != null)
                {
                    _con.Close();
                }
                _disposed = true;

                // Suppress finalization.
                if (disposing)
                {
                    GC.SuppressFinalize(this);
                }

            }
        }


        public void Dispose()
        {
            Dispose(true);
        }

        // Use C# destructor syntax for finalization code.
        ~DeviceInboxCreator()
        {
            // Simply call Dispose(false).
            Dispose(false);
        }

    }
}
