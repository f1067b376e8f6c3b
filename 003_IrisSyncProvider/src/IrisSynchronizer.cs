using System.Data.SqlServerCe;
using System.Data.SqlClient;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.SqlServerCe;
using Pellavo.DataRules;
using Microsoft.Synchronization.Data.Server;
using Pellavo.DataRules.Filters;
using Iris.SyncProvider.Events;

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
    
}
