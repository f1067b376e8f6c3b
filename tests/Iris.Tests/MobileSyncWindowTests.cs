/*
 * Builds IrisMobileSync's main window in the logged-on state its Load would leave, as user ADM on
 * collection 1, with the device folder given through IRIS_DEVICE_DIR. The tests then call its
 * private handlers through reflection. Sync and install jobs run on SyncHelper background work,
 * and RunJob and WaitFor pump this thread's messages until the job raises Finished or a condition
 * holds. The nested Dialogs class answers message boxes, file dialogs and other forms from a timer
 * that ticks only during that pumping, and records what each form showed in Shown. Results are
 * checked in the device's SQL Server Compact file, in server table counts and in the status text
 * boxes.
 */
extern alias MobileSync;

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Iris.SyncProvider;
using Iris.SyncProvider.SyncServices;
using MobileSync::IrisMobileSync;
using Xunit;

namespace Iris.Tests
{
    /// <summary>
    /// IrisMobileSync's main window: its jobs, driven through the window's handlers with the server
    /// database stand-in and a device folder. The program stops at its licence check without a
    /// licence, so the window is built here as its Load builds it after that check and the logon.
    /// </summary>
    [Collection("MobileSyncWindow")]
    public class MobileSyncWindowTests : IDisposable
    {
        /// <summary>
        /// The collection the user is set to; the installed database's Garden_CF row must carry
        /// this same value as its GardenId.
        /// </summary>
        private const int CollectionId = 1;
        /// <summary>
        /// A new server database for each test, disposed of in Dispose.
        /// </summary>
        private readonly ServerDatabase m_server = new ServerDatabase();
        private readonly string m_work = Path.Combine(Path.GetTempPath(), "IrisMobileSync-" + Guid.NewGuid().ToString("N"));
        private readonly string m_device;
        private readonly string m_program;
        private readonly mainForm m_form;
        private readonly Dialogs m_dialogs;

