/*
 * Main window of the desktop sync tool. Loading it runs licence and logon checks, then sets up the
 * map control, the version and licence labels, and two sync helpers. One helper handles
 * synchronizing and the other handles installing a fresh database. Buttons start work through
 * those helpers. The older StartSync path runs the synchronizer on the bwSync background worker
 * instead, and its synchronizer and file-manager events report through bwSync.ReportProgress so
 * progress reaches the UI thread. Shared m_ fields carry the chosen mode, file path and results
 * between the UI thread and the worker, so they must be set before RunWorkerAsync is called.
 */
using System;
using System.ComponentModel;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using WinApp.Forms;
using License = WinApp.Forms.License;
using Evrinor.Windows.Forms;
using Evrinor.Data.Rules;
using OpenNETCF.Desktop.Communication;
using Iris.SyncProvider;
using Iris.SyncProvider.SyncServices;
using Iris.Synchronizer;
using System.Reflection;
using GMap.NET.WindowsForms;
using System.Security.Permissions;

namespace IrisMobileSync
{
    public partial class mainForm : Form
    {
        /// <summary>
        /// Filled from UserCredDataSetRules.UserInit after logon, before the sync helpers are built
        /// in mainForm_Load, and again when StartSync(SyncMode) runs.
        /// </summary>
        private string m_UserIdent = string.Empty;
        private string m_ErrorMessage = string.Empty;
        /// <summary>
        /// -1 means no collection has been chosen yet; CurrentCollectionChanged uses this to tell
        /// the first selection apart from a later switch.
        /// </summary>
        private int m_Collectionid = -1;
        /// <summary>
        /// Only an install overwrites this from the combo box; every other sync mode resets it to
        /// No.
        /// </summary>
        private ImageSyncMode m_ImageSyncMode = ImageSyncMode.No;
        private bool m_CheckInboxStatus = true;
        private string m_dbfilepath = string.Empty;
        private string m_LocalFileCopyName = string.Empty;
        private string m_DeviceFileCopyName = string.Empty;
        private Pellavo.Data.Rules.UserCredDataSetRules credRules = new Pellavo.Data.Rules.UserCredDataSetRules();
        private Pellavo.Data.Rules.CodeDataSetRules codeRules = new Pellavo.Data.Rules.CodeDataSetRules();
        /// <summary>
        /// Tri-state flag; null means not yet determined.
        /// </summary>
        private bool? _supportmaps = null;

        public mainForm()
        {
            InitializeComponent();
            // The map control is built in code rather than by the designer, so it must exist
            // before mainForm_Load attaches its tile and zoom events.
            CreateMapControl();
            this.tcMain.SelectedIndex = 0;
        }

