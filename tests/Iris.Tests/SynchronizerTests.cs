/*
 * Runs the mobile sync program's install, two-way sync, upload-only, reset and cancel jobs end to
 * end against a fresh SQLite server database and a temp device folder, plus the column comparison,
 * the device config file and the synchronizer's errors. Each test instance gets its own
 * ServerDatabase and device folder; the constructor logs on as ADM, writes an empty IrisPda.exe
 * and a config with SyncImages=Yes, and points IRIS_DEVICE_DIR at the folder. Jobs run through
 * Run, which hosts a SyncHelper in a modal form polled by a timer, while checks read the device's
 * SQL CE file through Scalar and Count and the server through ServerDatabase.Scalar.
 */
using System;
using System.Data.SqlServerCe;
using System.Data.SQLite;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Iris.SyncProvider;
using Iris.SyncProvider.SyncServices;
using Iris.Synchronizer;
using Pellavo.Data.Rules;
using Xunit;

namespace Iris.Tests
{
    /// <summary>
    /// IrisMobileSync's install and sync jobs through 002's SyncHelper and DataSynchronizer,
    /// on the server database stand-in and a device folder (IRIS_DEVICE_DIR) holding the mobile program
    /// folder; also the column comparison, the device config file and the errors the
    /// synchronizer gives its caller.
    /// </summary>
    [Collection("ServerDatabase")]
    public class SynchronizerTests : IDisposable
    {
        /// <summary>
        /// Field initialisers run before the constructor body, so the server connection is in place
        /// when InitDbConn and the logon run.
        /// </summary>
        private readonly ServerDatabase m_server = new ServerDatabase();
        private readonly string m_device = Path.Combine(Path.GetTempPath(), "IrisDevice-" + Guid.NewGuid().ToString("N"));
        private readonly string m_program;

        public SynchronizerTests()
        {
            DbConfig.InitDbConn();
            Assert.True(new UserCredDataSetRules().Logon("ADM", "admin1"));
            // Program folder inside the device folder, where the install tests expect IrisPda.sdf
            // and the device config.
            m_program = Path.Combine(m_device, "Program Files", "IrisMobile");
            Directory.CreateDirectory(m_program);
            File.WriteAllText(Path.Combine(m_program, "IrisPda.exe"), string.Empty);
            // Starts from SyncImages=Yes: the config test reads Yes here, and the device install
            // test expects Thumbnails after the job.
            File.WriteAllText(Path.Combine(m_program, "IrisPda.exe.config"),
                "<configuration><appSettings><add key=\"SyncImages\" value=\"Yes\" /></appSettings></configuration>");
            // Process-wide, so Dispose clears it before the folder is deleted.
            Environment.SetEnvironmentVariable("IRIS_DEVICE_DIR", m_device);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("IRIS_DEVICE_DIR", null);
            // Recursive delete also removes the device database each test installed.
            Directory.Delete(m_device, true);
            m_server.Dispose();
        }

        private string DeviceDb
        {
            // Where the device install writes the SQL CE database the assertions read.
            get { return Path.Combine(m_program, "IrisPda.sdf"); }
        }

        /// <summary>
        /// Hands the BackgroundWorker's progress and completion to the window's own thread. (Mono's
        /// WinForms context marshals to the first thread that used it, which may be another test's.)
        /// </summary>
        private sealed class FormContext : SynchronizationContext
        {
            /// <summary>
            /// Holds the form whose thread receives every posted callback.
            /// </summary>
            private readonly Control m_control;

            public FormContext(Control control)
            {
                m_control = control;
            }

            /// <summary>
            /// BeginInvoke queues the callback on the form's thread, so the worker's progress and
            /// completion run in that form's message loop; Send keeps the base behaviour.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state)
            {
                m_control.BeginInvoke(d, state);
            }

            /// <summary>
            /// Returns this instance rather than a plain context, so any copy taken when the worker
            /// starts still posts to the form.
            /// </summary>
            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }

