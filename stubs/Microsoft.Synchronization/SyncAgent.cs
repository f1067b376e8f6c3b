// Stand-in for Microsoft Sync Framework 2.1, ADO.NET Sync Services (Microsoft.Synchronization.Data): the
// sync session. Only snapshot download is served: for each configured sync table the server adapter's
// select command is read, its columns renamed by the adapter's column mappings, and the rows replace the
// client table's rows (the table is created from the server columns when it is missing). One assembly
// holds the .Data, .Data.Server and .Data.SqlServerCe parts.
using System;
using System.Collections.ObjectModel;
using System.Data;

namespace Microsoft.Synchronization.Data
{
    public enum SyncDirection
    {
        /// <summary>
        /// Only Snapshot is declared here, while Sync Framework's SyncDirection also offers
        /// DownloadOnly, UploadOnly and Bidirectional.
        /// </summary>
        Snapshot
    }

    public enum TableCreationOption
    {
        /// <summary>
        /// Only this option is declared here, while Sync Framework's TableCreationOption has
        /// others, such as CreateNewTableOrFail and DropExistingOrCreateNewTable.
        /// </summary>
        UploadExistingOrCreateNewTable
    }

    public class SyncTable
    {
        public SyncTable(string tableName)
        {
            TableName = tableName;
        }

        public string TableName { get; set; }
        public TableCreationOption CreationOption { get; set; }
        public SyncDirection SyncDirection { get; set; }
    }

    public class SyncTableCollection : Collection<SyncTable>
    {
    }

    public class SyncConfiguration
    {
        private readonly SyncTableCollection syncTables = new SyncTableCollection();

        public SyncTableCollection SyncTables
        {
            get { return syncTables; }
        }
    }

    /// <summary>
    /// Only download counts are kept, while Sync Framework's SyncStatistics also reports upload
    /// counts.
    /// </summary>
    public class SyncStatistics
    {
        public DateTime SyncStartTime { get; internal set; }
        public DateTime SyncCompleteTime { get; internal set; }
        public int TotalChangesDownloaded { get; internal set; }
        public int DownloadChangesApplied { get; internal set; }
        public int DownloadChangesFailed { get; internal set; }
    }

    public class SessionProgressEventArgs : EventArgs
    {
        internal SessionProgressEventArgs(string tableName, int percentCompleted)
        {
            TableName = tableName;
            PercentCompleted = percentCompleted;
        }

        public string TableName { get; private set; }
        public int PercentCompleted { get; private set; }
    }

    public class ApplyingChangesEventArgs : EventArgs
    {
        internal ApplyingChangesEventArgs(DataSet changes)
        {
            Changes = changes;
        }

        public DataSet Changes { get; private set; }
    }

    public class ApplyChangeFailedEventArgs : EventArgs
    {
        internal ApplyChangeFailedEventArgs(string tableName, Exception error)
        {
            TableName = tableName;
            Error = error;
        }

        public string TableName { get; private set; }
        public Exception Error { get; private set; }
    }

    public abstract class ServerSyncProvider : IDisposable
    {
        /// <summary>
        /// The rows of a table's snapshot, named as on the client.
        /// </summary>
        internal abstract DataTable GetSnapshot(string tableName);

        public virtual void Dispose()
        {
        }
    }

    public abstract class ClientSyncProvider : IDisposable
    {
        public event EventHandler<ApplyChangeFailedEventArgs> ApplyChangeFailed;
        public event EventHandler<ApplyingChangesEventArgs> ApplyingChanges;

        internal abstract void BeginSession();
        internal abstract void EndSession(bool commit);
        internal abstract bool TableExists(string tableName);
        internal abstract void CreateTable(DataTable schema);
        internal abstract void ClearTable(string tableName);
        internal abstract void InsertRow(string tableName, DataRow row);

        internal void OnApplyingChanges(DataSet changes)
        {
            if (ApplyingChanges != null)
                ApplyingChanges(this, new ApplyingChangesEventArgs(changes));
        }

        internal void OnApplyChangeFailed(string tableName, Exception error)
        {
            if (ApplyChangeFailed != null)
                ApplyChangeFailed(this, new ApplyChangeFailedEventArgs(tableName, error));
        }

        public virtual void Dispose()
        {
        }
    }

    public class SyncAgent : IDisposable
    {
        private readonly SyncConfiguration configuration = new SyncConfiguration();

        public event EventHandler<SessionProgressEventArgs> SessionProgress;

        public ServerSyncProvider RemoteProvider { get; set; }
        public ClientSyncProvider LocalProvider { get; set; }

        public SyncConfiguration Configuration
        {
            get { return configuration; }
        }

        /// <summary>
        /// Downloads every sync table in one client transaction. A row the client refuses is reported
        /// through ApplyChangeFailed and counted as failed; any exception (also one thrown by an event
        /// handler) rolls the client back and ends the session.
        /// </summary>
        public SyncStatistics Synchronize()
        {
            if (RemoteProvider == null || LocalProvider == null)
                throw new InvalidOperationException("RemoteProvider and LocalProvider must be set.");

            SyncStatistics statistics = new SyncStatistics { SyncStartTime = DateTime.Now };
            LocalProvider.BeginSession();
            bool commit = false;
            try
            {
                int done = 0;
                // Each table's SyncDirection and CreationOption are never read: every table is
                // downloaded as a snapshot and created only when missing, while Sync Framework
                // applies each table's direction and creation option.
                foreach (SyncTable syncTable in configuration.SyncTables)
                {
                    DataTable snapshot = RemoteProvider.GetSnapshot(syncTable.TableName);
                    statistics.TotalChangesDownloaded += snapshot.Rows.Count;

                    if (!LocalProvider.TableExists(syncTable.TableName))
                        LocalProvider.CreateTable(snapshot);

                    DataSet changes = new DataSet();
                    changes.Tables.Add(snapshot);
                    LocalProvider.OnApplyingChanges(changes);

                    LocalProvider.ClearTable(syncTable.TableName);
                    foreach (DataRow row in snapshot.Rows)
                    {
                        try
                        {
                            LocalProvider.InsertRow(syncTable.TableName, row);
                            statistics.DownloadChangesApplied++;
                        }
                        catch (DataException ex)
                        {
                            statistics.DownloadChangesFailed++;
                            LocalProvider.OnApplyChangeFailed(syncTable.TableName, ex);
                        }
                        catch (System.Data.Common.DbException ex)
                        {
                            statistics.DownloadChangesFailed++;
                            LocalProvider.OnApplyChangeFailed(syncTable.TableName, ex);
                        }
                    }

                    done++;
                    if (SessionProgress != null)
                        SessionProgress(this, new SessionProgressEventArgs(syncTable.TableName, done * 100 / configuration.SyncTables.Count));
                }
                commit = true;
            }
            finally
            {
                LocalProvider.EndSession(commit);
            }
            statistics.SyncCompleteTime = DateTime.Now;
            return statistics;
        }

        public void Dispose()
        {
        }
    }
}
