using System;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.SqlServerCe;
using Microsoft.Synchronization.Data.Server;
using Iris.SyncProvider.Events;
using Iris.SyncProvider.IrisAPIProvider;
using Iris.SyncProvider.Properties;
using Iris.SyncProvider.SyncServices;

namespace Iris.SyncProvider
{
    /// <summary>
    /// Defines the different state that the IrisSyncProvider can be in
    /// </summary>
    public enum IrisSyncState
    {
        Idle,
        Validating,
        CopyingDatabaseToWin32,
        SynchronizingCodeTables,
        SynchronizingInboxTables,
        CopyingDatabaseToPDA,
        CreateNewDatabase
    }

    /// <summary>
    /// Defines the synchronization modes available for the IrisSynchronizer
    /// </summary>
    public enum SyncMode
    {
        /// <summary>
        /// Standard: performs bidirectional sync and does not ask to commit changes on
        /// computer after synchronization is done
        /// </summary>
        Standard,
        /// <summary>
        /// StandardWithAutocommit: performs bidirectional sync and commits changes 
        /// to computer after synchronization is done automatically
        /// </summary>
        StandardWithAutocommit,
        /// <summary>
        /// UploadOnly: performs bidirectional sync and keep changes to the downloaded 
        /// database. Used to verify a device
        /// </summary>
        UploadOnly,
        /// <summary>
        /// Install: performs a bidirectional sync and commits changes to computer after
        /// synchronization is done automatically
        /// </summary>
        Install
    }

    /// <summary>
    /// Defines the different uploadmodes that are available for the IrisSynchronizer
    /// </summary>
    public enum UploadMode
    {
        /// <summary>
        /// The default mode which is optimized for upload to WinCE device
        /// using the ActiveSync/Windows Mobile Device Center connection
        /// </summary>
        WinCeDevice = 0,
        /// <summary>
        /// Upload the cache file to a specific file location useful for
        /// certain PopPack/USB location
        /// </summary>
        WindowsFolder = 1,
        /// <summary>
        /// Default location for Google PopPack Android device datafile
        /// </summary>
        AndroidFolder = 2
    }

    /// <summary>
    /// Defines the different imagerelated modes that are available for the IrisSynchronizer
    /// </summary>
    public enum ImageSyncMode
    {
        /// <summary>
        /// No images in the cache
        /// </summary>
        No = 0,
        /// <summary>
        /// Thumbnails in the cache
        /// </summary>
        Thumbnails = 1,
        /// <summary>
        /// All images in the cache
        /// </summary>
        Yes = 2
    }

    /// <summary>
    /// Defines the different results that are used to tune the behaviour of IrisSynchronizer when a sync is called
    /// </summary>
    public enum SyncResult
    {
        /// <summary>
        /// No result flag was specified by the provider
        /// </summary>
        None,
        /// <summary>
        /// The sync was ok: no further action needed
        /// </summary>
        Ok,
        /// <summary>
        /// The sync was cancelled before finished: no further action was needed
        /// </summary>
        Cancelled,
        /// <summary>
        /// The sync has performed all it's needed actions, but there are suggestions to
        /// the user that something needs to be handled (given a warningmessage)
        /// </summary>
        Warning,
        /// <summary>
        /// The sync produced an error that needs to be handled by the invoker
        /// </summary>
        Error,
        /// <summary>
        /// The sync failed to do what it was intended to do
        /// </summary>
        Failed
    }

    /// <summary>
    /// Defines the different states that IrisSyncProvider can return when validating a mobile database version
    /// </summary>
    public enum SyncVersionResult
    {
        /// <summary>
        /// The version of the software and database are compatible
        /// </summary>
        Ok,
        /// <summary>
        /// The version of the software is not compatible with the version of the database
        /// </summary>
        SoftwareVerIncompatible,
        /// <summary>
        /// The version of the database is not compatible with the version of the software
        /// </summary>
        DeviceDatabaseIncompatible
    }

    public delegate void AfterCopyDelegate(DatabaseFileManager sender, AfterCopyEventArgs e);
    public delegate void BeforeCopyDelegate(DatabaseFileManager sender, BeforeCopyEventArgs e);

    public enum DbPlatform { SqlCe, SQLite };
    

    /// <summary>
    /// Installs a new device database built from the server, or synchronizes an existing one: the
    /// device changes go to the server inbox and the code tables come back. The device database is
    /// either on the Windows Mobile device (copied to a local file and back) or a file in a folder.
    /// Progress goes out through the events; a handler that sets Cancel stops the run, which then
    /// ends with SyncResult.Cancelled.
    /// </summary>
    public class IrisSynchronizer
    {
        private static readonly string[] InboxTableNames = { "Accession_CF", "Cultivation_CF", "TaxonImage_CF", "CollEvent_CF", "CollEventEntry_CF", "CollInsp_CF" };

        private readonly DatabaseFileManager _fileManager = new DatabaseFileManager();

        public event BeforeSyncDelegate BeforeSynchronizing;
        public event ProgressDelegate<IrisSynchronizer> Progress;
        public event AfterSyncDelegate AfterSynchronizing;
        public event ProcessFinishedDelegate ProcessFinished;