        /// <summary>
        /// Runs one job of a SyncHelper in a window's message loop, as mainForm does.
        /// </summary>
        private static SyncHelper.SyncJobResult Run(SyncMode mode, UploadMode upload, string file = null, bool cancel = false)
        {
            SyncHelper.SyncJobResult result = null;
            string error = null;
            // Saved so the caller's context is restored after the modal loop, since the Load
            // handler replaces it.
            SynchronizationContext context = SynchronizationContext.Current;
            using (Form form = new Form { ShowInTaskbar = false })
            {
                ProgressBar bar = new ProgressBar(), marquee = new ProgressBar();
                TextBox log = new TextBox();
                Button cancelButton = new Button();
                form.Controls.AddRange(new Control[] { bar, marquee, log, cancelButton });
                SyncHelper helper = new SyncHelper(form, "ADM", 1, bar, marquee, log, null, cancelButton);
                helper.JobInfo.DBfilepath = file;
                // the window closes once the job has finished; after five minutes each form left open closes
                bool finished = false;
                // Set from the Finished event; the poll below checks it on the form's thread.
                helper.Finished += (s, e) => finished = true;
                DateTime end = DateTime.Now.AddMinutes(5);
                // Every 50 ms the poll checks, in order, the five-minute deadline, an open
                // exception dialog, and whether the job has finished or left the Running state.
                System.Windows.Forms.Timer poll = new System.Windows.Forms.Timer { Interval = 50 };
                poll.Tick += (s, e) =>
                {
                    // On timeout the last visible form closes, normally this window, ending
                    // ShowDialog; the error then fails the test after cleanup.
                    if (DateTime.Now > end) { error = "timed out"; CloseLast(); return; }
                    // an unexpected error is shown in the program's exception dialog: fail instead of waiting
                    foreach (Form open in Application.OpenForms)
                    {
                        Evrinor.Windows.Forms.ExceptionForm dialog = open as Evrinor.Windows.Forms.ExceptionForm;
                        // The dialog's detail text becomes the failure message, and the dialog is
                        // closed so its modal loop ends.
                        if (dialog != null) { error = dialog.Detail; dialog.Close(); return; }
                    }
                    if (finished || helper.AppStatus != AppState.Running) form.Close();
                };
                form.Load += (s, e) =>
                {
                    // The context is installed and the job started only once the form has loaded,
                    // on its own thread; a requested cancel follows straight after Start.
                    SynchronizationContext.SetSynchronizationContext(new FormContext(form));
                    helper.Start(mode, upload);
                    if (cancel) helper.Cancel();
                    poll.Start();
                };
                form.ShowDialog();
                result = helper.Result;
            }
            // Restored before asserting, so a failure does not leave FormContext on the thread for
            // the next test.
            SynchronizationContext.SetSynchronizationContext(context);
            Assert.True(error == null, error);
            return result;
        }

        /// <summary>Closes the last shown form (a test's time is up).</summary>
        private static void CloseLast()
        {
            // The last visible form in OpenForms is the latest still shown, so a nested dialog
            // closes before its owner.
            Form last = null;
            foreach (Form open in Application.OpenForms)
                if (open.Visible)
                    last = open;
            if (last != null)
                last.Close();
        }

        private static object Scalar(string file, string sql)
        {
            // A new connection per call, so no handle stays open on the file between queries;
            // updates and inserts also run through here, returning null.
            using (SqlCeConnection con = new SqlCeConnection("Data Source=" + file))
            using (SqlCeCommand cmd = new SqlCeCommand(sql, con))
            {
                con.Open();
                return cmd.ExecuteScalar();
            }
        }

        private static int Count(string file, string table)
        {
            return Convert.ToInt32(Scalar(file, "SELECT COUNT(*) FROM " + table));
        }

        private static void AssertCollectionData(string file)
        {
            // Counts the install must produce for collection 1, including one garden, two
            // cultivation states and database version 3.0.120.
            Assert.Equal(2, Count(file, "Accession_CF"));
            Assert.Equal(3, Count(file, "Cultivation_CF"));
            Assert.Equal(2, Count(file, "TaxonImage_CF"));
            Assert.True(Count(file, "CollEvent_CF") > 0);
            Assert.Equal(1, Count(file, "CollEventEntry_CF"));
            Assert.Equal(1, Convert.ToInt32(Scalar(file, "SELECT GardenId FROM Garden_CF")));
            Assert.Equal(2, Count(file, "CultStatus_CF"));
            Assert.True(Count(file, "Taxon_CF") > 0);
            Assert.Equal("3.0.120", Scalar(file, "SELECT SysValue FROM SysConfig_CF WHERE SysKey = 'DBVER'"));
        }