        private void CreateMapControl()
        {
            MainMap = new GMap.NET.WindowsForms.GMapControl();
            MainMap.Bearing = 0F;
            MainMap.CanDragMap = true;
            MainMap.EmptyTileColor = System.Drawing.Color.Navy;
            MainMap.GrayScaleMode = false;
            MainMap.HelperLineOption = GMap.NET.WindowsForms.HelperLineOptions.DontShow;
            MainMap.LevelsKeepInMemmory = 5;
            MainMap.Location = new System.Drawing.Point(43, 202);
            MainMap.MarkersEnabled = false;
            // MaxZoom and MinZoom are set again in mainForm_Load (MinZoom becomes 2), so the
            // values here only hold until the form loads.
            MainMap.MaxZoom = 17;
            MainMap.MinZoom = 0;
            MainMap.MouseWheelZoomType = GMap.NET.MouseWheelZoomType.MousePositionAndCenter;
            MainMap.Name = "MainMap";
            MainMap.NegativeMode = false;
            MainMap.PolygonsEnabled = false;
            MainMap.RetryLoadTile = 0;
            MainMap.RoutesEnabled = false;
            MainMap.ScaleMode = GMap.NET.WindowsForms.ScaleModes.Fractional;
            MainMap.SelectedAreaFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(65)))), ((int)(((byte)(105)))), ((int)(((byte)(225)))));
            MainMap.ShowTileGridLines = false;
            MainMap.Size = new System.Drawing.Size(480, 608);
            MainMap.TabIndex = 13;
            MainMap.Zoom = 2D;
            this.pnlMap.Controls.Add(this.MainMap);
            this.MainMap.BringToFront();
            // Fill docking overrides the fixed Location and Size above, so the map takes the whole
            // panel.
            this.MainMap.Dock = DockStyle.Fill;
        }

        private void mainForm_Load(object sender, EventArgs e)
        {
            this.lblState.Text = string.Empty;
            // The form is shown but disabled, so it stays visible behind the logon dialog without
            // accepting input until logon succeeds.
            this.Enabled = false;
            this.Show();

            if (!Logon()) {
                Application.Exit();
                return;
            }
            this.Enabled = true;

            // A licence with no handheld allowance (zero or negative) is refused.
            if (Pellavo.Data.Rules.SysConfig.Value.PDALimit <= 0) {
                MessageBox.Show(Properties.Resources.Licensemissing, Properties.Resources.Licensemissingtitle);
                Application.Exit();
                return;
            }

            string dateStr = string.Empty;
            try {
                // The build date shown is the last-write time of the entry assembly's file. If
                // that lookup throws, dateStr stays empty and the label reads the version followed
                // by " - ".
                System.Reflection.Assembly ExecutingAssembly = System.Reflection.Assembly.GetEntryAssembly();
                string path = new System.Uri(ExecutingAssembly.CodeBase).LocalPath;
                dateStr = System.IO.File.GetLastWriteTime(path).ToShortDateString();
            } catch {
            } finally {
                lblVersioninfo.Text = Application.ProductVersion + " - " + dateStr;
                //Copyright info
                AssemblyCopyrightAttribute attr = (AssemblyCopyrightAttribute)AssemblyCopyrightAttribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyCopyrightAttribute));
                lblCopyright.Text = attr.Copyright;

                // A PDA limit of 6 or more is shown as a site licence; for example, 3 shows "3".
                if (Pellavo.Data.Rules.SysConfig.Value.PDALimit >= 6) {
                    lblLicenseCountInfo.Text = "Site license";
                } else {
                    lblLicenseCountInfo.Text = Pellavo.Data.Rules.SysConfig.Value.PDALimit.ToString();
                }

                pnlLicence.Visible = true;
                lblCopyright.Visible = true;
            }

            // Modules is a bit mask, so the maps tab is enabled only when the IrisProgress bit is
            // set, whatever other modules are licensed.
            if ((Pellavo.Data.Rules.SysConfig.Value.Modules & Pellavo.Data.Rules.AvailableModules.IrisProgress) == Pellavo.Data.Rules.AvailableModules.IrisProgress) {
                EnableMaps(true);
            } else {
                EnableMaps(false);
            }

            PrepareBackGroundWorkers();
			
            MainMap.OnTileLoadStart += new GMap.NET.TileLoadStart(mapControl_OnTileLoadStart);
            MainMap.OnTileLoadComplete += new GMap.NET.TileLoadComplete(mapControl_OnTileLoadComplete);
            MainMap.OnMapZoomChanged += new GMap.NET.MapZoomChanged(mapControl_OnMapZoomChanged);
            MainMap.OnMapTypeChanged += new GMap.NET.MapTypeChanged(mapControl_OnMapTypeChanged);
            this.MainMap.MouseDoubleClick += new MouseEventHandler(MainMap_MouseDoubleClick);

            // Gives the cache sync the same folder the map control reads tiles from, so copied
            // caches and displayed tiles match.
            GMapCacheSync.DesktopCacheLocation = MainMap.CacheLocation;

            // Tiles are fetched from the server and stored in the cache, both globally and for
            // this control; only the memory cache is kept among the optional caches.
            GMap.NET.Singleton<GMap.NET.GMaps>.Instance.Mode = GMap.NET.AccessMode.ServerAndCache;
            MainMap.Manager.Mode = GMap.NET.AccessMode.ServerAndCache;
            MainMap.Manager.UseMemoryCache = true;
            MainMap.Manager.UseRouteCache = false;
            MainMap.Manager.UseGeocoderCache = false;
            MainMap.Manager.UsePlacemarkCache = false;

            MainMap.MouseWheelZoomType = GMap.NET.MouseWheelZoomType.MousePositionWithoutCenter;
            MainMap.DragButton = MouseButtons.Left;
            MainMap.MapScaleInfoEnabled = false;
            MainMap.MaxZoom = 17;
            MainMap.MinZoom = 2;

            // If the designed height exceeds the primary screen, the height is clamped to the
            // screen and the window is re-centred.
            if (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height < this.Size.Height) {
                this.Size = new Size(this.Size.Width, System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height);
                this.CenterToScreen();
            }
            EnableInputControls();

            // By this point m_Collectionid already holds the collection chosen during Logon;
            // BeginSync sets CollectionID again before every run anyway.
            m_UserIdent = Pellavo.Data.Rules.UserCredDataSetRules.UserInit;
            HelperSync = new SyncHelper(this, m_UserIdent, m_Collectionid, pbSync,
                                        pbSyncMarqee, lblState, null, btnCancel);
            // Controls registered with the sync helper; the text phrase and map tabs are
            // registered with both helpers.
            HelperSync.UserControls.Add(btnSyncToHandheld);
            HelperSync.UserControls.Add(btnSynctoinbox);
            HelperSync.UserControls.Add(btnSynchronize);
            HelperSync.UserControls.Add(tpTextPhrases);
            HelperSync.UserControls.Add(tpMaps);
            HelperSync.UserControls.Add(tpInstall);
            HelperSync.JobInfo.ConfirmDbOverwrite = true;
            HelperSync.Finished += new EventHandler(HelperSync_Finished);

            // The install helper reports to its own progress bar, marquee, label and cancel
            // button, so an install and a sync never share progress controls.
            HelperInst = new SyncHelper(this, m_UserIdent, m_Collectionid, pbInstall,
                                        pbInstallMarquee, lblInstallStatus, null, btnCancelInstall);
            HelperInst.UserControls.Add(btnInstallDatabase);
            HelperInst.UserControls.Add(tpDatabase);
            HelperInst.UserControls.Add(tpTextPhrases);
            HelperInst.UserControls.Add(tpMaps);
            HelperInst.JobInfo.ConfirmDbOverwrite = true;
			
            GMap.NET.CacheProviders.SQLitePureImageCache.Ping();
        }

        /// <summary>
        /// Besides enabling the tab, this swaps its icon (1 when enabled, 2 when disabled) and
        /// greys its caption, so a locked tab is visibly marked.
        /// </summary>
        private void EnableMaps(bool enabled)
        {
            this.tpMaps.Enabled = enabled;
            if (enabled) {
                this.tpMaps.ImageIndex = 1;
                this.tpMaps.ForeColor = SystemColors.ControlText;
            } else {
                this.tpMaps.ImageIndex = 2;
                this.tpMaps.ForeColor = SystemColors.GrayText;
            }
        }

        /// <summary>
        /// Binds the collections the user may access to the combo box and selects the first one.
        /// The combo box is enabled only when there is more than one collection to choose from.
        /// Returns false when the user has none, in which case nothing is selected.
        /// </summary>
        private bool LoadCollectionList()
        {
            Pellavo.Data.Common.UserRole02View userRoles = credRules.GetAuthCollections();
            cboCollections.ComboBox.DisplayMember = "CollName";
            cboCollections.ComboBox.ValueMember = "CollID";
            this.cboCollections.ComboBox.DataSource = userRoles;

            if (userRoles.Count > 0) {
                cboCollections.ComboBox.SelectedIndex = 0;
                cboCollections.Enabled = userRoles.Count > 1;
            }
            return userRoles.Count > 0;
        }

        /// <summary>
        /// Reads the collection chosen in the combo box and applies it only if it differs from the
        /// current one. Convert.ToInt32 turns a null selection into 0.
        /// </summary>
        private void CurrentCollectionChanged()
        {
            int newCollectionId = Convert.ToInt32(cboCollections.ComboBox.SelectedValue);

            if (m_Collectionid == newCollectionId)
                return;

            bool isInitCollection = (m_Collectionid == -1);

            // A failure in SetCollID is swallowed, and m_Collectionid is still updated below.
            try {
                credRules.SetCollID(newCollectionId);
            }
            catch {
                //Suppress
            }

            m_Collectionid = newCollectionId;

            // The first selection after logon (m_Collectionid was -1) only records the id; only a
            // later switch calls DbConfig.ChangeCollection.
            if (!isInitCollection) {
                Pellavo.Data.Rules.DbConfig.ChangeCollection();
            }

        }

        private void PrepareBackGroundWorkers()
        {
            bwSync.DoWork += new DoWorkEventHandler(bwSync_DoWork);
            bwSync.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwSync_RunWorkerCompleted);
            bwSync.ProgressChanged += new ProgressChangedEventHandler(bwSync_ProgressChanged);
            // Required for bwSync because every synchronizer and file-manager event handler calls
            // bwSync.ReportProgress, which throws when progress reporting is off.
            bwSync.WorkerReportsProgress = true;

            bwFileCopy.DoWork += new DoWorkEventHandler(bwFileCopy_DoWork);
            bwFileCopy.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwFileCopy_RunWorkerCompleted);
            // The file-copy worker reports only through its completion handler.
            bwFileCopy.WorkerReportsProgress = false;
        }

        /// <summary>
        /// Reapplies the last stored state, for example after the text phrase editor opens or
        /// closes.
        /// </summary>
        private void EnableInputControls()
        {
            EnableInputControls(m_AppState);
        }

        private void EnableInputControls(AppState _state)
        {
            // Idle and Finished both count as idle, so a finished run unlocks the controls just as
            // the startup state does.
            bool stateIdle = (_state == AppState.Idle || _state == AppState.Finished);

            btnTP_Open.Enabled = stateIdle;
            // Save, Close and the editor also need an opened text phrase file, and Export needs
            // non-empty text. For example, when idle with nothing opened, only Open and Import are
            // enabled.
            btnTP_Save.Enabled = stateIdle && this.m_TextPhrasesOpened;
            btnTP_Export.Enabled = stateIdle && edtTextPhrases.Text.Length > 0;
            btnTP_Import.Enabled = stateIdle;
            btnTP_Close.Enabled = stateIdle && this.m_TextPhrasesOpened;

            edtTextPhrases.Enabled = stateIdle && this.m_TextPhrasesOpened;
            // The state is stored last, so the parameterless overload can reapply it later.
            m_AppState = _state;
        }

        /// <summary>
        /// Maps the active tab and radio buttons to an upload mode and database path. On the
        /// install tab the path is the data folder plus a fixed file name, for example C:\Data with
        /// the SQL CE option gives C:\Data\IrisPDA.sdf and WindowsFolder. On the sync tabs the path
        /// is the filename box, except that syncing with a device clears it.
        /// </summary>
        private UploadMode SelectedUploadMode(out string dbfilepath)
        {
            if (this.tcMain.SelectedTab == this.tpInstall) {
                if (rbInstallOnWindowsDevice.Checked) {
                    dbfilepath = string.Empty;
                    return UploadMode.WinCeDevice;
                } else if (rbInstallToSqlCeFolder.Checked) {
                    dbfilepath = edtDatafolder.Text + @"\IrisPDA.sdf";
                    return UploadMode.WindowsFolder;
                } else {
                    dbfilepath = edtDatafolder.Text + @"\IrisPDA.db3";
                    return UploadMode.AndroidFolder;
                }
            } else {
                dbfilepath = this.edtFilename.Text;
                if (rbSyncWithDevice.Checked) {
                    //Sync with PDA
                    dbfilepath = string.Empty;
                    return UploadMode.WinCeDevice;
                } else if (rbSyncWithWindowsFile.Checked) {
                    //Sync with Windows file (SqlCE)
                    return UploadMode.WindowsFolder;
                } else {
                    //Sync with Android file (SqlLite)
                    return UploadMode.AndroidFolder;
                }
            }
        }

        private void StartSync(SyncMode _syncmode)
        {
            m_Uploadmode = SelectedUploadMode(out m_dbfilepath);
            // The device must already be connected when the run starts; otherwise the user is told
            // and nothing is started.
            if (m_Uploadmode == UploadMode.WinCeDevice) {
                //Syncing with device is only really possible if it is 
                //connected when we start, and remains that at least
                //until copy, due to RAPI limitation.
                RAPI r = new RAPI();
                if (r.DevicePresent == false) {
                    MessageBox.Show(this, Properties.Resources.DeviceNotConnected, Properties.Resources.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            m_LastRecordsUploaded = 0;
            m_UserIdent = Pellavo.Data.Rules.UserCredDataSetRules.UserInit;
            m_ErrorMessage = string.Empty;
            m_SyncMode = _syncmode;

            // The install progress controls are the default here, and they are replaced by the
            // sync controls below for every mode other than Install.
            progressInfo = new SyncProgressInfo(pbInstall, pbInstallMarquee, lblInstallStatus, btnCancelInstall);
            if (m_SyncMode == SyncMode.Install) {
                //Set up for sync
                bool exists = false;
                // For a device install, an existing database is looked up on the handheld; for a
                // file install, only the target file's existence is checked.
                if (m_Uploadmode == UploadMode.WinCeDevice) { //Sync with PDA over active sync
                    string file = string.Empty;
                    exists = DatabaseFileManager.FindDatabaseInMobile(ref file);
                } else {
                    //Sync to a database file
                    exists = File.Exists(m_dbfilepath);
                }

                // Overwriting an existing database needs explicit confirmation; the dialog
                // defaults to No, so pressing Enter cancels the install.
                if (exists == true
                    && MessageBox.Show(this, Properties.Resources.InstallDatabaseWarning, 
                     Properties.Resources.InstallDatabaseCaption, MessageBoxButtons.YesNo,
                     MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No) {
                    return;
                }
                this.m_DbLocaleID = Convert.ToInt32(cboLocale.SelectedValue);
                // Enum.Parse needs the combo box text to match an ImageSyncMode member name
                // exactly, or it throws.
                m_ImageSyncMode = (ImageSyncMode)Enum.Parse(typeof(ImageSyncMode), cboSyncImages.Text);
            } else {
                progressInfo = new SyncProgressInfo(pbSync, pbSyncMarqee, lblState, btnCancel);
                m_DbLocaleID = 0;
                m_ImageSyncMode = ImageSyncMode.No;
			}
            m_StartSync = DateTime.Now;

            // Controls are locked and the progress display is started before the worker runs, so
            // nothing can start a second run on the shared fields.
            EnableInputControls(AppState.Running);
            progressInfo.Start(true, true);
            bwSync.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread using the m_ fields set by StartSync(SyncMode).
        /// </summary>
        private void bwSync_DoWork(object sender, DoWorkEventArgs e)
        {
            try {
                m_LastSyncAborted = false;
                StartSync(m_UserIdent, m_Collectionid, m_SyncMode, m_CheckInboxStatus, this.m_DbLocaleID, m_ImageSyncMode, m_Uploadmode, m_dbfilepath);
            }
            catch (IrisDatabaseNotFoundException) {
                if ((MessageBox.Show(this, Properties.Resources.InstallDatabaseOnDevice, Properties.Resources.DatabaseNotInstalled, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)) == DialogResult.OK) {
                    // Only records the user's choice to install a database.
                    m_InstallDbOnEnable = true;
                }
                m_AutoStart = false;
                m_LastSyncAborted = true;
                m_ErrorMessage = Properties.Resources.DatabaseNotInstalled;
            }
            catch (IrisInboxNotCommitedException) {
                MessageBox.Show(Properties.Resources.InboxNotCommitedWarning, Properties.Resources.InboxNotCommited, MessageBoxButtons.OK, MessageBoxIcon.Information);
                m_AutoStart = false;
                m_LastSyncAborted = true;
                m_ErrorMessage = Properties.Resources.InboxNotCommited;
            }
            catch (IrisSyncBaseException ex) {
                MessageBox.Show(ex.Message, Properties.Resources.SyncronizeFailed, MessageBoxButtons.OK, MessageBoxIcon.Information);
                m_AutoStart = false;
                m_LastSyncAborted = true;
                m_ErrorMessage = ex.Message;
            }
            catch (Exception ex) {
                Evrinor.Common.Logger.LogError(ex);
                ShowException(ex, Properties.Resources.ExceptionInfo);
                Application.Exit();
            }
        }

        /// <summary>
        /// Stores the operation and both file names in fields before RunWorkerAsync, because
        /// bwFileCopy_DoWork reads them from there. Progress is shown on the sync controls with no
        /// bar steps.
        /// </summary>
        private void StartFileCopyAsync(FileCopyOperation operation, string localfilename, string devicefilename)
        {
            m_LocalFileCopyName = localfilename;
            m_DeviceFileCopyName = devicefilename;
            m_FileCopyOperation = operation;
            m_LastFilecopyFailed = false;

            progressInfo = new SyncProgressInfo(pbSync, pbSyncMarqee, lblState, btnCancel);
            progressInfo.Start(false, false);
            lblState.Text = Properties.Resources.FileCopyWait;
            bwFileCopy.RunWorkerAsync();
        }

        private void bwFileCopy_DoWork(object sender, DoWorkEventArgs e)
        {
            try {
                using (DatabaseFileManager dfm = new DatabaseFileManager()) {
                    // The three from-device operations share one copy direction and the three
                    // to-device operations share the other; only the direction differs, never the
                    // code path.
                    switch (m_FileCopyOperation) {
                        case FileCopyOperation.DatabaseFromDevice:
                        case FileCopyOperation.MapCacheFromDevice:
                        case FileCopyOperation.TextPhrasesFromDevice:
                            dfm.LocalFilePath = m_LocalFileCopyName;
                            dfm.CopyFromPdaToWin32ToLocalFilePath(m_DeviceFileCopyName);
                            break;
                        case FileCopyOperation.DatabaseToDevice:
                        case FileCopyOperation.MapCacheToDevice:
                        case FileCopyOperation.TextPhrasesToDevice:
                            dfm.LocalFilePath = m_LocalFileCopyName;
                            dfm.CopyFromWin32ToPda(m_DeviceFileCopyName);
                            break;
                        default:
                            // no file operation ..
                            break;
                    }
                }
            }
            catch (Exception ex) {
                m_LastFilecopyFailed = true;
                Evrinor.Common.Logger.LogError(ex);
                ShowException(ex, Properties.Resources.ExceptionInfo);
            }
        }

        /// <summary>
        /// Shows a modal exception dialog with the full exception text available as a detail that
        /// starts hidden.
        /// </summary>
        public static void ShowException(Exception ex, string exceptionInfo)
        {
            using (ExceptionForm excForm = new ExceptionForm()) {
                excForm.Message = Properties.Resources.ExceptionMessage;
                excForm.Info = exceptionInfo;
                excForm.Detail = ex.ToString();
                excForm.ShowDetail = false;
                excForm.StartPosition = FormStartPosition.CenterScreen;
                excForm.ShowDialog();
            }
        }

        /// <summary>
        /// Ignores the reported percentage and advances the bar one step per report. Once the bar
        /// reaches its Maximum it is set back to 10, so on long runs it keeps cycling instead of
        /// stopping full. A non-null user state replaces the status text.
        /// </summary>
        private void bwSync_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressInfo.progressBar.PerformStep();
            if (progressInfo.progressBar.Value >= progressInfo.progressBar.Maximum) {
                progressInfo.progressBar.Value = 10;
            }

            if (e.UserState != null) {
                progressInfo.statusLabel.Text = e.UserState.ToString();
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Cancels only the sync helper; the install helper has its own cancel button.
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            //Cancel
            HelperSync.Cancel();
        }

        /// <summary>
        /// Order matters here. The database connection is opened first, then the licence is
        /// verified and its content parsed into SysConfig, which mainForm_Load reads later. Next,
        /// pending database upgrades are checked, and any failure in that check is reported as an
        /// invalid software version. After that the user is logged on, and finally the collections
        /// are loaded. Returns false when the licence, the database check or the logon dialog
        /// stops the program.
        /// </summary>
        private bool Logon()
        {
            Pellavo.Data.Rules.DbConfig.InitDbConn();
            XmlLicense xmlLicense = new XmlLicense();

            if (!License.Verify(xmlLicense, this, false)) {
                Application.Exit();
                return false;
            }

            Pellavo.Data.Rules.SysConfig.ParseLicenseContent(License.Content(xmlLicense));

            try {
                if (Pellavo.Data.Rules.DbConfig.DbUpgradePending()) {
                    MessageBox.Show(Properties.Resources.PendingDBUpdates, Properties.Resources.PendingDBUpdatesTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Application.Exit();
                    return false;
                }
            }
            catch {
                MessageBox.Show(Properties.Resources.InvalidSoftwareVersion, Properties.Resources.PendingDBUpdatesTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Application.Exit();
                return false;
            }

            // A single sign-on attempt with the Windows user name and an empty password comes
            // first; the logon dialog appears only if that fails.
            if (credRules.Logon(Environment.UserName, string.Empty, AppConfig.GlobalOptions.SingleSignOn) == true) {
                credRules.LogonOk(Pellavo.Data.Rules.UserCredDataSetRules.UserInit);
            } else {
                using (LogonForm logonForm = new LogonForm()) {
                    logonForm.LogonAction += new LogonForm.LogonEventHandler(frm_LogonAction);
                    logonForm.ChangePasswordAction += new LogonForm.ChangePasswordEventHandler(frm_ChangePasswordAction);
                    try {
                        logonForm.LastUser = AppConfig.GlobalOptions.LastUser;
                    }
                    catch { }
                    // Password change is offered only when no LDAP configuration is set.
                    logonForm.AllowPasswordChange = (Pellavo.Data.Rules.DbConfig.LDAPConfig.Length == 0);
                    if (logonForm.ShowDialog(this) != DialogResult.Yes) {
                        credRules.LogonError(Pellavo.Data.Rules.UserCredDataSetRules.UserInitFail);
                        return false;
                    }
                    // Removing a new delegate for the same method and target detaches the earlier
                    // handler, because delegates compare by method and target.
                    logonForm.LogonAction -= new LogonForm.LogonEventHandler(frm_LogonAction);
                    logonForm.ChangePasswordAction -= new LogonForm.ChangePasswordEventHandler(frm_ChangePasswordAction);
                    credRules.LogonOk(Pellavo.Data.Rules.UserCredDataSetRules.UserInit);
                }
            }

            // The collection list is loaded and applied only after a successful logon.
            LoadCollectionList();
            CurrentCollectionChanged();
            InboxSync.MaxImageResValue = AppConfig.GlobalOptions.MaxImageResValue;

            Pellavo.Data.Common.CodeDataSet ds = (Pellavo.Data.Common.CodeDataSet)codeRules.InternalDataSet;

            return true;
        }

        /// <summary>
        /// Called by the logon dialog; its result decides whether the dialog accepts the
        /// credentials.
        /// </summary>
        private void frm_LogonAction(object sender, LogonEventArgs e)
        {
            e.Success = credRules.Logon(e.UserId, e.Password);
        }

        private void frm_ChangePasswordAction(object sender, LogonEventArgs e)
        {
            e.Success = credRules.ChangePassword(e.UserId, e.Password);
        }

        /// <summary>
        /// Creates a synchronizer for one run. It attaches progress handlers, then either installs
        /// a database or synchronizes depending on syncmode, and stores the outcome in
        /// m_LastSyncResult. Exceptions from the synchronizer propagate to bwSync_DoWork.
        /// </summary>
        public void StartSync(string userName, int collectionId, SyncMode syncmode, bool checkinboxstatus, int lcid, ImageSyncMode imagesyncmode, UploadMode uploadmode, string dbfilepath)
        {
            IrisSynchronizer sync = new IrisSynchronizer();
            // None remains the result if InstallDatabase or Synchronize throws.
            m_LastSyncResult = SyncResult.None;
            try {
                sync.BeforeSynchronizing += new Iris.SyncProvider.Events.BeforeSyncDelegate(sync_BeforeSynchronizing);
                sync.Progress += new Iris.SyncProvider.Events.ProgressDelegate<IrisSynchronizer>(sync_Progress);
                sync.AfterSynchronizing += new Iris.SyncProvider.Events.AfterSyncDelegate(sync_AfterSynchronizing);
                sync.ProcessFinished += new Iris.SyncProvider.Events.ProcessFinishedDelegate(sync_ProcessFinished);
                sync.FileManager.BeforeCopy += new BeforeCopyDelegate(FileManager_BeforeCopy);
                sync.FileManager.FileCopyProgress += new Iris.SyncProvider.Events.ProgressDelegate<DatabaseFileManager>(FileManager_FileCopyProgress);
                sync.FileManager.AfterCopy += new AfterCopyDelegate(FileManager_AfterCopy);
                if (syncmode == SyncMode.Install) {
                    m_LastSyncResult = sync.InstallDatabase(userName, collectionId, lcid, imagesyncmode, uploadmode, dbfilepath);
                } else {
					m_LastSyncResult = sync.Synchronize(userName, collectionId, syncmode, checkinboxstatus, uploadmode, dbfilepath);
                }

                // The uploaded record count is kept for Ok, Error and
                // Failed. Every other result only takes the error details, and the
                // count stays at the zero set in StartSync(SyncMode).
                switch (m_LastSyncResult) {
                    case SyncResult.Ok:
                        m_LastRecordsUploaded = sync.RecordsUploaded;
                        break;
                    case SyncResult.Error:
                        m_LastRecordsUploaded = sync.RecordsUploaded;
                        m_ErrorMessage = sync.ErrorDetails;
                        break;
                    case SyncResult.Failed:
                        m_LastRecordsUploaded = sync.RecordsUploaded;
                        m_ErrorMessage = sync.ErrorDetails;
                        break;
                    default:
                        m_ErrorMessage = sync.ErrorDetails;
                        break;
                }
            }
            finally {
                sync.BeforeSynchronizing -= new Iris.SyncProvider.Events.BeforeSyncDelegate(sync_BeforeSynchronizing);
                sync.Progress -= new Iris.SyncProvider.Events.ProgressDelegate<IrisSynchronizer>(sync_Progress);
                sync.AfterSynchronizing -= new Iris.SyncProvider.Events.AfterSyncDelegate(sync_AfterSynchronizing);
                sync.ProcessFinished -= new Iris.SyncProvider.Events.ProcessFinishedDelegate(sync_ProcessFinished);
                sync.FileManager.BeforeCopy -= new BeforeCopyDelegate(FileManager_BeforeCopy);
                sync.FileManager.FileCopyProgress -= new Iris.SyncProvider.Events.ProgressDelegate<DatabaseFileManager>(FileManager_FileCopyProgress);
                sync.FileManager.AfterCopy -= new AfterCopyDelegate(FileManager_AfterCopy);
            }
        }

        private void sync_BeforeSynchronizing(IrisSynchronizer sender, Iris.SyncProvider.Events.BeforeSyncEventArgs e)
        {
            bwSync.ReportProgress(0, Properties.Resources.ConnectingToDevice);
        }

        private void sync_Progress(IrisSynchronizer sender, Iris.SyncProvider.Events.ProgressEventArgs e)
        {
            // An empty progress message falls back to the generic synchronizing text.
            bwSync.ReportProgress(e.Processed, string.IsNullOrEmpty(e.Message) ? Properties.Resources.Synchronizing : e.Message);
        }

        private void sync_AfterSynchronizing(IrisSynchronizer sender, Iris.SyncProvider.Events.AfterSyncEventArgs e)
        {
            // The final status line comes from the sync statistics: either the completion text or
            // the failure details.
            if (SynStatisticsHelper.Result(e.Statistics) == SyncResult.Ok) {
                bwSync.ReportProgress(100, Properties.Resources.SynchronizingCompleted);
            } else {
                bwSync.ReportProgress(100, SynStatisticsHelper.FailureDetails(e.Statistics));
            }
        }

        private void sync_ProcessFinished(object sender, Iris.SyncProvider.Events.ProcessFinishedEventArgs e)
        {
            // In automatic mode, the end of the process closes the application; the sync exception
            // handlers clear this flag so a failed automatic run stays open.
            if (m_AutoStart) {
                Application.Exit();
            }
        }

        private void FileManager_AfterCopy(DatabaseFileManager sender, Iris.SyncProvider.Events.AfterCopyEventArgs e)
        {
            bwSync.ReportProgress(100, Properties.Resources.FinishedLoadingDatabasefile);
        }

        /// <summary>
        /// The copy direction is appended to the status text, so the label shows which way the
        /// database file is moving.
        /// </summary>
        private void FileManager_BeforeCopy(DatabaseFileManager sender, Iris.SyncProvider.Events.BeforeCopyEventArgs e)
        {
            bwSync.ReportProgress(0, Properties.Resources.PrepareLoadingDatabasefile + e.Direction);
        }

        private void FileManager_FileCopyProgress(DatabaseFileManager sender, Iris.SyncProvider.Events.ProgressEventArgs e)
        {
            bwSync.ReportProgress(e.Processed, Properties.Resources.LoadingDatabasefile);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Exit needs confirmation, with Yes as the default button.
            if (MessageBox.Show(this, Properties.Resources.ExitApplication, Properties.Resources.ExitApplicationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes) {
                Application.Exit();
            }
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            BeginSync(SyncMode.Standard);
        }

        private void btnSynctoinbox_Click(object sender, EventArgs e)
        {
            BeginSync(SyncMode.UploadOnly);
        }

        private void btnSyncToHandheld_Click(object sender, EventArgs e)
        {
            BeginSync(SyncMode.Install);
        }

        /// <summary>
        /// Picks the upload mode from the sync-tab radio buttons and passes the filename box as the
        /// database path for both file modes. With neither file option checked, the helper starts
        /// without an upload mode.
        /// </summary>
        private void BeginSync(SyncMode mode)
        {          
            HelperSync.CollectionID = m_Collectionid;
            if (this.rbSyncWithWindowsFile.Checked) {
                HelperSync.JobInfo.DBfilepath = this.edtFilename.Text;
                HelperSync.Start(mode, UploadMode.WindowsFolder);
            } else if (this.rbSyncWithAndroidFile.Checked) {
                HelperSync.JobInfo.DBfilepath = this.edtFilename.Text;
                HelperSync.Start(mode, UploadMode.AndroidFolder);
            } else {
                HelperSync.Start(mode);
            }
        }

        /// <summary>
        /// A sync that found no database, where the user chose to install one, goes on with the
        /// install of the database on the install tab, to the target the sync looked at.
        /// </summary>
        private void HelperSync_Finished(object sender, EventArgs e)
        {
            if (HelperSync.Result.InstallDbWhenFinished) {
                tcMain.SelectedTab = tpInstall;
                rbInstallDatabase.Checked = true;
                rbInstallOnWindowsDevice.Checked = rbSyncWithDevice.Checked;
                rbInstallToSqlCeFolder.Checked = rbSyncWithWindowsFile.Checked;
                if (rbSyncWithWindowsFile.Checked) {
                    edtDatafolder.Text = Path.GetDirectoryName(edtFilename.Text);
                }
                BeginInstallDb();
            }
        }

		/// <summary>
		/// Like SelectedUploadMode, this passes the data folder plus the database file name as
		/// DBfilepath. The locale comes from cboLocale, and the SQL CE and SQLite options map to
		/// the two file upload modes; otherwise the install goes to the device.
		/// </summary>
		private void BeginInstallDb()
        {
            HelperInst.CollectionID = m_Collectionid;
            HelperInst.JobInfo.DbLocaleID = Convert.ToInt32(cboLocale.SelectedValue);
            if (rbInstallToSqlCeFolder.Checked) {
                HelperInst.JobInfo.DBfilepath = Path.Combine(edtDatafolder.Text, "IrisPDA.sdf");
                HelperInst.Start(SyncMode.Install, UploadMode.WindowsFolder);
            } else if (rbInstallToSqliteFolder.Checked) {
                HelperInst.JobInfo.DBfilepath = Path.Combine(edtDatafolder.Text, "IrisPDA.db3");
                HelperInst.Start(SyncMode.Install, UploadMode.AndroidFolder);
            } else {
                HelperInst.Start(SyncMode.Install);
            }
        }
    }
}
