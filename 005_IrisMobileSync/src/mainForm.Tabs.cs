/*
 * Event handlers and helpers for the main window of the desktop sync tool, covering maps,
 * installation, text phrases and sync menus. On the maps tab, three zoom trackbars drive MainMap,
 * and DoMapTransferToDevice compares the chosen zoom range with the stored MapSettings of
 * collection m_mapCollid. From that comparison it decides whether to resend the cached map file or
 * download a new one, then refreshes the list and saves the settings. The delete and move-to-top
 * actions change the same settings list in the same refresh-then-save order. For text phrases, the
 * device file is copied through a fixed local file and loaded into the editor, saving reverses
 * that path, and m_TextPhrasesOpened with EnableInputControls tracks whether the editor is in use.
 * Installation runs an external setup program and waits for it to exit.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

using Evrinor.Common;

using Pellavo.Data;
using Pellavo.Data.Rules;

using OpenNETCF.Desktop.Communication;

using GMap.NET.WindowsForms;

namespace IrisMobileSync
{
    public partial class mainForm : Form
    {
        /// <summary>
        /// One shared form instance, created when the class is first used and held by every
        /// mainForm.
        /// </summary>
        public static readonly Form HelpParent = new Form();

        #region Install support

        /// <summary>
        /// Chosen in DoMapTransferToDevice. New means no stored setting exists for the provider,
        /// and UseExisting means the stored minimum and maximum zoom equal the trackbars. Replace
        /// covers any other difference, and New and Replace both take the download path.
        /// </summary>
        enum MapTransferMode
        {
            New,
            Replace,
            UseExisting
        }
        /// <summary>
        /// The as cast yields null when nothing is selected or the item is not a provider, and the
        /// map then keeps its current provider.
        /// </summary>
        private void cboMaptype_SelectedIndexChanged(object sender, EventArgs e)
        {
            GMap.NET.MapProviders.GMapProvider gmapState = cboMaptype.SelectedValue as GMap.NET.MapProviders.GMapProvider;
            if (gmapState == null)
                return;

            MainMap.MapProvider = gmapState;

        }

        private void lblZoom_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Keeps the range valid with from &lt;= to by raising "to". For example, moving from to 12
        /// while to is 10 sets to 12. The resulting tbZoomTo_ValueChanged does nothing unless
        /// rbZoomTo is checked, so the zoom follows this trackbar.
        /// </summary>
        private void tbZoomFrom_ValueChanged(object sender, EventArgs e)
        {
            if (rbZoomFrom.Checked)
            {
                if (tbZoomTo.Value < tbZoomFrom.Value)
                {
                    tbZoomTo.Value = tbZoomFrom.Value;
                }
                MainMap.Zoom = tbZoomFrom.Value;
            }
        }
        /// <summary>
        /// Mirror of the from handler: lowering "to" below "from" pulls "from" down to the same
        /// value, for example to 6 with from 9 gives from 6.
        /// </summary>
        private void tbZoomTo_ValueChanged(object sender, EventArgs e)
        {
            if (rbZoomTo.Checked)
            {
                if (tbZoomFrom.Value > tbZoomTo.Value)
                {
                    tbZoomFrom.Value = tbZoomTo.Value;
                }
                MainMap.Zoom = tbZoomTo.Value;
            }
        }
        /// <summary>
        /// The map-area level moves the map only while its radio button is checked, so the other
        /// trackbars cannot override it.
        /// </summary>
        private void tbMapArea_ValueChanged(object sender, EventArgs e)
        {
            if (rbMapArea.Checked)
            {
                MainMap.Zoom = tbMapArea.Value;
            }
        }
        /// <summary>
        /// Validates the device, the view mode and the level count, then picks a MapTransferMode by
        /// comparing the trackbars with the stored setting for the current provider. After the user
        /// confirms, it either resends the existing cache or downloads and transfers tiles, then
        /// refreshes the list and saves the settings. Exceptions from the transfer are not caught
        /// here.
        /// </summary>
        private void DoMapTransferToDevice()
        {
            // With the do-not-transfer menu option checked, the device check below is skipped, so
            // maps can be prepared with no device connected.
            bool doNotTransferToDevice = mnuDonotTransferMapToDevice.Checked;

            RAPI rapi = new RAPI();
            if (!doNotTransferToDevice)
            {
                if (rapi.DevicePresent == false)
                {
                    MessageBox.Show(this, IrisMobileSync.Properties.Resources.DeviceNotConnected,
                                          IrisMobileSync.Properties.Resources.ApplicationTitle,
                                          MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // The area sent below comes from the current map view, so the map must be at the
            // map-area zoom. If it is not, the mode is switched and the method returns so the user
            // can check the area first.
            if (!rbMapArea.Checked)
            {
                MessageBox.Show(this, "Please verify the map area before preparing the maps",
                                      IrisMobileSync.Properties.Resources.ApplicationTitle,
                                      MessageBoxButtons.OK, MessageBoxIcon.Error);
                rbMapArea.Checked = true;
                return;
            }

            // Captured before any dialog so the area reflects what the user saw when starting.
            GMap.NET.RectLatLng viewArea = MainMap.ViewArea;

            MapTransferMode transferMode = MapTransferMode.UseExisting;

            // The count includes both ends, so 10 to 17 gives 8 levels and is accepted, while 10
            // to 18 gives 9 and is rejected.
            int levels = (tbZoomTo.Value - tbZoomFrom.Value + 1);
            if (levels > 8)
            {
                MessageBox.Show(string.Format(IrisMobileSync.Properties.Resources.MapMaxLevelExceeded, levels),
                                              IrisMobileSync.Properties.Resources.MapsTransferExistingTitle,
                                              MessageBoxButtons.OK);
                return;
            }


            // Looked up by the provider's DbId within collection m_mapCollid. A null result means
            // nothing has been stored yet for this provider.
            IrisPda.Data.MapSetting selectedSetting = IrisPda.Data.MapSettings
                  .Instance(m_mapCollid)
                  .SettingByProviderId(MainMap.MapProvider.DbId);

            if (selectedSetting == null)
            {
                transferMode = MapTransferMode.New;
                selectedSetting = new IrisPda.Data.MapSetting();
                selectedSetting.ProviderId = MainMap.MapProvider.DbId;
                selectedSetting.ProviderName = MainMap.MapProvider.Name;
                selectedSetting.MinZoom = tbZoomFrom.Value;
                selectedSetting.MaxZoom = tbZoomTo.Value;
                selectedSetting.MapZoom = tbMapArea.Value;
            }
            else
            {
                // Only the minimum and maximum are compared, so a change to the map-area zoom
                // alone still counts as UseExisting.
                if ((selectedSetting.MinZoom == tbZoomFrom.Value) && (selectedSetting.MaxZoom == tbZoomTo.Value))
                {
                    transferMode = MapTransferMode.UseExisting;
                }
                else
                {
                    transferMode = MapTransferMode.Replace;
                }

                // The new zoom values are written into the setting object before the user
                // confirms. They are persisted only by the Save calls on the Yes paths.
                selectedSetting.MinZoom = tbZoomFrom.Value;
                selectedSetting.MaxZoom = tbZoomTo.Value;
                selectedSetting.MapZoom = tbMapArea.Value;

            }
            selectedSetting.ProviderName = MainMap.MapProvider.Name;

            // Resends the already prepared map file without downloading any tiles.
            if (transferMode == MapTransferMode.UseExisting)
            {
                DialogResult dlgRes = MessageBox.Show(string.Format(IrisMobileSync.Properties.Resources.MapsTransferExisting, selectedSetting.ProviderName),
                                                             IrisMobileSync.Properties.Resources.MapsTransferExistingTitle,
                                                             MessageBoxButtons.YesNo);
                if (dlgRes == DialogResult.Yes)
                {
                    // The progress bar is switched off in finally even when the transfer throws.
                    // The list refresh and Save run only after the transfer succeeds.
                    GMapFileTransfer transfer = new GMapFileTransfer();
                    EnableMapProgressBar(true);
                    try
                    {
                        transfer.TransferMapFileToDevice(doNotTransferToDevice);
                    }
                    finally
                    {
                        EnableMapProgressBar(false);
                    }
                    updateMapInfoList();
                    IrisPda.Data.MapSettings.Instance(m_mapCollid).Save();
                }
            }
            else
            {
                // New and Replace share this path: the prompt shows the provider and zoom range,
                // and on Yes the tiles for the captured area are fetched.
                DialogResult dlg = MessageBox.Show(string.Format(IrisMobileSync.Properties.Resources.MapsTransferNew,
                                                                         selectedSetting.ProviderName,
                                                                         selectedSetting.MinZoom,
                                                                         selectedSetting.MaxZoom),
                                                                         IrisMobileSync.Properties.Resources.MapsTransferNewTitle,
                                                                         MessageBoxButtons.YesNo);
                if (dlg == DialogResult.Yes)
                {
                    GMapFileTransfer transfer = new GMapFileTransfer();
                    EnableMapProgressBar(true);
                    try
                    {
                        // Receives the view area captured earlier, the collection's settings
                        // together with the chosen setting, the provider, the map's cache location
                        // and the do-not-transfer flag.
                        transfer.DownloadAndTransferMapFile(viewArea,
                                                                    IrisPda.Data.MapSettings.Instance(m_mapCollid),
                                                                    selectedSetting,
                                                                    MainMap.MapProvider,
                                                                    5,
                                                                    MainMap.CacheLocation,
                                                                    doNotTransferToDevice);
                    }
                    finally
                    {
                        EnableMapProgressBar(false);
                    }
                    updateMapInfoList();
                    IrisPda.Data.MapSettings.Instance(m_mapCollid).Save();
                }
            }
        }

        /// <summary>
        /// Removes the prepared map named by the first selected list item, in a fixed order. It
        /// deletes its tiles from the mobile cache, drops the setting and refreshes the list. It
        /// then shrinks the cache database file and finally saves the settings.
        /// </summary>
        private void DoDeleteSelectedMap()
        {
            if (this.lvMaps.SelectedItems.Count == 0)
            {
                MessageBox.Show(IrisMobileSync.Properties.Resources.MapsNotSelected);
                return;
            }
            // The list item's text is used as the provider-name key, so list text and ProviderName
            // must match.
            IrisPda.Data.MapSetting selectedMap = IrisPda.Data.MapSettings
                      .Instance(m_mapCollid)
                      .SettingByProviderName(this.lvMaps.SelectedItems[0].Text);

            if (MessageBox.Show(string.Format(IrisMobileSync.Properties.Resources.MapsRemoveConfirm, selectedMap.ProviderName),
                                              IrisMobileSync.Properties.Resources.MapsRemoveConfirmTitle,
                                              MessageBoxButtons.OKCancel)
                                              == DialogResult.OK)
            {
                // local cache removal
                Iris.SyncProvider.SyncServices.GMapCacheSync.DeleteFromMobileCache(selectedMap.ProviderId, m_mapCollid);
                IrisPda.Data.MapSettings.Instance(m_mapCollid).Items.Remove(selectedMap);

                updateMapInfoList();

                // Shrinking runs after the tile deletion so the space freed by removing those rows
                // is given back to the file.
                Iris.SyncProvider.DatabaseFileManager.Shrink(
                    Iris.SyncProvider.DbPlatform.SqlCe,
                    Iris.SyncProvider.SyncServices.GMapCacheSync.MobileCacheFileName(m_mapCollid)
                );

                IrisPda.Data.MapSettings.Instance(m_mapCollid).Save();
            }
        }

        /// <summary>
        /// Moves the selected map setting to index 0 of the settings list by removing it and
        /// inserting it at the front. It then rebuilds the list, saves, and selects the first list
        /// item so the moved entry stays selected.
        /// </summary>
        private void DoMoveSelectedMapToTop()
        {
            if (lvMaps.SelectedItems.Count == 0)
            {
                MessageBox.Show(IrisMobileSync.Properties.Resources.MapsNotSelectedForMove);
                return;
            }
            IrisPda.Data.MapSetting selectedMap = IrisPda.Data.MapSettings
                  .Instance(m_mapCollid)
                  .SettingByProviderName(lvMaps.SelectedItems[0].Text);

            IrisPda.Data.MapSettings.Instance(m_mapCollid).Items.Remove(selectedMap);
            IrisPda.Data.MapSettings.Instance(m_mapCollid).Items.Insert(0, selectedMap);

            updateMapInfoList();

            IrisPda.Data.MapSettings.Instance(m_mapCollid).Save();
            lvMaps.Items[0].Selected = true;
        }

        private void btnMapToTop_Click(object sender, EventArgs e)
        {
            DoMoveSelectedMapToTop();
        }

        private void btnPrefetchMapLayers_Click(object sender, EventArgs e)
        {
            DoMapTransferToDevice();
        }

        private void btnClearMapCache_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(IrisMobileSync.Properties.Resources.MapsClearCache,
                                IrisMobileSync.Properties.Resources.MapsClearCacheTitle,
                                MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Deletes every tile in the desktop map's primary cache stored before the current
                // moment; the null type argument applies this to all map types.
                MainMap.Manager.PrimaryCache.DeleteOlderThan(DateTime.Now, null);
            }
        }

        /// <summary>
        /// The advanced view shows the map list and its buttons and hides the summary label, and
        /// the normal view does the opposite.
        /// </summary>
        private void lblMapAdvanced_CheckedChanged(object sender, EventArgs e)
        {
            btnMapRemove.Visible = lblMapAdvanced.Checked;
            btnMapToTop.Visible = lblMapAdvanced.Checked;
            btnMapResetCache.Visible = lblMapAdvanced.Checked;
            lvMaps.Visible = lblMapAdvanced.Checked;
            lblMaplist.Visible = lblMapAdvanced.Checked;

            lblMapsPreparedInfo.Visible = !lblMapAdvanced.Checked;
        }

        private void btnMapRemove_Click(object sender, EventArgs e)
        {
            DoDeleteSelectedMap();
        }

        private void btnUploadMap_Click(object sender, EventArgs e)
        {
            CopyPreparedMapCacheToDevice();
        }
        #endregion

        #region Maps support
        private void btnMapTransfer_Click(object sender, EventArgs e)
        {
            DoMapTransferToDevice();
        }

        /// <summary>
        /// Each selection change reloads the map for that setting and updates which map buttons are
        /// enabled.
        /// </summary>
        private void lvMaps_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadMapForSelectedMapSetting();
            EnableMapButtons();
        }
        #endregion

        #region Install on device
        private void mnuInstallIrisBGMobile_Click(object sender, EventArgs e)
        {
            DoInstallOnDevice();
        }

        /// <summary>
        /// Clears the status and switches to the install tab, then checks for a device over RAPI.
        /// After confirmation it runs the external setup program and blocks until it exits, with
        /// the wait cursor shown.
        /// </summary>
        private void DoInstallOnDevice()
        {
            lblInstallStatus.Text = string.Empty;
            tcMain.SelectedTab = tpInstall;

            RAPI rapi = new RAPI();
            if (rapi.DevicePresent == false)
            {
                MessageBox.Show(this, IrisMobileSync.Properties.Resources.DeviceNotConnected,
                                      IrisMobileSync.Properties.Resources.ApplicationTitle,
                                      MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {

                // The RAPI connection used for the presence check is released before the setup
                // program runs.
                rapi.Disconnect();

                if (MessageBox.Show(IrisMobileSync.Properties.Resources.InstallMobile,
                                    IrisMobileSync.Properties.Resources.InstallMobileTitle,
                                    MessageBoxButtons.OKCancel)
                                    == DialogResult.OK)
                {
                    MessageBox.Show(this, "We recommend that you install IrisBG mobile on the storage card, if this is available." +
                                          "\n\nPlease follow instructions on the device!" +
                                          "\n\nClick OK to continue.",
                                          "Install IrisBG on device", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    
                    Cursor.Current = Cursors.WaitCursor;

                    // Holds the exception text so the failure message below can include it.
                    string lastException = string.Empty;
                    bool res;
                    try
                    {
                        lblInstallStatus.Text = IrisMobileSync.Properties.Resources.WaitMessage;
                        lblInstallStatus.Visible = true;

                        // Success means only that the process started and exited without throwing;
                        // its exit code is not inspected.
                        res = true;
                        try
                        {
                            Process proc;
                            proc = Process.Start("IrisBGMobileSetup.exe");
                            proc.WaitForExit();
                        }
                        catch (Exception ex)
                        {
                            lastException = "Unhandled exception during Installation. Check IrisMobileInstaller.log for more details\n" + ex.Message;
                            lblInstallStatus.Text = ex.Message;
                            Logger.LogError(ex);
                            res = false;
                        }	
                    }
                    finally
                    {
                        // The cursor is restored in finally whether or not the setup threw.
                        Cursor.Current = Cursors.Default;
                    }
                    
                    // On failure the status label keeps a multi-line message with the exception
                    // text appended, and the method returns early.
                    if (res == false)
                    {
                        lblInstallStatus.Text = "Installation of IrisBG mobile on device failed or timed out!" +
                                                "\nPlease check to see if IrisBG Mobile is still running and/or restart the device." +
                                                "\nContact administrator if the problem persists" +
                                                 "\n" + lastException;
                        return;
                    }

                    lblInstallStatus.Text = string.Empty;
                }
            }
        }

        private void btnInstallIrisBGMobile_Click(object sender, EventArgs e)
        {
            DoInstallOnDevice();
        }
        #endregion


        private void gbDatabaseSettings_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Install options are loaded only when database installation is selected. Each install
        /// button is then enabled only with its own radio button checked.
        /// </summary>
        private void EnableInstallControls()
        {
            if (rbInstallDatabase.Checked)
            {
                LoadInstallOptions();
            }
            gbDatabaseSettings.Enabled = rbInstallDatabase.Checked;

            btnInstallDatabase.Enabled = rbInstallDatabase.Checked;
            btnInstallDeviceSoftware.Enabled = rbInstallDeviceSoftware.Checked;
        }

        private void rbInstallSoftware_CheckedChanged(object sender, EventArgs e)
        {
            EnableInstallControls();
        }

        private void rbInstallDatabase_CheckedChanged(object sender, EventArgs e)
        {
            EnableInstallControls();
        }

        private void btnInstallDatabase_Click(object sender, EventArgs e)
        {
            BeginInstallDb();
        }

        /// <summary>
        /// The collection change is handled first so that SupportMaps is asked about the new
        /// collection. If maps are unsupported while the maps tab is showing, the user is told and
        /// moved to the database tab.
        /// </summary>
        private void cboCollections_SelectedIndexChanged(object sender, EventArgs e)
        {
            CurrentCollectionChanged();

            if (SupportMaps())
            {
                EnableMaps(true);
                updateMapInfoList();
                LoadMaps(true);
            }
            else
            {
                EnableMaps(false);
                if (tcMain.SelectedTab == tpMaps)
                {
                    MessageBox.Show(IrisMobileSync.Properties.Resources.MapsNotConfigured);
                    tcMain.SelectedTab = tpDatabase;
                }
            }
        }

        private void rbZoomTo_CheckedChanged(object sender, EventArgs e)
        {
            ZoomTrackerChanged();
        }

        private void rbZoomFrom_CheckedChanged(object sender, EventArgs e)
        {
            ZoomTrackerChanged();
        }

        private void rbMapArea_CheckedChanged(object sender, EventArgs e)
        {
            ZoomTrackerChanged();
        }

        /// <summary>
        /// Zooms the map from the checked radio button, in the order map area, then from, then to,
        /// with "to" as the fallback. It enables only the matching trackbar, so only one trackbar's
        /// ValueChanged handler can change the zoom at a time.
        /// </summary>
        private void ZoomTrackerChanged()
        {
            if (rbMapArea.Checked)
            {
                MainMap.Zoom = tbMapArea.Value;
            }
            else
            {
                if (rbZoomFrom.Checked)
                {
                    MainMap.Zoom = tbZoomFrom.Value;
                }
                else
                {
                    MainMap.Zoom = tbZoomTo.Value;
                }
            }
            tbMapArea.Enabled = rbMapArea.Checked;
            tbZoomFrom.Enabled = rbZoomFrom.Checked;
            tbZoomTo.Enabled = rbZoomTo.Checked;
        }

        private void mnuMain_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void btnTP_Open_Click(object sender, EventArgs e)
        {
            TextPhrasesOpen();
        }

        private void btnTP_Export_Click(object sender, EventArgs e)
        {
            TextPhrasesExport();
        }

        private void edtTextPhrases_TextChanged(object sender, EventArgs e)
        {
            EnableInputControls();
        }

        private void btnTP_Save_Click(object sender, EventArgs e)
        {
            TextPhrasesSave();
        }

        private void pnlTextPhrases_Paint(object sender, PaintEventArgs e)
        {

        }

        private void btnTP_Import_Click(object sender, EventArgs e)
        {
            TextPhrasesImport();
        }

        /// <summary>
        /// Writes the editor text to a text file the user picks, starting in the Documents folder.
        /// An existing file is deleted before writing. Any error shows the exception and sets the
        /// failure status.
        /// </summary>
        private void TextPhrasesExport()
        {
            try
            {
                using (SaveFileDialog openFileDialog1 = new SaveFileDialog())
                {
                    openFileDialog1.Filter = "TXT file|*.txt";
                    openFileDialog1.OverwritePrompt = true;
                    openFileDialog1.RestoreDirectory = true;
                    openFileDialog1.CheckPathExists = true;

                    openFileDialog1.FileName = "TextPhrases.txt";
                    openFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                    if (openFileDialog1.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }

                    if (File.Exists(openFileDialog1.FileName))
                    {
                        File.Delete(openFileDialog1.FileName);
                    }

                    // The writer is disposed before the status is set, so the file is complete and
                    // closed when the export is reported.
                    using (StreamWriter sw = new StreamWriter(openFileDialog1.FileName))
                    {
                        sw.Write(edtTextPhrases.Text);
                    }

                    sslTextPhrasesStatus.Text = string.Format(IrisMobileSync.Properties.Resources.TextPhrasesExported, openFileDialog1.FileName);
                }
            }
            catch (Exception ex)
            {
                ShowException(ex, IrisMobileSync.Properties.Resources.FileCopyFailed);
                sslTextPhrasesStatus.Text = IrisMobileSync.Properties.Resources.FileCopyFailed;
            }
        }

        /// <summary>
        /// Replaces the editor text with a local text file and marks text phrases as opened, so
        /// editing works without reading from the device.
        /// </summary>
        private void TextPhrasesImport()
        {
            try
            {

                using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
                {
                    openFileDialog1.Filter = "TXT file|*.txt";
                    openFileDialog1.RestoreDirectory = true;
                    openFileDialog1.CheckPathExists = true;
                    openFileDialog1.CheckFileExists = true;

                    openFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                    if (openFileDialog1.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }

                    edtTextPhrases.Text = File.ReadAllText(openFileDialog1.FileName);
                }

                sslTextPhrasesStatus.Text = string.Empty;
                m_TextPhrasesOpened = true;

                EnableInputControls();
            }
            catch (Exception ex)
            {
                ShowException(ex, IrisMobileSync.Properties.Resources.FileCopyFailed);
                sslTextPhrasesStatus.Text = IrisMobileSync.Properties.Resources.FileCopyFailed;
            }
        }

        /// <summary>
        /// Copies the device's text phrases file into a fixed local file and loads it into the
        /// editor. CanCopyDeviceFile fills winFile with the device path and reports whether the
        /// copy can go ahead.
        /// </summary>
        private void TextPhrasesOpen()
        {

            try
            {
                string winFile = string.Empty;
                FileCopyResult dres = CanCopyDeviceFile(FileCopyOperation.TextPhrasesFromDevice, ref winFile);
                // With no device the method returns without changing the editor or the opened
                // flag.
                if (dres == FileCopyResult.DeviceNotAvailable)
                {
                    return;
                }

                // No file on the device yet: editing is enabled with the current editor text, so a
                // later save creates the file.
                if (dres == FileCopyResult.FileNotFound)
                {
                    m_TextPhrasesOpened = true;
                    EnableInputControls();
                    return;
                }

                using (Iris.SyncProvider.DatabaseFileManager copyFile = new Iris.SyncProvider.DatabaseFileManager())
                {
                    string winFilePath = Iris.SyncProvider.DatabaseFileManager.TextPhrasesLocalFileName;
                    copyFile.LocalFilePath = winFilePath;

                    // The old local copy is removed first so ReadAllText cannot load a stale file
                    // if the copy writes nothing.
                    if (File.Exists(winFilePath))
                    {
                        File.Delete(winFilePath);
                    }

                    copyFile.CopyFromPdaToWin32ToLocalFilePath(winFile);
                    edtTextPhrases.Text = File.ReadAllText(winFilePath);

                    m_TextPhrasesOpened = true;
                }

                sslTextPhrasesStatus.Text = string.Format(IrisMobileSync.Properties.Resources.TextPhrasesOpened, Iris.SyncProvider.CeFileManager.GetDeviceName());
            }
            catch (Exception ex)
            {
                ShowException(ex, IrisMobileSync.Properties.Resources.FileCopyFailed);
                sslTextPhrasesStatus.Text = IrisMobileSync.Properties.Resources.FileCopyFailed;
            }

            // Runs after both success and a caught failure, but not after the early returns inside
            // the try.
            EnableInputControls();
        }

        /// <summary>
        /// Writes the editor text to the fixed local file, then copies that file to the device path
        /// that CanCopyDeviceFile filled into winFile. Only DeviceNotAvailable stops the save, and
        /// a missing device file is not treated as an error.
        /// </summary>
        private void TextPhrasesSave()
        {
            try
            {
                string winFile = string.Empty;
                if (CanCopyDeviceFile(FileCopyOperation.TextPhrasesToDevice, ref winFile, false) == FileCopyResult.DeviceNotAvailable)
                {
                    return;
                }

                string winFilePath = Iris.SyncProvider.DatabaseFileManager.TextPhrasesLocalFileName;
                if (File.Exists(winFilePath))
                {
                    File.Delete(winFilePath);
                }

                using (StreamWriter sw = new StreamWriter(winFilePath))
                {
                    sw.Write(edtTextPhrases.Text);
                }

                using (Iris.SyncProvider.DatabaseFileManager copyFile = new Iris.SyncProvider.DatabaseFileManager())
                {
                    copyFile.LocalFilePath = winFilePath;
                    copyFile.CopyFromWin32ToPda(winFile);
                }
                sslTextPhrasesStatus.Text = string.Format(IrisMobileSync.Properties.Resources.TextPhrasesSaved, Iris.SyncProvider.CeFileManager.GetDeviceName());
            }
            catch (Exception ex)
            {
                ShowException(ex, IrisMobileSync.Properties.Resources.FileCopyFailed);
                sslTextPhrasesStatus.Text = IrisMobileSync.Properties.Resources.FileCopyFailed;
            }
        }

        /// <summary>
        /// Clears the editor, marks text phrases as closed and refreshes the controls; nothing is
        /// written to the device.
        /// </summary>
        private void btnTP_Close_Click(object sender, EventArgs e)
        {
            edtTextPhrases.Clear();
            m_TextPhrasesOpened = false;
            EnableInputControls();
            sslTextPhrasesStatus.Text = string.Empty;
        }

        private void mnuTestXml_Click(object sender, EventArgs e)
        {
            lblState.Text = Iris.SyncProvider.SyncServices.InboxSync.TestStore();
        }

        /// <summary>
        /// The database column comparison for the current user and collection appends its report to
        /// the builder, which is then shown in lblState.
        /// </summary>
        private void mnuCompareDataColumns_Click(object sender, EventArgs e)
        {
            StringBuilder strbuild = new StringBuilder();
            Iris.SyncProvider.IrisSynchronizer inst = new Iris.SyncProvider.IrisSynchronizer();

            inst.CompareDatabaseColumns(m_UserIdent, m_Collectionid, strbuild);
            lblState.Text = strbuild.ToString();
        }

        private void mnuCopyMapFile_Click(object sender, EventArgs e)
        {
            CopyMapCacheFromDevice();
        }

        private void mnuUploadMapDbToDevice_Click(object sender, EventArgs e)
        {
            CopyMapCacheToDevice();
        }

        /// <summary>
        /// The file name box and browse button are shown only when syncing with a Windows file.
        /// </summary>
        private void rbSyncWithFile_CheckedChanged(object sender, EventArgs e)
        {
            edtFilename.Visible = rbSyncWithWindowsFile.Checked;
            btnFilename.Visible = rbSyncWithWindowsFile.Checked;
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void rbInstallOnDevice_CheckedChanged(object sender, EventArgs e)
        {
            EnableInstallFolderControls();
        }

        /// <summary>
        /// The data folder controls are hidden when installing to the Windows device and shown
        /// otherwise; both radio handlers call this.
        /// </summary>
        private void EnableInstallFolderControls()
        {
            edtDatafolder.Visible = !rbInstallOnWindowsDevice.Checked;
            btnInstallFolder.Visible = !rbInstallOnWindowsDevice.Checked;
        }

        private void rbInstallToSqliteFolder_CheckedChanged(object sender, EventArgs e)
        {
            EnableInstallFolderControls();
        }

        private void rbSyncWithAndroidFile_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void panelSettings_Paint(object sender, PaintEventArgs e)
        {

        }

        private void pbMapSkin_Click(object sender, EventArgs e)
        {

        }

        private void tpMaps_Click(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Process.Start with a web address passes it to the shell, which opens it in the default
        /// browser.
        /// </summary>
        private void mnuHelpContent_Click(object sender, EventArgs e)
        {
            Process.Start("https://docs.example/help/mobilesync/");
        }

        /// <summary>
        /// Runs the data synchronizer with this form as owner, the initial user credentials and the
        /// current collection.
        /// </summary>
        private void mnuSyncDialog_Click(object sender, EventArgs e)
        {
            int target;
            Iris.Synchronizer.DataSynchronizer sinst = new Iris.Synchronizer.DataSynchronizer();
            sinst.Synchronize(this, Pellavo.Data.Rules.UserCredDataSetRules.UserInit, m_Collectionid, out target);
        }

        private void pbInstall_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Forwards the user's cancel request to HelperInst.
        /// </summary>
        private void btnCancelInstall_Click(object sender, EventArgs e)
        {
            HelperInst.Cancel();
        }

#region Nested

        /// <summary>
        /// Groups the progress bar, marquee bar, status box and cancel button used to show a
        /// running operation. The constructor resets the progress bar to 0.
        /// </summary>
        internal class SyncProgressInfo
        {
            public SyncProgressInfo(ProgressBar _progressBar, ProgressBar _marqueeBar, TextBox _statusLabel, Button _cancelButton)
            {
                progressBar = _progressBar;
                marqueeBar  = _marqueeBar;
                statusLabel   = _statusLabel;
                cancelButton  = _cancelButton;

                progressBar.Value = 0;
            }

            /// <summary>
            /// The wait message is set only if the status box was hidden, so text already on show
            /// is kept. The marquee is always started, while the progress bar and cancel button
            /// follow the two flags.
            /// </summary>
            public void Start(bool progressEnabled, bool canCancel)
            {
                if (statusLabel.Visible == false)
                {
                    statusLabel.Text = IrisMobileSync.Properties.Resources.WaitMessage;
                }
                statusLabel.Visible = true;

                progressBar.Visible = progressEnabled;
                cancelButton.Visible = canCancel;
                marqueeBar.Style = ProgressBarStyle.Marquee;
                marqueeBar.Visible = true;
            }

            /// <summary>
            /// Stops the marquee by switching it back to Blocks and hides the bars and the cancel
            /// button. The status box stays visible with its last text.
            /// </summary>
            public void Stop()
            {
                marqueeBar.Style = ProgressBarStyle.Blocks;
                marqueeBar.Visible = false;

                progressBar.Visible = false;

                cancelButton.Visible = false;
            }

            public ProgressBar progressBar;

            public ProgressBar marqueeBar;
            public TextBox     statusLabel;
            public Button      cancelButton;
        }

        public enum AppState
        {
            Ready,
            Running,
            Finished,
            Idle,
            /// <summary>
            /// The startup state, which counts as idle.
            /// </summary>
            Initial = Idle
        }

        /// <summary>
        /// Passed to CanCopyDeviceFile to choose which device file an operation reads or writes.
        /// </summary>
        public enum FileCopyOperation
        {
            ErrorLogFromDevice,
            DatabaseFromDevice,
            DatabaseToDevice,
            MapCacheFromDevice,
            MapCacheToDevice,
            TextPhrasesFromDevice,
            TextPhrasesToDevice
        }

        /// <summary>
        /// Result of CanCopyDeviceFile. TextPhrasesOpen treats FileNotFound as an empty start,
        /// while TextPhrasesSave ignores it.
        /// </summary>
        public enum FileCopyResult
        {
            Ok,
            DeviceNotAvailable,
            FileNotFound
        }

#endregion

        /// <summary>
        /// The menu check is toggled here by hand. When checked, the map uses only cached tiles and
        /// makes no server requests; otherwise it fetches missing tiles and caches them.
        /// </summary>
        private void mnuUseMapCacheOnly_Click(object sender, EventArgs e)
        {
            mnuUseMapCacheOnly.Checked = !mnuUseMapCacheOnly.Checked;

            if (mnuUseMapCacheOnly.Checked)
            {
                MainMap.Manager.Mode = GMap.NET.AccessMode.CacheOnly; 
            }
            else
            {
                MainMap.Manager.Mode = GMap.NET.AccessMode.ServerAndCache;
            }
        }

        /// <summary>
        /// The success message appears only when the removal does not throw. A failure shows the
        /// exception and returns, and finally resets the cursor on both paths.
        /// </summary>
        private void mnuGMapWhiteSpaceRemove_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                Iris.SyncProvider.SyncServices.GMapCacheSync.RemoveGMapWhiteSpace();
            }
            catch (Exception ex)
            {
                ShowException(ex, "Remove Map 'White Space' Failed");
                return;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            MessageBox.Show(this, "Operation completed successfully!",
                                "Remove Map Cache 'White Space'",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
