/*
 * Handlers and helpers of the main window that the designer and the other parts wire: tab guard,
 * exit, about box, error logs, the device file copies of the Advanced menu (database, map cache,
 * text phrases) and their completion, the map tab's list, provider choice and map events, and the
 * install options. Device files are looked up in the mobile program folder beside IrisPda.exe;
 * a file that is not there yet is given that folder, so it can be copied to the device.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using Iris.SyncProvider;
using Iris.SyncProvider.SyncServices;
using Pellavo.Data.Rules;

using OpenNETCF.Desktop.Communication;

using GMap.NET.MapProviders;

namespace IrisMobileSync
{
    public partial class mainForm : Form
    {
        #region Tabs and exit

        /// <summary>
        /// A tab that is disabled (the maps tab without the licence module, or the tabs a running
        /// job locks) cannot be selected.
        /// </summary>
        private void tcMain_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPage != null && !e.TabPage.Enabled)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The maps tab shows the prepared maps of the current collection and its map providers.
        /// </summary>
        private void tcMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tcMain.SelectedTab == tpMaps)
            {
                updateMapInfoList();
                LoadMaps(false);
            }
        }

        /// <summary>
        /// Closes the synchronize options.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            grbOptions.Visible = false;
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            btnClose_Click(sender, e);
        }

        /// <summary>
        /// Closing the window asks as File > Exit does; Application.Exit (after that question or
        /// when the logon fails) closes without asking again.
        /// </summary>
        private void mainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.UserClosing)
            {
                return;
            }
            if (MessageBox.Show(this, Properties.Resources.ExitApplication, Properties.Resources.ExitApplicationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The server is the data source of the server connection; the licence is the handheld
        /// count shown on the synchronize tab.
        /// </summary>
        private void mnuAbout_Click(object sender, EventArgs e)
        {
            using (AboutForm about = new AboutForm())
            {
                about.Role = 1;
                if (DbConfig.DbSettings != null)
                {
                    DbConnectionStringBuilder connection = new DbConnectionStringBuilder();
                    connection.ConnectionString = DbConfig.DbSettings.Connection.ConnectionString;
                    object server;
                    if (connection.TryGetValue("Data Source", out server))
                    {
                        about.ServerName = Convert.ToString(server);
                    }
                }
                about.LicenseInfo = lblLicenseCountInfo.Text;
                about.ShowDialog(this);
            }
        }

        #endregion

        #region Error logs

        private void mnuShowErrorLog_Click(object sender, EventArgs e)
        {
            ShowErrorLog(Program.GetErrorLogFile());
        }

        /// <summary>
        /// Copies the handheld's Errorlog.txt to the temporary folder and shows it.
        /// </summary>
        private void mnuCopyErrorLogFromDevice_Click(object sender, EventArgs e)
        {
            try
            {
                string devFile = string.Empty;
                if (CanCopyDeviceFile(FileCopyOperation.ErrorLogFromDevice, ref devFile) != FileCopyResult.Ok)
                {
                    return;
                }
                string localFile = Path.Combine(Path.GetTempPath(), Path.GetFileName(devFile.Replace('\\', Path.DirectorySeparatorChar)));
                CeFileManager.CopyFileFromPdaToDesktop(devFile, localFile);
                ShowErrorLog(localFile);
            }
            catch (Exception ex)
            {
                ShowException(ex, Properties.Resources.FileCopyFailed);
            }
        }

        /// <summary>
        /// Shows a log file read-only in a dialog. The file is read while the logger may hold it
        /// open for writing.
        /// </summary>
        private void ShowErrorLog(string fileName)
        {
            if (!File.Exists(fileName))
            {
                MessageBox.Show(this, Properties.Resources.ErrorLogDoesNotExist, Properties.Resources.ErrorLogShowCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string text;
            using (StreamReader reader = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                text = reader.ReadToEnd();
            }
            using (Form logForm = new Form())
            {
                TextBox edtLog = new TextBox();
                edtLog.Multiline = true;
                edtLog.ReadOnly = true;
                edtLog.ScrollBars = ScrollBars.Both;
                edtLog.WordWrap = false;
                edtLog.Dock = DockStyle.Fill;
                edtLog.Text = text;
                logForm.Controls.Add(edtLog);
                logForm.Text = Properties.Resources.ErrorLogShowCaption + " - " + fileName;
                logForm.Size = new Size(700, 500);
                logForm.StartPosition = FormStartPosition.CenterParent;
                logForm.ShowDialog(this);
            }
        }

        #endregion

        #region Device file copies

        /// <summary>
        /// The device file of an operation, relative to the mobile program folder.
        /// </summary>
        private static string DeviceFileName(FileCopyOperation operation)
        {
            switch (operation)
            {
                case FileCopyOperation.ErrorLogFromDevice:
                    return "Errorlog.txt";
                case FileCopyOperation.DatabaseFromDevice:
                case FileCopyOperation.DatabaseToDevice:
                    return DatabaseFileManager.DatabaseFileName;
                case FileCopyOperation.MapCacheFromDevice:
                case FileCopyOperation.MapCacheToDevice:
                    return @"GMap.NET\Data.sdf";
                default:
                    return "TextPhrases.txt";
            }
        }

        private FileCopyResult CanCopyDeviceFile(FileCopyOperation operation, ref string devFile)
        {
            return CanCopyDeviceFile(operation, ref devFile, true);
        }

        /// <summary>
        /// Looks for the device file of the operation. Ok: devFile is the file on the device.
        /// FileNotFound: devFile is where the file goes in the mobile program folder, and with
        /// showNotFound the user is told that it is not there (text phrases excepted, which start
        /// empty). DeviceNotAvailable: no device, or no mobile program on it; the user is told.
        /// </summary>
        private FileCopyResult CanCopyDeviceFile(FileCopyOperation operation, ref string devFile, bool showNotFound)
        {
            using (RAPI rapi = new RAPI())
            {
                if (!rapi.DevicePresent)
                {
                    MessageBox.Show(this, Properties.Resources.DeviceNotConnected, Properties.Resources.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return FileCopyResult.DeviceNotAvailable;
                }
            }

            string fileName = DeviceFileName(operation);
            if (CeFileManager.FindFileInMobile(fileName, ref devFile))
            {
                return FileCopyResult.Ok;
            }

            string programFile = string.Empty;
            if (!CeFileManager.FindFileInMobile("IrisPda.exe", ref programFile))
            {
                MessageBox.Show(this, Properties.Resources.CannotFindProgramFolderOnDevice, Properties.Resources.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return FileCopyResult.DeviceNotAvailable;
            }
            string programFolder = programFile.Substring(0, programFile.LastIndexOf('\\') + 1);
            devFile = programFolder + fileName;

            if (showNotFound)
            {
                string message = null;
                switch (operation)
                {
                    case FileCopyOperation.ErrorLogFromDevice:
                        message = Properties.Resources.CannotFindErrorlog;
                        break;
                    case FileCopyOperation.DatabaseFromDevice:
                    case FileCopyOperation.DatabaseToDevice:
                        message = string.Format(Properties.Resources.CannotFindMobileDatabase, programFolder);
                        break;
                    case FileCopyOperation.MapCacheFromDevice:
                    case FileCopyOperation.MapCacheToDevice:
                        message = string.Format(Properties.Resources.CannotFindMapCacheFile, devFile.Substring(0, devFile.LastIndexOf('\\') + 1));
                        break;
                }
                if (message != null)
                {
                    MessageBox.Show(this, message, Properties.Resources.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            return FileCopyResult.FileNotFound;
        }

        /// <summary>
        /// Copies the handheld's database to a file the user chooses.
        /// </summary>
        private void mnuCopyDatafileFromDevice_Click(object sender, EventArgs e)
        {
            string devFile = string.Empty;
            if (CanCopyDeviceFile(FileCopyOperation.DatabaseFromDevice, ref devFile) != FileCopyResult.Ok)
            {
                return;
            }
            using (SaveFileDialog dlgSave = new SaveFileDialog())
            {
                dlgSave.Filter = dlgFileOpen.Filter;
                dlgSave.FileName = DatabaseFileManager.DatabaseFileName;
                dlgSave.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if (dlgSave.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                StartFileCopyAsync(FileCopyOperation.DatabaseFromDevice, dlgSave.FileName, devFile);
            }
        }

        /// <summary>
        /// Replaces the handheld's database with a database file the user chooses.
        /// </summary>
        private void mnuUploadDatabaseFileToDevice_Click(object sender, EventArgs e)
        {
            string devFile = string.Empty;
            if (CanCopyDeviceFile(FileCopyOperation.DatabaseToDevice, ref devFile, false) == FileCopyResult.DeviceNotAvailable)
            {
                return;
            }
            dlgFileOpen.FileName = DatabaseFileManager.DatabaseFileName;
            if (dlgFileOpen.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            if (MessageBox.Show(this, Properties.Resources.UploadDatabaseWarning, Properties.Resources.UploadDatabaseCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            StartFileCopyAsync(FileCopyOperation.DatabaseToDevice, dlgFileOpen.FileName, devFile);
        }

        /// <summary>
        /// Copies the handheld's map cache into the mobile map cache of the current collection.
        /// </summary>
        private void CopyMapCacheFromDevice()
        {
            string devFile = string.Empty;
            if (CanCopyDeviceFile(FileCopyOperation.MapCacheFromDevice, ref devFile) != FileCopyResult.Ok)
            {
                return;
            }
            Directory.CreateDirectory(GMapCacheSync.MobileMapCacheLocation(m_mapCollid));
            StartFileCopyAsync(FileCopyOperation.MapCacheFromDevice, GMapCacheSync.MobileCacheFileName(m_mapCollid), devFile);
        }

        /// <summary>
        /// Copies the mobile map cache of the current collection to the handheld.
        /// </summary>
        private void CopyMapCacheToDevice()
        {
            string localFile = GMapCacheSync.MobileCacheFileName(m_mapCollid);
            if (!File.Exists(localFile))
            {
                MessageBox.Show(this, string.Format(Properties.Resources.CannotFindMapCacheFile, GMapCacheSync.MobileMapCacheLocation(m_mapCollid)), Properties.Resources.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string devFile = string.Empty;
            if (CanCopyDeviceFile(FileCopyOperation.MapCacheToDevice, ref devFile, false) == FileCopyResult.DeviceNotAvailable)
            {
                return;
            }
            if (MessageBox.Show(this, Properties.Resources.UploadMapCacheWarning, Properties.Resources.UploadMapCacheCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            StartFileCopyAsync(FileCopyOperation.MapCacheToDevice, localFile, devFile);
        }

        private void CopyPreparedMapCacheToDevice()
        {
            CopyMapCacheToDevice();
        }

        /// <summary>
        /// Copies the handheld's TextPhrases.txt to the local text phrases file.
        /// </summary>
        private void mnuCopyPhrasesFromDevice_Click(object sender, EventArgs e)
        {
            string devFile = string.Empty;
            if (CanCopyDeviceFile(FileCopyOperation.TextPhrasesFromDevice, ref devFile) != FileCopyResult.Ok)
            {
                return;
            }
            StartFileCopyAsync(FileCopyOperation.TextPhrasesFromDevice, DatabaseFileManager.TextPhrasesLocalFileName, devFile);
        }

        /// <summary>
        /// Copies the local text phrases file to the handheld's TextPhrases.txt.
        /// </summary>
        private void mnuUploadPhrasesToDevice_Click(object sender, EventArgs e)
        {
            string localFile = DatabaseFileManager.TextPhrasesLocalFileName;
            if (!File.Exists(localFile))
            {
                MessageBox.Show(this, Properties.Resources.FileCopyFailed, Properties.Resources.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string devFile = string.Empty;
            if (CanCopyDeviceFile(FileCopyOperation.TextPhrasesToDevice, ref devFile, false) == FileCopyResult.DeviceNotAvailable)
            {
                return;
            }
            StartFileCopyAsync(FileCopyOperation.TextPhrasesToDevice, localFile, devFile);
        }

        private void bwFileCopy_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressInfo.Stop();
            lblState.Text = m_LastFilecopyFailed ? Properties.Resources.FileCopyFailed : Properties.Resources.FileCopySuccess;
            if (!m_LastFilecopyFailed && m_FileCopyOperation == FileCopyOperation.MapCacheFromDevice)
            {
                updateMapInfoList();
            }
        }

        #endregion

        #region Synchronize (bwSync)

        /// <summary>
        /// End of a StartSync run: the status text tells the result, with the records uploaded
        /// and the time taken; a run that found no database on the device goes on with the
        /// install tab when the user chose to install one.
        /// </summary>
        private void bwSync_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressInfo.Stop();
            EnableInputControls(AppState.Finished);

            string status;
            if (m_LastSyncAborted)
            {
                status = m_ErrorMessage;
            }
            else
            {
                switch (m_LastSyncResult)
                {
                    case SyncResult.Ok:
                        if (m_SyncMode == SyncMode.Install)
                        {
                            status = Properties.Resources.InstallationFinished;
                        }
                        else
                        {
                            status = Properties.Resources.SynchronizationFinished + Environment.NewLine +
                                     (m_LastRecordsUploaded > 0 ? Properties.Resources.changesuploaded : Properties.Resources.Nochangesuploaded);
                        }
                        break;
                    case SyncResult.Warning:
                        status = Properties.Resources.SynchronizeFinishedWithWarnings + Environment.NewLine + m_ErrorMessage;
                        break;
                    case SyncResult.Cancelled:
                        status = m_ErrorMessage;
                        break;
                    default:
                        status = Properties.Resources.SyncronizeFailed + Environment.NewLine + m_ErrorMessage;
                        break;
                }
            }
            progressInfo.statusLabel.Text = status + Environment.NewLine + (DateTime.Now - m_StartSync).ToString(@"hh\:mm\:ss");

            if (m_InstallDbOnEnable)
            {
                m_InstallDbOnEnable = false;
                tcMain.SelectedTab = tpInstall;
                rbInstallDatabase.Checked = true;
            }
        }

        #endregion

        #region Maps

        /// <summary>
        /// Maps are prepared for a collection when the licence has the IrisProgress module.
        /// </summary>
        private bool SupportMaps()
        {
            if (_supportmaps == null)
            {
                _supportmaps = (SysConfig.Value.Modules & AvailableModules.IrisProgress) == AvailableModules.IrisProgress;
            }
            m_mapCollid = m_Collectionid;
            return _supportmaps.Value;
        }

        /// <summary>
        /// Fills the map provider list (once, or again with reload), limits the zoom trackbars to
        /// the map's zoom levels and shows the default (first) prepared map of the collection.
        /// </summary>
        private void LoadMaps(bool reload)
        {
            m_mapCollid = m_Collectionid;
            if (reload || cboMaptype.Items.Count == 0)
            {
                cboMaptype.DataSource = new GMapProvider[] {
                    GMapProviders.OpenStreetMap,
                    GMapProviders.GoogleMap,
                    GMapProviders.GoogleSatelliteMap,
                    GMapProviders.GoogleHybridMap,
                    GMapProviders.GoogleTerrainMap,
                    GMapProviders.BingMap,
                    GMapProviders.BingSatelliteMap,
                    GMapProviders.BingHybridMap,
                    GMapProviders.ArcGIS_World_Topo_Map,
                    GMapProviders.ArcGIS_World_Street_Map };
            }
            foreach (TrackBar tb in new TrackBar[] { tbMapArea, tbZoomFrom, tbZoomTo })
            {
                tb.Minimum = MainMap.MinZoom;
                tb.Maximum = MainMap.MaxZoom;
            }
            if (lvMaps.Items.Count > 0)
            {
                lvMaps.Items[0].Selected = true;
                LoadMapForSelectedMapSetting();
            }
        }

        /// <summary>
        /// Shows the selected prepared map: its provider and zoom levels.
        /// </summary>
        private void LoadMapForSelectedMapSetting()
        {
            if (lvMaps.SelectedItems.Count == 0)
            {
                return;
            }
            IrisPda.Data.MapSetting setting = IrisPda.Data.MapSettings.Instance(m_mapCollid).SettingByProviderName(lvMaps.SelectedItems[0].Text);
            if (setting == null)
            {
                return;
            }
            foreach (GMapProvider provider in cboMaptype.Items)
            {
                if (provider.DbId == setting.ProviderId)
                {
                    cboMaptype.SelectedItem = provider;
                }
            }
            tbZoomTo.Value = Math.Max(tbZoomTo.Minimum, Math.Min(tbZoomTo.Maximum, setting.MaxZoom));
            tbZoomFrom.Value = Math.Max(tbZoomFrom.Minimum, Math.Min(tbZoomFrom.Maximum, setting.MinZoom));
            tbMapArea.Value = Math.Max(tbMapArea.Minimum, Math.Min(tbMapArea.Maximum, setting.MapZoom));
        }

        /// <summary>
        /// Lists the prepared maps of the collection, the default one first.
        /// </summary>
        private void updateMapInfoList()
        {
            lvMaps.Items.Clear();
            foreach (IrisPda.Data.MapSetting setting in IrisPda.Data.MapSettings.Instance(m_mapCollid).Items)
            {
                ListViewItem item = new ListViewItem(setting.ProviderName);
                item.SubItems.Add(setting.ZoomInfo());
                item.SubItems.Add(setting.FileDateInfo());
                lvMaps.Items.Add(item);
            }
            switch (lvMaps.Items.Count)
            {
                case 0:
                    lblMapsPreparedInfo.Text = Properties.Resources.PreparedMapsNA;
                    break;
                case 1:
                    lblMapsPreparedInfo.Text = Properties.Resources.PreparedMapsOne;
                    break;
                default:
                    lblMapsPreparedInfo.Text = string.Format(Properties.Resources.PreparedMapsMore, lvMaps.Items.Count);
                    break;
            }
            EnableMapButtons();
        }

        /// <summary>
        /// Remove needs a selected map; Default needs one that is not the default already.
        /// </summary>
        private void EnableMapButtons()
        {
            bool selected = lvMaps.SelectedItems.Count > 0;
            btnMapRemove.Enabled = selected;
            btnMapToTop.Enabled = selected && lvMaps.SelectedIndices[0] > 0;
        }

        private void EnableMapProgressBar(bool enabled)
        {
            progressMap.Visible = enabled;
        }

        private void mapControl_OnTileLoadStart()
        {
            EnableMapProgressBar(true);
        }

        private void mapControl_OnTileLoadComplete(long elapsedMilliseconds)
        {
            EnableMapProgressBar(false);
        }

        private void mapControl_OnMapZoomChanged()
        {
            lblZoomDetails.Text = string.Format("{0}-{1}", tbZoomFrom.Value, tbZoomTo.Value);
        }

        private void mapControl_OnMapTypeChanged(GMapProvider type)
        {
            map_OnMapTypeChanged(type);
        }

        /// <summary>
        /// A double click zooms the map area in by one level.
        /// </summary>
        private void MainMap_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (rbMapArea.Checked && tbMapArea.Value < tbMapArea.Maximum)
            {
                tbMapArea.Value++;
            }
        }

        #endregion

        #region Install options

        /// <summary>
        /// The languages (sort orders) a new database can have, by LCID; the current one is chosen.
        /// </summary>
        private void LoadInstallOptions()
        {
            if (cboLocale.DataSource != null)
            {
                return;
            }
            List<CultureInfo> cultures = new List<CultureInfo>(CultureInfo.GetCultures(CultureTypes.SpecificCultures));
            cultures.Sort(delegate(CultureInfo a, CultureInfo b) { return string.Compare(a.DisplayName, b.DisplayName, StringComparison.CurrentCulture); });
            cboLocale.DisplayMember = "DisplayName";
            cboLocale.ValueMember = "LCID";
            cboLocale.DataSource = cultures;
            cboLocale.SelectedValue = CultureInfo.CurrentCulture.LCID;
        }

        #endregion

        #region Older map and tab code (MainForm.cs)

        /// <summary>
        /// Reapplies the state of the input controls (EnableInputControls).
        /// </summary>
        private void ManageState()
        {
            EnableInputControls();
        }

        /// <summary>
        /// Shows ex in the exception form. What the flag chooses can't be worked out from its one
        /// caller, so it is not used.
        /// </summary>
        private void ShowExceptionInfo(Exception ex, bool showForm)
        {
            ShowException(ex, ex.Message);
        }

        /// <summary>
        /// Scans the map of provider integerMapPath (its DbId) anew: with reset its tiles are
        /// deleted from the desktop tile cache, so the map fetches them again, and the map is
        /// reloaded. The other arguments name the map's collection, zoom and name; the desktop cache
        /// holds a provider's tiles for all of them, so they are not needed.
        /// </summary>
        private void MapLoadScan(int dbId, int zoom, string mapName, string integerMapPath, string area, bool reset)
        {
            if (reset)
            {
                MainMap.Manager.PrimaryCache.DeleteOlderThan(DateTime.Now, int.Parse(integerMapPath));
            }
            MainMap.ReloadMap();
        }

        #endregion
    }
}
