// Stand-in for Microsoft Sync Framework 2.1, ADO.NET Sync Services (Microsoft.Synchronization.Data.Server):
// the server side of a snapshot download. Each sync adapter's SelectIncrementalInsertsCommand is run on
// the provider's connection and its columns are renamed by the adapter's column mappings (server column
// to client column).
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;

namespace Microsoft.Synchronization.Data.Server
{
    /// <summary>
    /// Of a sync adapter's commands, this stub has only SelectIncrementalInsertsCommand. Sync
    /// Services also runs the adapter's update, delete and apply commands.
    /// </summary>
    public class SyncAdapter
    {
        private readonly DataColumnMappingCollection columnMappings = new DataColumnMappingCollection();

        public SyncAdapter(string tableName)
        {
            TableName = tableName;
        }

        public string TableName { get; set; }
        public IDbCommand SelectIncrementalInsertsCommand { get; set; }

        public DataColumnMappingCollection ColumnMappings
        {
            get { return columnMappings; }
        }
    }

    public class SyncAdapterCollection : Collection<SyncAdapter>
    {
    }

    public class DbServerSyncProvider : ServerSyncProvider
    {
        private readonly SyncAdapterCollection syncAdapters = new SyncAdapterCollection();

        public event EventHandler<ApplyChangeFailedEventArgs> ApplyChangeFailed;

        public IDbConnection Connection { get; set; }

        public SyncAdapterCollection SyncAdapters
        {
            get { return syncAdapters; }
        }

        internal override DataTable GetSnapshot(string tableName)
        {
            SyncAdapter adapter = null;
            foreach (SyncAdapter candidate in syncAdapters)
            {
                if (string.Equals(candidate.TableName, tableName, StringComparison.OrdinalIgnoreCase))
                    adapter = candidate;
            }
            if (adapter == null || adapter.SelectIncrementalInsertsCommand == null)
                throw new InvalidOperationException("No sync adapter with a select command for table " + tableName + ".");

            if (Connection.State != ConnectionState.Open)
                Connection.Open();

            // The command runs without the sync session parameters, such as
            // @sync_last_received_anchor, that Sync Services fills in before running it.
            IDbCommand command = adapter.SelectIncrementalInsertsCommand;
            if (command.Connection == null)
                command.Connection = Connection;

            DataTable table = new DataTable(tableName);
            using (IDataReader reader = command.ExecuteReader())
            {
                table.Load(reader);
            }
            table.Constraints.Clear();
            foreach (DataColumnMapping mapping in adapter.ColumnMappings)
            {
                DataColumn column = table.Columns[mapping.SourceColumn];
                if (column != null)
                    column.ColumnName = mapping.DataSetColumn;
            }
            return table;
        }
    }
}