        /// <summary>
        /// Copies the database between the device and the local file.
        /// </summary>
        public DatabaseFileManager FileManager
        {
            get { return _fileManager; }
        }

        /// <summary>
        /// Rows uploaded to the inbox by the last Synchronize.
        /// </summary>
        public int RecordsUploaded { get; private set; }

        /// <summary>
        /// What went wrong in the last run, when its result is not Ok.
        /// </summary>
        public string ErrorDetails { get; private set; }

        public IrisSyncState State { get; set; }

        private static DbPlatform Platform(UploadMode uploadMode)
        {
            return uploadMode == UploadMode.AndroidFolder ? DbPlatform.SQLite : DbPlatform.SqlCe;
        }

        private static IrisAPIConnection Connection(int collectionId)
        {
            IrisAPIConnection connection = new IrisAPIConnection(collectionId);
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Builds a new device database for the collection: the tables, the collection's
        /// accessions, items, images and open tasks, and the code tables. With UploadMode.WinCeDevice
        /// it replaces IrisPda.sdf in the mobile program folder, otherwise it is written to dbPath.
        /// The image mode is written to the device config file (SyncImages) when that file is there.
        /// </summary>
        public SyncResult InstallDatabase(string userInit, int collectionId, int lcid, ImageSyncMode imageSyncMode, UploadMode uploadMode, string dbPath)
        {
            RecordsUploaded = 0;
            ErrorDetails = string.Empty;
            DbPlatform platform = Platform(uploadMode);
            try
            {
                if (!OnBeforeSynchronizing())
                {
                    return Finish(SyncResult.Cancelled);
                }

                string localPath = dbPath;
                string devicePath = string.Empty;
                if (uploadMode == UploadMode.WinCeDevice)
                {
                    State = IrisSyncState.Validating;
                    if (!DatabaseFileManager.FindDatabaseInMobile(ref devicePath))
                    {
                        string programPath = string.Empty;
                        if (!CeFileManager.FindFileInMobile("IrisPda.exe", ref programPath))
                        {
                            throw new IrisDeviceProgramFolderNotFoundException(string.Format(Resources.CannotFindMobileApplication, Resources.MobileAppName));
                        }
                        devicePath = programPath.Substring(0, programPath.LastIndexOf('\\') + 1) + DatabaseFileManager.DatabaseFileName;
                    }
                    localPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sdf");
                    FileManager.LocalFilePath = localPath;
                }

                State = IrisSyncState.CreateNewDatabase;
                using (DeviceInboxCreator creator = new DeviceInboxCreator(localPath, userInit, collectionId, platform) { Parent = this })
                {
                    creator.CreateDatabase(lcid);
                    creator.CreateTables(platform);
                    creator.CreateCodeTables(platform);
                    creator.UpdateSyncVersion();
                    creator.CopyAllDataToInboxTables(imageSyncMode);
                }

                SyncResult result = new OutboxSync(this, Connection(collectionId), localPath).Synchronize(SyncMode.Install, uploadMode, platform);
                PostProcess(platform, localPath);

                if (uploadMode == UploadMode.WinCeDevice)
                {
                    State = IrisSyncState.CopyingDatabaseToPDA;
                    FileManager.CopyFromWin32ToPda(devicePath);
                    File.Delete(localPath);
                }

                ConfigFileManager config = new ConfigFileManager(uploadMode, dbPath);
                if (config.LoadConfigFile(false))
                {
                    config.ImageSync = imageSyncMode;
                    config.CopyConfigFileToPda();
                }
                return Finish(result);
            }
            catch (IrisSyncCancelled)
            {
                return Finish(SyncResult.Cancelled);
            }
            finally
            {
                State = IrisSyncState.Idle;
            }
        }

        /// <summary>
        /// Synchronizes the device database of the collection. The database must exist
        /// (IrisDatabaseNotFoundException), belong to the collection
        /// (IrisInboxDifferentCollectionException) and, when checkInboxStatus is set, the
        /// collection's earlier inbox jobs must be committed (IrisInboxNotCommitedException). The
        /// device changes are uploaded to a new inbox job. Except in SyncMode.UploadOnly, which
        /// leaves the device database as it is, the change marks are then cleared, the code tables
        /// downloaded and, for a device, the database copied back.
        /// </summary>
        public SyncResult Synchronize(string userInit, int collectionId, SyncMode syncMode, bool checkInboxStatus, UploadMode uploadMode, string dbPath)
        {
            RecordsUploaded = 0;
            ErrorDetails = string.Empty;
            DbPlatform platform = Platform(uploadMode);
            try
            {
                if (!OnBeforeSynchronizing())
                {
                    return Finish(SyncResult.Cancelled);
                }

                State = IrisSyncState.Validating;
                string localPath = dbPath;
                string devicePath = string.Empty;
                if (uploadMode == UploadMode.WinCeDevice)
                {
                    if (!DatabaseFileManager.FindDatabaseInMobile(ref devicePath))
                    {
                        throw new IrisDatabaseNotFoundException(string.Format(Resources.CannotFindMobileDatabase, DatabaseFileManager.DatabaseFileName));
                    }
                }
                else if (!File.Exists(dbPath))
                {
                    throw new IrisDatabaseNotFoundException(string.Format(Resources.CannotFindMobileDatabase, dbPath));
                }

                if (checkInboxStatus && InboxSync.HasUncommittedJobs(collectionId))
                {
                    throw new IrisInboxNotCommitedException("The inbox holds jobs of this collection that are not committed yet.");
                }

                if (uploadMode == UploadMode.WinCeDevice)
                {
                    State = IrisSyncState.CopyingDatabaseToWin32;
                    FileManager.CopyFromPdaToWin32ToLocalFilePath(devicePath);
                    localPath = FileManager.LocalFilePath;
                }

                using (DbConnection con = SqlDbHelper.CreateDbConnection(platform, localPath))
                {
                    con.Open();
                    if (SqlSyncHelper.GetCurrentCollectionId(con) != collectionId)
                    {
                        throw new IrisInboxDifferentCollectionException(Resources.DifferentCollection);
                    }
                }

                InboxSync inbox = new InboxSync(this, localPath, userInit, collectionId);
                SyncResult result = inbox.Synchronize(syncMode, uploadMode, platform);
                RecordsUploaded = inbox.RecordsUploaded;

                if (syncMode != SyncMode.UploadOnly)
                {
                    using (DbConnection con = SqlDbHelper.CreateDbConnection(platform, localPath))
                    {
                        con.Open();
                        foreach (string table in InboxTableNames)
                        {
                            SqlSyncHelper.ClearUpdateKinds(con, table);
                        }
                    }

                    SyncResult outbox = new OutboxSync(this, Connection(collectionId), localPath).Synchronize(syncMode, uploadMode, platform);
                    if (outbox != SyncResult.Ok)
                    {
                        result = outbox;
                    }
                    PostProcess(platform, localPath);

                    if (uploadMode == UploadMode.WinCeDevice)
                    {
                        State = IrisSyncState.CopyingDatabaseToPDA;
                        FileManager.CopyFromWin32ToPda(devicePath);
                    }
                }
                return Finish(result);
            }
            catch (IrisSyncCancelled)
            {
                return Finish(SyncResult.Cancelled);
            }
            finally
            {
                State = IrisSyncState.Idle;
                if (uploadMode == UploadMode.WinCeDevice)
                {
                    FileManager.Dispose();
                }
            }
        }

        /// <summary>
        /// Builds an empty device database in a temporary file and appends to result how its
        /// columns compare with the server's.
        /// </summary>
        public void CompareDatabaseColumns(string userInit, int collectionId, StringBuilder result)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sdf");
            try
            {
                using (DeviceInboxCreator creator = new DeviceInboxCreator(path, userInit, collectionId, DbPlatform.SqlCe) { Parent = this })
                {
                    creator.CreateDatabase(0);
                    creator.CreateTables(DbPlatform.SqlCe);
                    creator.CreateCodeTables(DbPlatform.SqlCe);
                    creator.CompareDataColumns(result);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        private static void PostProcess(DbPlatform platform, string localPath)
        {
            using (DbConnection con = SqlDbHelper.CreateDbConnection(platform, localPath))
            {
                con.Open();
                SqlSyncHelper.DatabasePostProcessing(con);
            }
        }

        private bool OnBeforeSynchronizing()
        {
            BeforeSyncEventArgs e = new BeforeSyncEventArgs();
            if (BeforeSynchronizing != null)
            {
                BeforeSynchronizing(this, e);
            }
            return !e.Cancel;
        }

        private SyncResult Finish(SyncResult result)
        {
            if (ProcessFinished != null)
            {
                ProcessFinished(this, new ProcessFinishedEventArgs { CancelledOrFailed = result != SyncResult.Ok && result != SyncResult.Warning });
            }
            return result;
        }

        /// <summary>
        /// Reports progress; when a handler asks to cancel, the run stops here.
        /// </summary>
        internal void OnProgress(int processed, string message)
        {
            ProgressEventArgs e = new ProgressEventArgs { Processed = processed, Message = message, State = State };
            if (Progress != null)
            {
                Progress(this, e);
            }
            if (e.Cancel)
            {
                throw new IrisSyncCancelled(message);
            }
        }

        internal void syncAgent_SessionProgress(object sender, SessionProgressEventArgs e)
        {
            OnProgress(e.PercentCompleted, null);
        }

        internal void OnApplyChangesFailed(object sender, ApplyChangeFailedEventArgs e)
        {
            ErrorDetails += string.Format("{0}: {1}", e.TableName, e.Error.Message) + Environment.NewLine;
        }

        internal void onChangesSelected(object sender, ApplyingChangesEventArgs e)
        {
            OnProgress(0, null);
        }

        internal void OnAfterSynchronizing(SyncStatistics statistics)
        {
            if (AfterSynchronizing != null)
            {
                AfterSynchronizing(this, new AfterSyncEventArgs { Statistics = statistics });
            }
        }
    }
}