        [Fact]
        public void InstallsANewDatabaseOnTheDevice()
        {
            SyncHelper.SyncJobResult result = Run(SyncMode.Install, UploadMode.WinCeDevice);

            Assert.Equal(SyncResult.Ok, result.JobResult);
            AssertCollectionData(DeviceDb);
            // The install also rewrites the device config, so SyncImages changes from the Yes
            // written by the constructor to Thumbnails.
            Assert.Contains("value=\"Thumbnails\"", File.ReadAllText(Path.Combine(m_program, "IrisPda.exe.config")));
        }

        [Fact]
        public void InstallsANewDatabaseAsFilesInAFolder()
        {
            // The folder install takes an explicit target path and must give the same data as the
            // device install.
            string sdf = Path.Combine(m_device, "IrisPDA.sdf");
            Assert.Equal(SyncResult.Ok, Run(SyncMode.Install, UploadMode.WindowsFolder, sdf).JobResult);
            AssertCollectionData(sdf);

            // SQLite: the tables and the collection's data are written, then the code tables stop at
            // SqlDbHelper.ClientSyncProvider, which has no SQLite client.
            string db3 = Path.Combine(m_device, "IrisPDA.db3");
            // Called directly with a .db3 target; the throw ends the install part-way, yet the 2
            // accessions must already be in the file.
            Assert.Throws<InvalidCastException>(() => new IrisSynchronizer().InstallDatabase("ADM", 1, 1033, ImageSyncMode.Thumbnails, UploadMode.AndroidFolder, db3));
            using (SQLiteConnection con = new SQLiteConnection("Data Source=" + db3))
            using (SQLiteCommand cmd = new SQLiteCommand("SELECT COUNT(*) FROM Accession_CF", con))
            {
                con.Open();
                Assert.Equal(2L, cmd.ExecuteScalar());
            }
        }

        private void ChangeDeviceDatabase()
        {
            // Sets UpdateKind on four device rows: 2 on the edited accession, 1 on the inserted
            // cultivation and task entry, and 3 on image 3001, which the sync then removes from
            // the device, so 2 images become 1.
            Scalar(DeviceDb, "UPDATE Accession_CF SET Comment = 'Pruned', UpdateKind = 2 WHERE AccId = 1001");
            Scalar(DeviceDb, "INSERT INTO Cultivation_CF (CultId, AccId, CultNo, UpdateKind) VALUES (9001, 1001, 3, 1)");
            Scalar(DeviceDb, "UPDATE TaxonImage_CF SET UpdateKind = 3 WHERE ImageId = 3001");
            Scalar(DeviceDb, "INSERT INTO CollEventEntry_CF (EventEntryID, EventID, EntryName, UpdateKind) VALUES (9002, 4001, 'Rosa canina new', 1)");
        }