        public MobileSyncWindowTests()
        {
            // BackgroundWorker completions and other posts captured from
            // SynchronizationContext.Current then run on this thread while WaitFor pumps messages.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            m_device = Path.Combine(m_work, "device");
            m_program = Path.Combine(m_device, "Program Files", "IrisMobile");
            Directory.CreateDirectory(m_program);
            File.WriteAllText(Path.Combine(m_program, "IrisPda.exe"), string.Empty);
            // Gives the device's registry file an [Ident] section with a device name.
            File.WriteAllText(Path.Combine(m_device, "Registry.txt"), "[Ident]" + Environment.NewLine + "Name=Handheld1" + Environment.NewLine);
            Environment.SetEnvironmentVariable("IRIS_DEVICE_DIR", m_device);

            m_form = new mainForm();
            object credRules = Field("credRules");
            Type rules = credRules.GetType();
            // The database connection is set up before Logon, which must succeed for the test to
            // go on. The rules type is reached through reflection from the type of the window's
            // own credRules object.
            rules.Assembly.GetType("Pellavo.Data.Rules.DbConfig").GetMethod("InitDbConn").Invoke(null, null);
            Assert.True((bool)rules.GetMethod("Logon", new[] { typeof(string), typeof(string) }).Invoke(credRules, new object[] { "ADM", "admin1" }));
            // Both the rules object and the window's fields are set to the same collection.
            rules.GetMethod("SetCollID", new[] { typeof(int) }).Invoke(credRules, new object[] { CollectionId });
            Set("m_Collectionid", CollectionId);
            Set("m_mapCollid", CollectionId);
            Set("m_UserIdent", "ADM");
            // Runs before the helpers are built, in the same order as the window's own setup.
            Call("PrepareBackGroundWorkers");
            Set("HelperSync", Helper("pbSync", "pbSyncMarqee", "lblState", "btnCancel"));
            // HelperSync_Finished is private, so it is bound to the window through CreateDelegate.
            // HelperInst gets no such handler.
            Get<Iris.Synchronizer.SyncHelper>("HelperSync").Finished += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), m_form,
                typeof(mainForm).GetMethod("HelperSync_Finished", BindingFlags.Instance | BindingFlags.NonPublic));
            Set("HelperInst", Helper("pbInstall", "pbInstallMarquee", "lblInstallStatus", "btnCancelInstall"));
            // Created last, so its timer starts only once the window is fully set up.
            m_dialogs = new Dialogs(m_form);
        }

        public void Dispose()
        {
            // The dialog timer is stopped before the form is disposed.
            m_dialogs.Dispose();
            m_form.Dispose();
            Environment.SetEnvironmentVariable("IRIS_DEVICE_DIR", null);
            m_server.Dispose();
            try { Directory.Delete(m_work, true); } catch (IOException) { }
        }

        #region Window access

        private object Field(string name)
        {
            return typeof(mainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(m_form);
        }

        private T Get<T>(string name)
        {
            // The cast throws InvalidCastException when the field is of another type.
            return (T)Field(name);
        }

        private void Set(string name, object value)
        {
            typeof(mainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(m_form, value);
        }

        private object Call(string method, params object[] args)
        {
            try
            {
                // Unwraps TargetInvocationException, so a handler's own exception or failed
                // assertion reaches xUnit.
                return typeof(mainForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(m_form, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// Runs a Click (or other EventHandler) handler of the window.
        /// </summary>
        private void On(string handler)
        {
            Call(handler, m_form, EventArgs.Empty);
        }

        private Iris.Synchronizer.SyncHelper Helper(string progress, string marquee, string status, string cancel)
        {
            // Each helper reports through the window's progress bar, marquee, status box and
            // cancel button; the fifth control is left null.
            var helper = new Iris.Synchronizer.SyncHelper(m_form, "ADM", CollectionId, Get<ProgressBar>(progress), Get<ProgressBar>(marquee),
                                                         Get<TextBox>(status), null, Get<Button>(cancel));
            helper.JobInfo.ConfirmDbOverwrite = true;
            return helper;
        }

        private static void WaitFor(Func<bool> done)
        {
            // The wait is limited to two minutes. Each pass pumps messages so the dialog timer and
            // worker completions run, then sleeps 10 ms.
            DateTime end = DateTime.Now.AddMinutes(2);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Waits for the end of a file copy of the Advanced menu (its marquee stops).
        /// </summary>
        private void WaitForFileCopy()
        {
            // IsBusy turns false before the worker's completed handler runs, so the test also
            // waits for the marquee to be hidden.
            WaitFor(() => !Get<BackgroundWorker>("bwFileCopy").IsBusy && !Get<ProgressBar>("pbSyncMarqee").Visible);
        }

        private string DeviceFile(string name)
        {
            return Path.Combine(m_program, name);
        }

        #endregion

        #region Synchronize and install

        /// <summary>
        /// Runs a button of a sync helper's job and waits for the job's end.
        /// </summary>
        private void RunJob(string helper, string handler)
        {
            var job = Get<Iris.Synchronizer.SyncHelper>(helper);
            bool finished = false;
            // The handler is subscribed before the click, so a job that ends at once is not
            // missed.
            EventHandler done = (s, e) => finished = true;
            job.Finished += done;
            try
            {
                On(handler);
                WaitFor(() => finished);
            }
            finally
            {
                // Unsubscribed in every case, so later jobs on the same helper do not set this
                // test's flag.
                job.Finished -= done;
            }
        }

        private void InstallOnDevice()
        {
            // Picks the database-install mode that the install button then runs.
            Get<RadioButton>("rbInstallDatabase").Checked = true;
            RunJob("HelperInst", "btnInstallDatabase_Click");
        }

        private static long DbScalar(string file, string sql)
        {
            using (var con = new System.Data.SqlServerCe.SqlCeConnection("Data Source=" + file))
            {
                con.Open();
                using (var cmd = con.CreateCommand())
                {
                    cmd.CommandText = sql;
                    return Convert.ToInt64(cmd.ExecuteScalar());
                }
            }
        }

        /// <summary>
        /// Changes one accession in the handheld database, as IrisPda marks a changed row.
        /// </summary>
        private static void ChangeAccession(string file)
        {
            using (var con = new System.Data.SqlServerCe.SqlCeConnection("Data Source=" + file))
            {
                con.Open();
                using (var cmd = con.CreateCommand())
                {
                    // Marks the lowest AccId. Exactly one row must change, which also proves the
                    // database holds an accession.
                    cmd.CommandText = "UPDATE Accession_CF SET Comment = 'moved to bed 4', UpdateKind = 2 WHERE AccId = (SELECT MIN(AccId) FROM Accession_CF)";
                    Assert.Equal(1, cmd.ExecuteNonQuery());
                }
            }
        }

        private long ServerCount(string table)
        {
            // The table name is pasted into the SQL, so only the tests' fixed names are passed in.
            return Convert.ToInt64(m_server.Scalar("SELECT COUNT(*) FROM " + table));
        }

        [Fact]
        public void DatabaseIsInstalledOnTheDevice()
        {
            InstallOnDevice();
            Assert.Contains("Installation of the database finished", Get<TextBox>("lblInstallStatus").Text);
            // The installed database must belong to this collection and hold two accessions.
            Assert.Equal(CollectionId, DbScalar(DeviceFile("IrisPda.sdf"), "SELECT GardenId FROM Garden_CF"));
            Assert.Equal(2L, DbScalar(DeviceFile("IrisPda.sdf"), "SELECT COUNT(*) FROM Accession_CF"));
        }

        [Fact]
        public void SynchronizeUploadsChangesAndResetsThemOnTheDevice()
        {
            InstallOnDevice();
            ChangeAccession(DeviceFile("IrisPda.sdf"));
            RunJob("HelperSync", "btnStart_Click");
            Assert.Contains("Synchronization finished.", Get<TextBox>("lblState").Text);
            // The one changed accession becomes one ExCollObject row on the server, and the
            // device's change marks are then cleared on every row.
            Assert.Equal(1L, ServerCount("ExCollObject"));
            Assert.Equal(0L, DbScalar(DeviceFile("IrisPda.sdf"), "SELECT COUNT(*) FROM Accession_CF WHERE UpdateKind IS NOT NULL"));
        }

        [Fact]
        public void SynchronizeWithoutDatabaseInstallsOneWhenTheUserAgrees()
        {
            // No database is installed first, so the helper finds none on the device.
            On("btnStart_Click");
            // the helper asks on its worker thread: OK
            Form box = null;
            WaitFor(() =>
            {
                // OpenForms is copied into an ArrayList because the worker thread can open or
                // close forms during the loop.
                foreach (Form form in new ArrayList(Application.OpenForms))
                    if (form.Text == "No database is installed on the device")
                        box = form;
                return box != null;
            });
            Assert.Equal("No database was found. Do you want to install a database on the device?",
                         box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
            // The box is owned by the worker thread, which Dialogs skips through InvokeRequired.
            // It is therefore answered on its own thread, where setting DialogResult closes it.
            box.BeginInvoke((MethodInvoker)delegate { box.DialogResult = DialogResult.OK; });
            // Agreeing starts the install on HelperInst, so the test waits for that helper rather
            // than for HelperSync.
            WaitFor(() => Get<Iris.Synchronizer.SyncHelper>("HelperInst").AppStatus == Iris.Synchronizer.AppState.Finished);
            Assert.Contains("Installation of the database finished", Get<TextBox>("lblInstallStatus").Text);
            Assert.Equal(CollectionId, DbScalar(DeviceFile("IrisPda.sdf"), "SELECT GardenId FROM Garden_CF"));
        }

        [Fact]
        public void UploadToInboxLeavesTheDeviceDatabase()
        {
            InstallOnDevice();
            ChangeAccession(DeviceFile("IrisPda.sdf"));
            RunJob("HelperSync", "btnSynctoinbox_Click");
            // Upload to the inbox creates one job and one object on the server, yet the device row
            // keeps its UpdateKind 2.
            Assert.Equal(1L, ServerCount("ExJob"));
            Assert.Equal(1L, ServerCount("ExCollObject"));
            Assert.Equal(1L, DbScalar(DeviceFile("IrisPda.sdf"), "SELECT COUNT(*) FROM Accession_CF WHERE UpdateKind = 2"));
        }

        [Fact]
        public void ResetOfTheDeviceDatabaseIsConfirmedAndDropsItsChanges()
        {
            InstallOnDevice();
            ChangeAccession(DeviceFile("IrisPda.sdf"));
            RunJob("HelperSync", "btnSyncToHandheld_Click");
            // Dialogs answers the confirmation with Yes when no answer is queued. The local change
            // is then dropped, and nothing reaches the server.
            Assert.Contains(m_dialogs.Shown, s => s.StartsWith("Install database:"));
            Assert.Equal(0L, DbScalar(DeviceFile("IrisPda.sdf"), "SELECT COUNT(*) FROM Accession_CF WHERE UpdateKind IS NOT NULL"));
            Assert.Equal(0L, ServerCount("ExJob"));
        }

        [Fact]
        public void RunningSynchronizeIsCancelled()
        {
            InstallOnDevice();
            ChangeAccession(DeviceFile("IrisPda.sdf"));
            var job = Get<Iris.Synchronizer.SyncHelper>("HelperSync");
            bool finished = false;
            // Subscribed directly rather than through RunJob, because the cancel click must come
            // between the start and the wait.
            job.Finished += (s, e) => finished = true;
            On("btnStart_Click");
            // Cancelling straight after the start must end the job as Cancelled, with nothing
            // uploaded.
            On("btCancel_Click");
            WaitFor(() => finished);
            Assert.Equal(SyncResult.Cancelled, job.Result.JobResult);
            Assert.Contains("Synchronization cancelled.", Get<TextBox>("lblState").Text);
            Assert.Equal(0L, ServerCount("ExCollObject"));
        }

        [Fact]
        public void InstallToFolderAndSynchronizeWithThatFile()
        {
            string folder = Path.Combine(m_work, "IrisMT");
            Directory.CreateDirectory(folder);
            Get<RadioButton>("rbInstallDatabase").Checked = true;
            // Installs into a folder instead of the device; the file is named IrisPDA.sdf there,
            // and the device folder stays without a database.
            Get<RadioButton>("rbInstallToSqlCeFolder").Checked = true;
            Get<TextBox>("edtDatafolder").Text = folder;
            RunJob("HelperInst", "btnInstallDatabase_Click");
            string file = Path.Combine(folder, "IrisPDA.sdf");
            Assert.True(File.Exists(file));
            Assert.False(File.Exists(DeviceFile("IrisPda.sdf")));

            ChangeAccession(file);
            // Syncing from that file must upload its change and clear its marks, just as a device
            // sync does.
            Get<RadioButton>("rbSyncWithWindowsFile").Checked = true;
            Get<TextBox>("edtFilename").Text = file;
            RunJob("HelperSync", "btnStart_Click");
            Assert.Equal(1L, ServerCount("ExCollObject"));
            Assert.Equal(0L, DbScalar(file, "SELECT COUNT(*) FROM Accession_CF WHERE UpdateKind IS NOT NULL"));
        }

        [Fact]
        public void CompareColumnsReportsInTheStatus()
        {
            On("mnuCompareDataColumns_Click");
            // Only checks that the comparison wrote something to the status box.
            Assert.NotEqual(string.Empty, Get<TextBox>("lblState").Text);
        }

        [Fact]
        public void TestXmlShowsAnInboxJobOfTheUser()
        {
            On("mnuTestXml_Click");
            // The status box must show the XML of an inbox job whose PersInit is the logged-on
            // user.
            Assert.Contains("<PersInit>ADM</PersInit>", Get<TextBox>("lblState").Text);
        }

        [Fact]
        public void SyncDialogSynchronizesTheDevice()
        {
            InstallOnDevice();
            ChangeAccession(DeviceFile("IrisPda.sdf"));
            // Clicks Synchronize once; Tag marks the start, so later ticks do not click again. It
            // keeps returning false while OK is disabled. Once OK is enabled, it records the
            // status, clicks OK and returns true. Null leaves any other form to the normal
            // handling.
            m_dialogs.Custom = form =>
            {
                if (form.GetType().Name != "SynchronizeDlg")
                    return null;
                Button synchronize = (Button)form.Controls.Find("btnSynchronize", true)[0];
                Button ok = (Button)form.Controls.Find("btnOk", true)[0];
                if (synchronize.Enabled && !ok.Enabled && form.Tag == null)
                {
                    form.Tag = "started";
                    synchronize.PerformClick();
                    return false;
                }
                if (!ok.Enabled)
                    return false;
                m_dialogs.Shown.Add(form.Text + ": " + form.Controls.Find("lblState", true)[0].Text);
                ok.PerformClick();
                return true;
            };
            // Returns only after the dialog has closed, so Shown already holds the recorded
            // status.
            On("mnuSyncDialog_Click");
            Assert.Contains(m_dialogs.Shown, s => s.Contains("Synchronization finished."));
            Assert.Equal(1L, ServerCount("ExCollObject"));
        }

        #endregion

        #region Text phrases and device files

        [Fact]
        public void TextPhrasesAreEditedOnTheDevice()
        {
            File.WriteAllText(DeviceFile("TextPhrases.txt"), "Tree\nShrub");
            // Open loads the device file into the editor and enables it; Save writes the editor's
            // text back unchanged, line breaks included.
            On("btnTP_Open_Click");
            TextBox editor = Get<TextBox>("edtTextPhrases");
            Assert.Equal("Tree\nShrub", editor.Text);
            Assert.True(editor.Enabled);

            editor.Text = "Tree\nShrub\nHerb";
            On("btnTP_Save_Click");
            Assert.Equal("Tree\nShrub\nHerb", File.ReadAllText(DeviceFile("TextPhrases.txt")));
        }

        [Fact]
        public void TextPhrasesAreImportedAndExported()
        {
            string import = Path.Combine(m_work, "import.txt");
            File.WriteAllText(import, "Bulb\nCorm");
            // Each file dialog takes the next queued name: first the import file, then the export
            // target.
            m_dialogs.Files.Enqueue(import);
            On("btnTP_Import_Click");
            Assert.Equal("Bulb\nCorm", Get<TextBox>("edtTextPhrases").Text);

            string export = Path.Combine(m_work, "export.txt");
            m_dialogs.Files.Enqueue(export);
            On("btnTP_Export_Click");
            Assert.Equal("Bulb\nCorm", File.ReadAllText(export));
        }

        [Fact]
        public void MapCacheIsCopiedFromAndToTheDevice()
        {
            string deviceCache = Path.Combine(m_program, "GMap.NET", "Data.sdf");
            Directory.CreateDirectory(Path.GetDirectoryName(deviceCache));
            File.WriteAllBytes(deviceCache, new byte[] { 1, 2, 3 });
            // This local file is not under m_work, which is all that Dispose removes, so it is
            // deleted here.
            string localCache = GMapCacheSync.MobileCacheFileName(CollectionId);
            try
            {
                // Copies the device cache to the local file; the later upload goes the other way
                // and is announced in a message box.
                On("mnuCopyMapFile_Click");
                WaitForFileCopy();
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(localCache));

                File.WriteAllBytes(localCache, new byte[] { 4, 5 });
                On("mnuUploadMapDbToDevice_Click");
                WaitForFileCopy();
                Assert.Equal(new byte[] { 4, 5 }, File.ReadAllBytes(deviceCache));
                Assert.Contains(m_dialogs.Shown, s => s.StartsWith("Upload map cache file:"));
            }
            finally
            {
                File.Delete(localCache);
            }
        }

        [Fact]
        public void DatabaseFileIsCopiedFromAndToTheDevice()
        {
            File.WriteAllBytes(DeviceFile("IrisPda.sdf"), new byte[] { 7, 7 });
            string copy = Path.Combine(m_work, "copy.sdf");
            // The same path is queued for both directions: first as the copy's target, then as the
            // upload's source.
            m_dialogs.Files.Enqueue(copy);
            On("mnuCopyDatafileFromDevice_Click");
            WaitForFileCopy();
            Assert.Equal(new byte[] { 7, 7 }, File.ReadAllBytes(copy));

            File.WriteAllBytes(copy, new byte[] { 8 });
            m_dialogs.Files.Enqueue(copy);
            On("mnuUploadDatabaseFileToDevice_Click");
            WaitForFileCopy();
            Assert.Equal(new byte[] { 8 }, File.ReadAllBytes(DeviceFile("IrisPda.sdf")));
            // The status box must show the completion text after the upload.
            Assert.Equal("File copy progress complete !", Get<TextBox>("lblState").Text);
        }

        [Fact]
        public void DesktopErrorLogIsShown()
        {
            // The log sits in the user's Personal folder and is appended to, never deleted, so a
            // unique entry keeps older content from satisfying the check.
            string log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "IrisMobileSync.log");
            string entry = "test entry " + Guid.NewGuid().ToString("N");
            Directory.CreateDirectory(Path.GetDirectoryName(log));
            File.AppendAllText(log, entry + Environment.NewLine);
            On("mnuShowErrorLog_Click");
            Assert.Contains(m_dialogs.Shown, s => s.StartsWith("Errorlog - " + log) && s.Contains(entry));
        }

        [Fact]
        public void DeviceErrorLogIsCopiedAndShown()
        {
            // With no log on the device, only a cannot-find message appears; after the file is
            // written, its text is shown in a form whose caption starts with Errorlog.
            On("mnuCopyErrorLogFromDevice_Click");
            Assert.Contains("Iris Mobile Sync: Cannot find file 'Errorlog.txt'", m_dialogs.Shown);

            File.WriteAllText(DeviceFile("Errorlog.txt"), "NullReferenceException in fmBrowse");
            On("mnuCopyErrorLogFromDevice_Click");
            Assert.Contains(m_dialogs.Shown, s => s.StartsWith("Errorlog - ") && s.Contains("NullReferenceException in fmBrowse"));
        }

        [Fact]
        public void PhrasesFileIsCopiedFromAndToTheDevice()
        {
            File.WriteAllText(DeviceFile("TextPhrases.txt"), "Seed");
            On("mnuCopyPhrasesFromDevice_Click");
            WaitForFileCopy();
            // The copy lands at the fixed local path that DatabaseFileManager exposes, and the
            // upload reads from that same path.
            Assert.Equal("Seed", File.ReadAllText(DatabaseFileManager.TextPhrasesLocalFileName));

            File.WriteAllText(DatabaseFileManager.TextPhrasesLocalFileName, "Seedling");
            On("mnuUploadPhrasesToDevice_Click");
            WaitForFileCopy();
            Assert.Equal("Seedling", File.ReadAllText(DeviceFile("TextPhrases.txt")));
        }

        #endregion

        #region Install, help, about, exit

        [Fact]
        public void DeviceSoftwareIsInstalledBySetupProgram()
        {
            string setupFolder = Path.Combine(m_work, "setup");
            Directory.CreateDirectory(setupFolder);
            string setup = Path.Combine(setupFolder, "IrisBGMobileSetup.exe");
            // A shell script with the setup program's name; when it runs, it writes started.txt
            // next to itself.
            File.WriteAllText(setup, "#!/bin/sh\necho started > \"" + Path.Combine(setupFolder, "started.txt") + "\"\n");
            // Made executable so that Process can start it.
            Process.Start("chmod", "+x \"" + setup + "\"").WaitForExit();
            string oldDirectory = Environment.CurrentDirectory;
            try
            {
                // The current folder is switched to the setup folder, and the handler must find
                // the program there for started.txt to appear; it is restored afterwards.
                Environment.CurrentDirectory = setupFolder;
                On("btnInstallIrisBGMobile_Click");
            }
            finally
            {
                Environment.CurrentDirectory = oldDirectory;
            }
            Assert.True(File.Exists(Path.Combine(setupFolder, "started.txt")));
            Assert.Contains(m_dialogs.Shown, s => s.StartsWith("Install Iris Mobile Sync on device:"));
            // The install status box must still be empty after the setup program was started.
            Assert.Equal(string.Empty, Get<TextBox>("lblInstallStatus").Text);
        }

        [Fact]
        public void AboutBoxShowsServerAndLicence()
        {
            // The box's collected texts must include both this licence text and the server file
            // name.
            Get<Label>("lblLicenseCountInfo").Text = "Site license";
            On("mnuAbout_Click");
            Assert.Contains(m_dialogs.Shown, s => s.StartsWith("About:") && s.Contains(m_server.FileName) && s.Contains("Site license"));
        }

        [Fact]
        public void ExitIsConfirmed()
        {
            // Answering No keeps the window open. Each answer is queued before its call, because
            // the box is answered while the call runs.
            m_dialogs.Answers.Enqueue(DialogResult.No);
            On("mnuExit_Click");
            Assert.Contains(m_dialogs.Shown, s => s.StartsWith("Quit Iris Mobile Sync:"));
            Assert.False(m_form.IsDisposed);

            var closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
            m_dialogs.Answers.Enqueue(DialogResult.No);
            // In FormClosing, No sets Cancel and Yes leaves it false.
            Call("mainForm_FormClosing", m_form, closing);
            Assert.True(closing.Cancel);

            closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
            m_dialogs.Answers.Enqueue(DialogResult.Yes);
            Call("mainForm_FormClosing", m_form, closing);
            Assert.False(closing.Cancel);
        }

        #endregion

        /// <summary>
        /// Answers the dialogs the window opens: a message box with the next queued answer (Yes or
        /// OK when none is queued), a file dialog with the next queued file name; any other form is
        /// closed. Each one's caption and texts are kept in Shown ("caption: texts").
        /// </summary>
        private sealed class Dialogs : IDisposable
        {
            /// <summary>
            /// Entries have the form "caption: texts", in the order the forms were handled.
            /// </summary>
            public readonly List<string> Shown = new List<string>();
            /// <summary>
            /// Used one answer per message box; when the queue is empty, the box gets Yes.
            /// </summary>
            public readonly Queue<DialogResult> Answers = new Queue<DialogResult>();
            /// <summary>
            /// A file dialog with no queued name makes Dequeue throw, so tests must queue a name
            /// before each dialog opens.
            /// </summary>
            public readonly Queue<string> Files = new Queue<string>();
            /// <summary>
            /// Drives a form itself: null when the form is not its own, false while it is not
            /// done with it (for five minutes at most), true when it is.
            /// </summary>
            public Func<Form, bool?> Custom;
            private readonly Form m_main;
            private readonly System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer();
            /// <summary>
            /// A form stays in OpenForms until it has closed, and this set keeps a later tick from
            /// answering it a second time.
            /// </summary>
            private readonly HashSet<Form> m_handled = new HashSet<Form>();
            /// <summary>
            /// The limit for Custom's false replies; after it, the form is handled like any other.
            /// </summary>
            private readonly DateTime m_end = DateTime.Now.AddMinutes(5);

            public Dialogs(Form main)
            {
                m_main = main;
                // Mono's file dialog needs the desktop folder
                FileDialogs.MakeDesktop();
                m_timer.Interval = 50;
                m_timer.Tick += Tick;
                m_timer.Start();
            }

            /// <summary>
            /// Walks base types for private fields and returns null when none of them declares the
            /// name.
            /// </summary>
            private static object Member(object o, string name)
            {
                for (Type t = o.GetType(); t != null; t = t.BaseType)
                {
                    FieldInfo field = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                    if (field != null)
                        return field.GetValue(o);
                }
                return null;
            }

            /// <summary>
            /// Appends each descendant's text depth first, each after a space. For example, caption
            /// About with a label "Site license" and a button OK gives "About: Site license OK".
            /// </summary>
            private static void Texts(Control control, StringBuilder texts)
            {
                foreach (Control child in control.Controls)
                {
                    texts.Append(' ').Append(child.Text);
                    Texts(child, texts);
                }
            }

            private void Tick(object sender, EventArgs e)
            {
                // OpenForms is copied first because closing forms changes it during the loop.
                var open = new List<Form>();
                foreach (Form form in Application.OpenForms)
                    open.Add(form);
                foreach (Form form in open)
                {
                    // forms of tests on other threads are theirs; a form is taken once shown (Mono raises Shown after Load)
                    if (form == m_main || !form.Visible || form.InvokeRequired || m_handled.Contains(form) || !(bool)Member(form, "shown_raised"))
                        continue;
                    // Custom is asked about every form that passed the checks; without Custom the
                    // result is null.
                    bool? custom = Custom != null ? Custom(form) : null;
                    if (custom == false && DateTime.Now < m_end)
                        continue;
                    // A file dialog is left alone until Ready takes its thumbnail lock. That check
                    // comes before the form is marked, because Pick then releases the lock.
                    if (Member(form, "owner") is FileDialog && !FileDialogs.Ready(form))
                        continue;
                    m_handled.Add(form);
                    // Custom has finished with the form, so it is only marked as handled.
                    if (custom == true)
                        continue;
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        Shown.Add(form.Text + ": " + Member(form, "msgbox_text"));
                        DialogResult answer = Answers.Count > 0 ? Answers.Dequeue() : DialogResult.Yes;
                        var buttons = (MessageBoxButtons)Member(form, "msgbox_buttons");
                        if (buttons == MessageBoxButtons.OK || buttons == MessageBoxButtons.OKCancel)
                            answer = answer == DialogResult.No ? DialogResult.Cancel : DialogResult.OK;
                        form.DialogResult = answer;
                        form.Close();
                    }
                    else if (Member(form, "owner") is FileDialog dialog)
                    {
                        // Records the dialog's caption and its current file name before the queued
                        // name is typed in and Open is clicked.
                        Shown.Add(form.Text + ": " + dialog.FileName);
                        FileDialogs.Pick(form, Files.Dequeue());
                    }
                    else
                    {
                        // Any other form is recorded with its caption and all its controls' texts,
                        // then closed.
                        var texts = new StringBuilder(form.Text + ":");
                        Texts(form, texts);
                        Shown.Add(texts.ToString());
                        form.Close();
                    }
                }
            }

            public void Dispose()
            {
                // Once the timer is disposed, forms that are still open are no longer answered.
                m_timer.Dispose();
            }
        }
    }

    /// <summary>
    /// The window's tests set process-wide state (the server connection, IRIS_DEVICE_DIR, the
    /// current folder) and pump the window's messages, so they run alone.
    /// </summary>
    [CollectionDefinition("MobileSyncWindow", DisableParallelization = true)]
    public class MobileSyncWindowCollection
    {
    }
}
