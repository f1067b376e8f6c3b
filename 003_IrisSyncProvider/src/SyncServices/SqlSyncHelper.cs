/*
 * Static SQL helpers for the local sync database. They clear change markers after a sync and set
 * HasAccessions up the Taxon, Genus and Family chain. They also read the garden id, load
 * change-tracked rows into DataTables and check whether a table exists. Each helper runs its
 * commands on the connection the caller passes in, and table names are placed directly into the
 * SQL text.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Data.SqlServerCe;
using Pellavo.Data.Rules;
using Iris.SyncProvider.IrisAPIProvider;
namespace Iris.SyncProvider.SyncServices
{
    public static class SqlSyncHelper
    {
        ///<summary>
        /// Clear UpdateKind field and delete delete-records.
        /// </summary>
        public static void ClearUpdateKinds(DbConnection conn, string tableName)
        {
            //delete deleted rows
            string sql =
                string.Format("DELETE FROM {0} WHERE UpdateKind = {1}", tableName,
                              Convert.ToInt32(ExUpdKindType.Deleted));
            // The delete must run before the reset: once UpdateKind is set to NULL, the Deleted
            // marker is gone and those rows would remain.
            using (DbCommand cmd = SqlDbHelper.CreateCommand(conn, sql))
            {
                cmd.ExecuteNonQuery();
            }

            //reset updatekind
            sql = string.Format("UPDATE {0} SET UpdateKind = NULL", tableName);
            using (DbCommand cmd = SqlDbHelper.CreateCommand(conn, sql))
            {
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Each level reads the flags set by the level below, so the order must stay Taxon, then
        /// Genus, then Family. Flags are only ever set to 1 here, never cleared.
        /// </summary>
        public static void DatabasePostProcessing(DbConnection conn)
        {
            // set HasAccession 
            string sql = "UPDATE Taxon_CF SET HasAccessions = 1 WHERE TaxonId IN (SELECT DISTINCT TaxonId FROM Accession_CF)";
            using (DbCommand cmd = SqlDbHelper.CreateCommand(conn, sql))
            {
                cmd.ExecuteNonQuery();
            }

            sql = "UPDATE Genus_CF SET HasAccessions = 1 WHERE GenusId IN (SELECT DISTINCT genusId FROM Taxon_CF WHERE HasAccessions = 1)";
            using (DbCommand cmd = SqlDbHelper.CreateCommand(conn, sql))
            {
                cmd.ExecuteNonQuery();
            }

            sql = "UPDATE Family_CF SET HasAccessions = 1 WHERE FamilyId IN (SELECT DISTINCT FamilyId FROM Genus_CF WHERE HasAccessions = 1)";
            using (DbCommand cmd = SqlDbHelper.CreateCommand(conn, sql))
            {
                cmd.ExecuteNonQuery();
            }

            // VACUUM runs only on SQLite connections, compacting the file after the updates.
            if (conn is SQLiteConnection)
            {
                using (DbCommand cmd = SqlDbHelper.CreateCommand(conn, "VACUUM"))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Returns GardenId from the first row; with no rows ExecuteScalar gives null and
        /// Convert.ToInt32(null) returns 0.
        /// </summary>
        public static int GetCurrentCollectionId(DbConnection conn)
        {
            string sql = "SELECT GardenId from Garden_CF";

            using (DbCommand cmd = SqlDbHelper.CreateCommand(conn, sql))
            {
                int gardenId = Convert.ToInt32(cmd.ExecuteScalar());
                return gardenId;
            }
        }

        /// <summary>
        /// Matches rows whose UpdateKind equals the enum's integer value; NULL markers never
        /// compare equal, so unchanged rows are not returned.
        /// </summary>
        public static DataTable GetLocalTable(
            DbConnection ceConn, string localTableName, ExUpdKindType updateKind)
        {
            var ds = FillDataSet(ceConn, string.Format(
                "SELECT * FROM {0} WHERE UpdateKind ={1}", localTableName,
                Convert.ToInt32(updateKind)));
            return ds.Tables[0];
        }

        /// <summary>
        /// Returns a DataTable that contains the CollEvents in de local SDF database for
        /// which the CollEvents have no changes, but the Inspections and/or CollEventEntries
        /// that re attached to the CollEvents DO contain changes...
        /// This is fixed in this method because Iris2.0 does not consider Inspections and
        /// CollEventEntries for export...
        /// </summary>
        public static DataTable GetUnchangedCollEventsWithChangedChildren(DbConnection pdaConn)
        {
            // Selects parents whose own UpdateKind is NULL but that have at least one entry or
            // inspection child with a non-NULL UpdateKind.
            var ds =
                FillDataSet(pdaConn,
                            "SELECT * FROM CollEvent_CF t0 WHERE t0.updatekind IS NULL " +
                            " AND (t0.EventID IN (SELECT t1.EventID FROM CollEventEntry_CF t1 WHERE t1.UpdateKind IS NOT NULL) " +
                            " OR t0.EventID IN (SELECT t2.EventID FROM CollInsp_CF t2 WHERE t2.UpdateKind IS NOT NULL))");
            return ds.Tables[0];
        }

        public static DataSet FillDataSet(DbConnection pdaConn, string sql)
        {
            var dataSet = new DataSet();
            DbDataAdapter dataAdapter = SqlDbHelper.CreateDbAdapter(pdaConn, sql);
            dataAdapter.Fill(dataSet);
            return dataSet;
        }

        public static bool TableExists(string tableName, DbConnection conn)
        {
            // Only SQL Server Compact is queried; any other connection type reports true without
            // checking.
            if (conn is SqlCeConnection)
            {
                string sql = "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @TableName";

                using (DbCommand cmd = SqlDbHelper.CreateCommand(conn, sql))
                {
                    DbParameter paramTableName = SqlDbHelper.AddParamDef(cmd, "@TableName", SqlDbType.NVarChar);
                    // A null name is sent as DBNull, which matches no row, so the result is false;
                    // true needs exactly one match.
                    paramTableName.Value = (object)tableName ?? DBNull.Value;
                    int result = Convert.ToInt32(cmd.ExecuteScalar());
                    return result == 1;
                }
            }
            else
            {
                return true; //not used yet for other databases
            }
        }
    }
}