        [Fact]
        public void TwoWaySyncUploadsTheDeviceChangesAndBringsBackTheCodeTables()
        {
            Assert.Equal(SyncResult.Ok, Run(SyncMode.Install, UploadMode.WinCeDevice).JobResult);
            ChangeDeviceDatabase();
            // A server-side change to a code table, which the sync must bring back to the device
            // as CultStatusName.
            m_server.Scalar("UPDATE ItemStatus SET StatusText = 'Alive and well' WHERE StatusID = 1");

            // the sync dialog: Synchronize, then Ok once the run has finished; after five minutes each form left open closes
            SynchronizationContext context = SynchronizationContext.Current;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            bool started = false;
            DateTime end = DateTime.Now.AddMinutes(5);
            timer.Tick += (s, e) =>
            {
                if (DateTime.Now > end) { CloseLast(); return; }
                foreach (Form form in Application.OpenForms)
                {
                    if (!(form is SynchronizeDlg)) continue;
                    Button ok = (Button)form.Controls.Find("btnOk", true)[0];
                    if (!started)
                    {
                        started = true;
                        // Installed once the dialog exists, so the worker's callbacks reach the
                        // dialog's thread.
                        SynchronizationContext.SetSynchronizationContext(new FormContext(form));
                        ((Button)form.Controls.Find("btnSynchronize", true)[0]).PerformClick();
                    }
                    else if (ok.Enabled) { timer.Stop(); ok.PerformClick(); }
                    return;
                }
            };
            timer.Start();
            int jobId;
            // Synchronize blocks while the timer works the dialog and returns the job id once Ok
            // has closed it.
            bool synchronized = new DataSynchronizer().Synchronize(null, "ADM", 1, out jobId);
            timer.Dispose();
            SynchronizationContext.SetSynchronizationContext(context);
            Assert.True(synchronized);

            // The returned id must be the newest job for collection 1 and ADM.
            Assert.Equal(jobId, Convert.ToInt32(m_server.Scalar("SELECT MAX(ExJobID) FROM ExJob WHERE CollID = 1 AND PersInit = 'ADM'")));
            string job = " WHERE ExJobID = " + jobId;
            Assert.Equal(2L, m_server.Scalar("SELECT ExUpdKind FROM ExCollObject" + job + " AND ObjectID = 1001 AND Comment = 'Pruned'"));
            Assert.Equal(1L, m_server.Scalar("SELECT ExUpdKind FROM ExCollItem" + job + " AND ItemID = 9001"));
            Assert.Equal(3L, m_server.Scalar("SELECT ExUpdKind FROM ExImage" + job + " AND ImageID = 3001"));
            Assert.Equal(1L, m_server.Scalar("SELECT ExUpdKind FROM ExCollEventEntry" + job + " AND EventEntryID = 9002"));
            // the unchanged task travels with its new entry
            Assert.Equal(1L, m_server.Scalar("SELECT COUNT(*) FROM ExCollEvent" + job + " AND EventID = 4001"));
            // Five records: the four flagged rows plus task 4001, which travels with its new
            // entry.
            Assert.Equal(5L, m_server.Scalar("SELECT RecordCount FROM ExJob" + job));

            // After the sync no accession remains flagged, the image marked 3 is gone, and the
            // uploaded comment stays on the device.
            Assert.Equal(0, Convert.ToInt32(Scalar(DeviceDb, "SELECT COUNT(*) FROM Accession_CF WHERE UpdateKind IS NOT NULL")));
            Assert.Equal(1, Count(DeviceDb, "TaxonImage_CF"));
            Assert.Equal("Pruned", Scalar(DeviceDb, "SELECT Comment FROM Accession_CF WHERE AccId = 1001"));
            Assert.Equal("Alive and well", Scalar(DeviceDb, "SELECT CultStatusName FROM CultStatus_CF WHERE CultStatusId = 1"));
        }

        [Fact]
        public void UploadToInboxOnlyLeavesTheDeviceDatabaseAsItIs()
        {
            Assert.Equal(SyncResult.Ok, Run(SyncMode.Install, UploadMode.WinCeDevice).JobResult);
            Scalar(DeviceDb, "UPDATE Accession_CF SET Comment = 'Pruned', UpdateKind = 2 WHERE AccId = 1001");

            // UploadOnly sends the one flagged accession to an inbox job but leaves its UpdateKind
            // of 2 on the device.
            SyncHelper.SyncJobResult result = Run(SyncMode.UploadOnly, UploadMode.WinCeDevice);

            Assert.Equal(SyncResult.Ok, result.JobResult);
            Assert.Equal(1, result.RecordsUploaded);
            Assert.Equal(2L, m_server.Scalar("SELECT ExUpdKind FROM ExCollObject WHERE ExJobID = " + result.InboxJobId));
            Assert.Equal(2, Convert.ToInt32(Scalar(DeviceDb, "SELECT UpdateKind FROM Accession_CF WHERE AccId = 1001")));
        }

        [Fact]
        public void ResetReplacesTheDeviceDatabase()
        {
            Assert.Equal(SyncResult.Ok, Run(SyncMode.Install, UploadMode.WinCeDevice).JobResult);
            Scalar(DeviceDb, "UPDATE Accession_CF SET Comment = 'Pruned', UpdateKind = 2 WHERE AccId = 1001");

            // A second install over an edited database replaces it, so Comment and UpdateKind come
            // back null.
            Assert.Equal(SyncResult.Ok, Run(SyncMode.Install, UploadMode.WinCeDevice).JobResult);

            Assert.Equal(DBNull.Value, Scalar(DeviceDb, "SELECT UpdateKind FROM Accession_CF WHERE AccId = 1001"));
            Assert.Equal(DBNull.Value, Scalar(DeviceDb, "SELECT Comment FROM Accession_CF WHERE AccId = 1001"));
        }

