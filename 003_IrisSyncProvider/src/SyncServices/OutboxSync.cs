/*
 * Downloads the collection's code tables to the device database. Synchronize does nothing in
 * upload-only mode. Otherwise it first rewrites SelfPopList_CF directly from server field values,
 * then runs a Sync Framework session in which every code table from GetCodeTableDefs is added as a
 * snapshot table with its own server adapter. The same static definitions, together with
 * GetOutboxCollectionTableDefs, also drive the column comparison in DeviceInboxCreator, so adding
 * a table here changes both the download and that check.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using Iris.SyncProvider.Events;
using Iris.SyncProvider.IrisAPIProvider;
using static Iris.SyncProvider.IrisAPIProvider.IrisAPIQuery;
using Microsoft.Synchronization;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;

namespace Iris.SyncProvider.SyncServices
{
    public class OutboxSync : IrisSyncBase
    {
        private readonly IrisSynchronizer _parent;
        private readonly IrisAPIConnection _conn;
        private readonly string _clientPath;

        public OutboxSync(IrisSynchronizer parent, IrisAPIConnection conn, string clientPath)
        {
            _parent = parent;
            _conn = conn;
            _clientPath = clientPath;
        }

        /// <summary>
        /// Returns SyncResult.Ok at once for UploadOnly, without touching either database. State is
        /// set before any work is done. The progress handler is detached in finally, so even a
        /// failed session leaves the parent unsubscribed from the agent.
        /// </summary>
        public override SyncResult Synchronize(SyncMode syncmode, UploadMode uploadmode, DbPlatform platform)
        {
            if (syncmode == SyncMode.UploadOnly)
            {
                return SyncResult.Ok;
            }

            _parent.State = IrisSyncState.SynchronizingCodeTables;

            // Preprocessing: SelfPopulatedLists
            // First get the data from the kernel and copy it over
            SyncSelfPopulatedLists(syncmode, platform);

            SyncStatistics syncStats;


            using (var agent = new SyncAgent())
            {
                try
                {
                    agent.SessionProgress += _parent.syncAgent_SessionProgress;


                    var serverProvider = new DbServerSyncProvider();
                    agent.RemoteProvider = serverProvider;
                    serverProvider.Connection = _conn;
                    serverProvider.ApplyChangeFailed += serverSyncProvider_ApplyChangeFailed;



                    // Each definition yields a client table and a matching server adapter, both
                    // configured from the same SyncTableDef. Snapshot direction downloads the full
                    // server table in each session, and the creation option reuses an existing
                    // client table or creates one.
                    var tableDefs = GetCodeTableDefs(_conn.CollectionId);
                    foreach (var tableDef in tableDefs)
                    {
                        // Table configuration
                        agent.Configuration.SyncTables.Add(CreateSyncTable(tableDef, SyncDirection.Snapshot, TableCreationOption.UploadExistingOrCreateNewTable));

                        // Adapter configuration
                        serverProvider.SyncAdapters.Add(CreateAdaptor(_conn, tableDef, IrisCommandType.OUTBOX));
                    }

                    // The client provider is built from platform and _clientPath and reports apply
                    // failures and selected changes to the parent.
                    agent.LocalProvider = SqlDbHelper.ClientSyncProvider(platform, _clientPath, _parent.OnApplyChangesFailed, _parent.onChangesSelected);

                    // Sync the two providers.
                    syncStats = agent.Synchronize();
                    _parent.OnAfterSynchronizing(syncStats);

                    // The session statistics go to the parent first, then become the returned
                    // SyncResult.
                    SyncResult syncResult = SynStatisticsHelper.Result(syncStats);

                   
                    return syncResult;
                }
                finally
                {
                    agent.SessionProgress -= _parent.syncAgent_SessionProgress;
                }
            }
        }

        private void serverSyncProvider_ApplyChangeFailed(object sender, ApplyChangeFailedEventArgs e)
        {
        }

        /// <summary>
        /// Refills SelfPopList_CF on its own connection, outside the sync session. Except in
        /// Install mode the table is emptied first; a fresh install starts empty. For each
        /// definition the non-null server values of that column are read, and each becomes one row
        /// holding the column name and the value. Example: the PropMedium definition queries
        /// CollItem with the filter 'PropMedium IS NOT NULL' and inserts each returned value with
        /// ColumnName PropMedium.
        /// </summary>
        public void SyncSelfPopulatedLists(SyncMode syncmode, DbPlatform platform)
        {
            using (var con = SqlDbHelper.CreateDbConnection(platform, _clientPath))
            {
                con.Open();

                if (syncmode != SyncMode.Install)
                {
                    using (var cmd = SqlDbHelper.CreateCommand(con, "DELETE [SelfPopList_CF]"))
                    {
                        cmd.ExecuteNonQuery();
                    }
                }

                using (var cmd = SqlDbHelper.CreateCommand(con, "INSERT INTO [SelfPopList_CF] ( [ColumnName], [DropdownValue]) VALUES ( @ColumnName, @DropdownValue)"))
                {
                    // One insert command is reused for all rows; only the two parameter values
                    // change per row.
                    SqlDbHelper.AddParamDef(cmd, "@ColumnName", SqlDbType.NVarChar);
                    SqlDbHelper.AddParamDef(cmd, "@DropdownValue", SqlDbType.NVarChar);

                    foreach (var def in GetSelfPopulatedDefs())
                    {
                        string filter = def.ColumnName + " IS NOT NULL";

                        var dt = Evrinor.Data.Rules.DataTableRules.QueryFieldValues(def.TableName, def.ColumnName, filter);

                        // A null result, or one with no tables, adds nothing for that column.
                        if (dt != null && dt.Tables.Count > 0)
                        {
                            foreach (DataRow dataRow in dt.Tables[0].Rows)
                            {
                                cmd.Parameters[0].Value = def.ColumnName;
                                cmd.Parameters[1].Value = dataRow[0];
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pairs each device outbox table with the name of the dataset table that
        /// DeviceInboxCreator copies into it, using the same column mappings as the copy, so the
        /// comparison checks the same columns that are copied.
        /// </summary>
        public static List<SyncTableDef> GetOutboxCollectionTableDefs(int CollectionID, Pellavo.Data.Common.PdaOutDataSet _dataset)
        {
            return new List<SyncTableDef>(new[]
                {
                    new SyncTableDef("Accession_CF", _dataset.CollObjectPdaView.TableName, ColumnMapper.AccessionServerToDevice),
                    new SyncTableDef("Cultivation_CF", _dataset.CollItemPdaView.TableName, ColumnMapper.CultivationServerToDevice),
                    new SyncTableDef("TaxonImage_CF", _dataset.ImagePdaView.TableName, ColumnMapper.TaxonImageServerToDevice),
                    new SyncTableDef("CollEvent_CF", _dataset.CollEventTable.TableName, ColumnMapper.CollEventServerToDevice),
                    new SyncTableDef("CollEventEntry_CF", _dataset.CollEventEntryPdaView.TableName, ColumnMapper.CollEventEntryServerToDevice),
                    new SyncTableDef("CollInsp_CF", _dataset.CollInspPdaView.TableName, ColumnMapper.CollInspServerToDevice),
                });
        }

        /// <summary>
        /// Each definition names the device table, the server table and the column mapping, and
        /// some add a WHERE clause. The collection id is an int, so it is formatted into the clause
        /// as plain digits. Family_CF and Genus_CF read the same server table, split by RankID.
        /// </summary>
        public static List<SyncTableDef> GetCodeTableDefs(int CollectionID)
        {
            return new List<SyncTableDef>(new[]
                {
                    new SyncTableDef("CultPlace_CF", "CollLocation02", ColumnMapper.CultPlaceServerToDevice, string.Format("WHERE ItemTypeID = 1 AND PlaceKindType < 2 AND CollID = {0} AND Active = true", CollectionID), true),
                    new SyncTableDef("CultStatus_CF", "ItemStatus",ColumnMapper.CultStatusServerToDevice, "WHERE ItemTypeID = 1", false),
                    new SyncTableDef("Garden_CF", "Collection", ColumnMapper.GardenServerToDevice, string.Format("WHERE CollID = {0}", CollectionID), false),
                    new SyncTableDef("GardenMap_CF", "CollMap", ColumnMapper.GardenMapServerToDevice),
                    new SyncTableDef("LabelType_CF", "LabelType", ColumnMapper.LabelTypeServerToDevice,"WHERE ItemTypeID = 1 AND Active = true", false),
                    new SyncTableDef("UserAccount_CF","UserAuthPda", ColumnMapper.UserAccountServerToDevice, string.Format("WHERE CollID = {0}", CollectionID), false),
                    new SyncTableDef("UserRoleAccess_CF","UserRole01", ColumnMapper.UserRoleAccessMapping, string.Format("WHERE CollID = {0} AND SysUnitID < 1000", CollectionID), false),
                    new SyncTableDef("Family_CF", "TaxGroupPda", ColumnMapper.FamilyServerToDevice, "WHERE RankID = 2", false),
                    new SyncTableDef("Genus_CF", "TaxGroupPda", ColumnMapper.GenusServerToDevice, "WHERE RankID = 1", false),
                    new SyncTableDef("Taxon_CF", "TaxonNamePda", ColumnMapper.TaxonNameServerToDevice ),
                    new SyncTableDef("MapProvider_CF", "MapProvider",ColumnMapper.MapProvderServerToDevice), 
                    new SyncTableDef("CodeList_CF", "CodeList", ColumnMapper.CodelistServerToDevice,string.Empty, false),
                    new SyncTableDef("Personnel_CF", "Personnel", ColumnMapper.PersonnelServerToDevice)
                    // SelfPopulatedList_CF is coded separately, so that it is only updated once for fresh databases
                });
        }

        /// <summary>
        /// Lists the CollItem columns whose existing values SyncSelfPopulatedLists copies into
        /// SelfPopList_CF.
        /// </summary>
        public static List<SelfPopulatedDef> GetSelfPopulatedDefs()
        {
            return new List<SelfPopulatedDef>(new[] 
            {
                new SelfPopulatedDef("CollItem", "PropEnvironment"),
                new SelfPopulatedDef("CollItem","PropTreatment"),
                new SelfPopulatedDef("CollItem","PropMedium"),
                new SelfPopulatedDef("CollItem","PropContainer"),
                new SelfPopulatedDef("CollItem","PropMaterial"),
                new SelfPopulatedDef("CollItem","PropDuration"),
                new SelfPopulatedDef("CollItem","PropFailure")
            });
        }


    }
}
