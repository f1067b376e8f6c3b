/*
 * Uploads the changes made on the device to the server inbox. Every device row with an UpdateKind
 * (inserted, updated, deleted), and every unchanged task whose entries or inspections changed,
 * becomes a row of the matching Ex* table, all under one new ExJob of the collection. The job then
 * waits in the inbox until it is committed on the server.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Pellavo.Data.Common;
using Pellavo.Data.Rules;
using Iris.SyncProvider.Properties;

namespace Iris.SyncProvider.SyncServices
{
    public class InboxSync : IrisSyncBase
    {
        /// <summary>
        /// The job of the last upload; 0 when the last run uploaded nothing.
        /// </summary>
        public static int LastInboxJobId { get; private set; }

        /// <summary>
        /// Largest width or height, in pixels, of an uploaded full image; larger images are scaled
        /// down. 0 uploads images as they are.
        /// </summary>
        public static int MaxImageResValue { get; set; }

        private readonly IrisSynchronizer _parent;
        private readonly string _clientPath;
        private readonly string _userInit;
        private readonly int _collectionId;

        public InboxSync(IrisSynchronizer parent, string clientPath, string userInit, int collectionId)
        {
            _parent = parent;
            _clientPath = clientPath;
            _userInit = userInit;
            _collectionId = collectionId;
        }

        /// <summary>
        /// Number of rows uploaded by Synchronize.
        /// </summary>
        public int RecordsUploaded { get; private set; }

        /// <summary>
        /// Device tables with their device-to-server column maps and inbox tables.
        /// </summary>
        private static IEnumerable<KeyValuePair<string, KeyValuePair<string, Dictionary<string, string>>>> InboxTables()
        {
            yield return Table("Accession_CF", "ExCollObject", ColumnMapper.AccessionDeviceToServer);
            yield return Table("Cultivation_CF", "ExCollItem", ColumnMapper.CultivationDeviceToServer);
            yield return Table("TaxonImage_CF", "ExImage", ColumnMapper.TaxonImageDeviceToServer);
            yield return Table("CollEvent_CF", "ExCollEvent", ColumnMapper.CollEventDeviceToServer);
            yield return Table("CollEventEntry_CF", "ExCollEventEntry", ColumnMapper.CollEventEntryDeviceToServer);
            yield return Table("CollInsp_CF", "ExCollInsp", ColumnMapper.CollInspDeviceToServer);
        }

        private static KeyValuePair<string, KeyValuePair<string, Dictionary<string, string>>> Table(string deviceTable, string inboxTable, Dictionary<string, string> mapping)
        {
            return new KeyValuePair<string, KeyValuePair<string, Dictionary<string, string>>>(deviceTable, new KeyValuePair<string, Dictionary<string, string>>(inboxTable, mapping));
        }

        /// <summary>
        /// True if the collection has an inbox job that is not committed yet (no CommitDate).
        /// </summary>
        public static bool HasUncommittedJobs(int collectionId)
        {
            ExJobDataSet inbox = new ExJobDataSet();
            new PdaInDataSetRules(DbConfig.DbSettings, StaticDataSet.LookupData).FillData(inbox);
            foreach (DataRow job in inbox.Tables["ExJob"].Rows)
            {
                if (Convert.ToInt32(job["CollID"]) == collectionId && job["CommitDate"] == DBNull.Value)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Uploads the device changes in one new inbox job; nothing is written when there are none.
        /// The device database is not changed.
        /// </summary>
        public override SyncResult Synchronize(SyncMode syncmode, UploadMode uploadmode, DbPlatform platform)
        {
            _parent.State = IrisSyncState.SynchronizingInboxTables;
            LastInboxJobId = 0;
            RecordsUploaded = 0;

            PdaInDataSetRules rules = new PdaInDataSetRules(DbConfig.DbSettings, StaticDataSet.LookupData);
            ExJobDataSet inbox = new ExJobDataSet();
            rules.FillData(inbox);
            DataTable jobs = inbox.Tables["ExJob"];
            // the job row comes first, so that the uploaded rows can refer to it
            DataRow job = jobs.NewRow();
            int jobId = NextId(jobs, "ExJobID");
            job["ExJobID"] = jobId;
            job["CollID"] = _collectionId;
            job["PersInit"] = _userInit;
            job["JobStatus"] = 0;
            job["RegDate"] = DateTime.Now;
            jobs.Rows.Add(job);

            int count = 0;
            using (DbConnection con = SqlDbHelper.CreateDbConnection(platform, _clientPath))
            {
                con.Open();
                foreach (var table in InboxTables())
                {
                    _parent.OnProgress(0, string.Format(Resources.UploadChangesToInboxForTable, table.Key));
                    DataTable inboxTable = inbox.Tables[table.Value.Key];
                    List<DataTable> changes = new List<DataTable>();
                    foreach (ExUpdKindType kind in new[] { ExUpdKindType.Inserted, ExUpdKindType.Updated, ExUpdKindType.Deleted })
                    {
                        changes.Add(SqlSyncHelper.GetLocalTable(con, table.Key, kind));
                    }
                    if (table.Key == "CollEvent_CF")
                    {
                        changes.Add(SqlSyncHelper.GetUnchangedCollEventsWithChangedChildren(con));
                    }
                    foreach (DataTable changed in changes)
                    {
                        foreach (DataRow deviceRow in changed.Rows)
                        {
                            AddInboxRow(table.Key, inboxTable, deviceRow, table.Value.Value, jobId);
                            count++;
                        }
                    }
                }
            }

            if (count == 0)
            {
                return SyncResult.Ok;
            }

            _parent.OnProgress(0, Resources.SaveInboxRecords);
            job["RecordCount"] = count;
            rules.StoreData(inbox);

            LastInboxJobId = jobId;
            RecordsUploaded = count;
            return SyncResult.Ok;
        }

        private static int NextId(DataTable table, string column)
        {
            object max = table.Compute("MAX(" + column + ")", null);
            return max == DBNull.Value ? 1 : Convert.ToInt32(max) + 1;
        }

        /// <summary>
        /// Copies the mapped columns of a device row into a new inbox row, leaving out the columns
        /// DeviceInboxCreator.GetExclusionsToDesktop names for the device table.
        /// </summary>
        private static void AddInboxRow(string deviceTable, DataTable inboxTable, DataRow deviceRow, Dictionary<string, string> mapping, int jobId)
        {
            List<string> exclusions = new List<string>(DeviceInboxCreator.GetExclusionsToDesktop(deviceTable));
            DataRow row = inboxTable.NewRow();
            row["ExID"] = NextId(inboxTable, "ExID");
            row["ExJobID"] = jobId;
            foreach (KeyValuePair<string, string> pair in mapping)
            {
                if (!exclusions.Contains(pair.Key) && deviceRow.Table.Columns.Contains(pair.Key) && inboxTable.Columns.Contains(pair.Value))
                {
                    row[pair.Value] = deviceRow[pair.Key];
                }
            }
            if (inboxTable.Columns.Contains("ImageFull") && row["ImageFull"] is byte[])
            {
                row["ImageFull"] = ScaleImage((byte[])row["ImageFull"]);
            }
            inboxTable.Rows.Add(row);
        }

        /// <summary>
        /// Scales an image down to MaxImageResValue pixels on its longer side (as JPEG); smaller
        /// images, and all images when MaxImageResValue is 0, are returned unchanged.
        /// </summary>
        private static byte[] ScaleImage(byte[] image)
        {
            if (MaxImageResValue <= 0)
            {
                return image;
            }
            using (MemoryStream input = new MemoryStream(image))
            using (Image original = Image.FromStream(input))
            {
                int longer = Math.Max(original.Width, original.Height);
                if (longer <= MaxImageResValue)
                {
                    return image;
                }
                int width = Math.Max(1, original.Width * MaxImageResValue / longer);
                int height = Math.Max(1, original.Height * MaxImageResValue / longer);
                using (Bitmap scaled = new Bitmap(original, width, height))
                using (MemoryStream output = new MemoryStream())
                {
                    scaled.Save(output, ImageFormat.Jpeg);
                    return output.ToArray();
                }
            }
        }

        /// <summary>
        /// Builds an inbox job for the current user without storing it and returns the inbox as XML,
        /// to check the inbox schema.
        /// </summary>
        public static string TestStore()
        {
            ExJobDataSet inbox = new ExJobDataSet();
            DataRow job = inbox.Tables["ExJob"].NewRow();
            job["ExJobID"] = 1;
            job["CollID"] = 0;
            job["PersInit"] = UserCredDataSetRules.UserInit;
            job["JobStatus"] = 0;
            job["RecordCount"] = 0;
            job["RegDate"] = DateTime.Now;
            inbox.Tables["ExJob"].Rows.Add(job);
            return inbox.GetXml();
        }
    }
}