        [Fact]
        public void CancelStopsTheJobBeforeAnythingIsUploaded()
        {
            Assert.Equal(SyncResult.Ok, Run(SyncMode.Install, UploadMode.WinCeDevice).JobResult);
            Scalar(DeviceDb, "UPDATE Accession_CF SET Comment = 'Pruned', UpdateKind = 2 WHERE AccId = 1001");

            // Cancel is requested right after Start: no ExJob row may exist and the accession
            // keeps UpdateKind 2.
            Assert.Equal(SyncResult.Cancelled, Run(SyncMode.Standard, UploadMode.WinCeDevice, cancel: true).JobResult);

            Assert.Equal(0L, m_server.Scalar("SELECT COUNT(*) FROM ExJob"));
            Assert.Equal(2, Convert.ToInt32(Scalar(DeviceDb, "SELECT UpdateKind FROM Accession_CF WHERE AccId = 1001")));
        }

        [Fact]
        public void CompareDatabaseColumnsReportsEveryTable()
        {
            StringBuilder report = new StringBuilder();
            new IrisSynchronizer().CompareDatabaseColumns("ADM", 1, report);

            string text = report.ToString();
            // Each compared table writes one "Comparing " marker, so splitting gives markers plus
            // one pieces; with 10 code tables the report needs 16 markers and the split 17 pieces.
            Assert.Equal(OutboxSync.GetCodeTableDefs(1).Count + 6, text.Split(new[] { "Comparing " }, StringSplitOptions.None).Length - 1);
            Assert.Contains("CollObjectPdaView", text);
        }

        [Fact]
        public void DeviceConfigSyncImagesIsReadAndWritten()
        {
            // With WinCeDevice and an empty path, the config is read from the device program
            // folder the constructor set up.
            ConfigFileManager config = new ConfigFileManager(UploadMode.WinCeDevice, string.Empty);
            Assert.True(config.LoadConfigFile(true));
            Assert.Equal(ImageSyncMode.Yes, config.ImageSync);

            config.ImageSync = ImageSyncMode.No;
            // Written back to the device, then a fresh manager rereads it to show the change
            // reached the file.
            config.CopyConfigFileToPda();

            ConfigFileManager reread = new ConfigFileManager(UploadMode.WinCeDevice, string.Empty);
            reread.LoadConfigFile(true);
            Assert.Equal(ImageSyncMode.No, reread.ImageSync);

            File.Delete(Path.Combine(m_program, "IrisPda.exe.config"));
            // Without the file, LoadConfigFile(true) throws rather than returning false.
            Assert.Throws<FileNotFoundException>(() => new ConfigFileManager(UploadMode.WinCeDevice, string.Empty).LoadConfigFile(true));
        }

        [Fact]
        public void SyncWithoutDeviceDatabaseOrWithUncommittedInboxFails()
        {
            // Before any install there is no device database in the program folder, so Synchronize
            // refuses.
            Assert.Throws<IrisDatabaseNotFoundException>(() => new IrisSynchronizer().Synchronize("ADM", 1, SyncMode.Standard, true, UploadMode.WinCeDevice, string.Empty));

            Assert.Equal(SyncResult.Ok, Run(SyncMode.Install, UploadMode.WinCeDevice).JobResult);
            // An ExJob row with JobStatus 0 for collection 1, under another user, must block a new
            // sync with the uncommitted-inbox exception.
            m_server.Scalar("INSERT INTO ExJob (ExJobID, CollID, PersInit, JobStatus) VALUES (1, 1, 'GAR', 0)");
            Assert.Throws<IrisInboxNotCommitedException>(() => new IrisSynchronizer().Synchronize("ADM", 1, SyncMode.Standard, true, UploadMode.WinCeDevice, string.Empty));
        }
    }
}
