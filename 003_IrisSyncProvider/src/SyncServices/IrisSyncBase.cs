/*
 * Abstract base for sync runs. Subclasses implement Synchronize and use the two static helpers to
 * build a SyncTable and a SyncAdapter from one table definition. The adapter gets a single
 * incremental-insert select, run through IrisAPICommand, whose text uses the command type as the
 * schema prefix.
 */
using System.Data.Common;
using Iris.SyncProvider.IrisAPIProvider;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;

namespace Iris.SyncProvider.SyncServices
{
    public abstract class IrisSyncBase
    {
        public abstract SyncResult Synchronize(SyncMode syncmode, UploadMode uploadmode, DbPlatform platform);

        protected static SyncTable CreateSyncTable(SyncTableDef syncTableDef, SyncDirection direction,
                                                   TableCreationOption creationOption)
        {
            var syncTable = new SyncTable(syncTableDef.ClientTableName) { CreationOption = creationOption, SyncDirection = direction };
            return syncTable;
        }

        protected static SyncAdapter CreateAdaptor(DbConnection conn, SyncTableDef syncTableDef,
                                                   IrisAPIQuery.IrisCommandType type)
        {
            var syncAdapter = new SyncAdapter(syncTableDef.ClientTableName);

            // OUTBOX queries select only the definition's ServerColumns; every other type selects
            // all columns.
            string fieldlist = (type == IrisAPIQuery.IrisCommandType.OUTBOX)
                                                ? syncTableDef.ServerColumns : "*";
            // For example, type INBOX, server table Plants, client table Plant_CF and filter
            // "WHERE x=1" give "SELECT * FROM INBOX.Plants AS Plant_CF WHERE x=1". The filter is
            // appended verbatim.
            var serverSelectCommand = new IrisAPICommand(conn) { CommandText = string.Format("SELECT {0} FROM {1}.{2} AS {3} {4}", fieldlist, type, syncTableDef.ServerTableName, syncTableDef.ClientTableName, syncTableDef.FilterExpression) };

            syncAdapter.SelectIncrementalInsertsCommand = serverSelectCommand;
            foreach (var mapping in syncTableDef.ColumnMapping)
            {
                // Keys beginning with "!" get no mapping; for the others the value is the source
                // column and the key is the data-set column.
                if (!mapping.Key.StartsWith("!"))
                    syncAdapter.ColumnMappings.Add(mapping.Value, mapping.Key);
            }

            return syncAdapter;
        }
    }
}
