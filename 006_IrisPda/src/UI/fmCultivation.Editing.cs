/*
 * Shows one accession's plantings for editing. Detail views, pick lists and coordinate boxes are
 * bound to the accession and cultivation binding sources, photos can be attached from files or the
 * camera, and a GPS session feeds position and signal quality into the form and the map. Every
 * photo action first passes CanWorkWithPhotos, which saves or refuses while the accession has
 * unsaved edits. EditImage then runs the shared fmImage dialog, writes the picture to
 * TaxonImage.ImageFileName, shrinks oversized files, builds a thumbnail and adds or updates a
 * TaxonImage. StartGps takes the power requests and opens m_Gps, whose location events reach
 * OnLocationChanged on the UI thread while m_GpsActive is set. StopGps undoes all of this; the
 * exception counters let only the first failure of each kind be logged.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Renvaren.Controls.DetailView;
using Renvaren.Controls.AdvancedTree;
using System.Drawing;
using System.Diagnostics;
using Microsoft.WindowsMobile.Status;
using System.IO;
using IrisPda.Data;
using GMap.NET.GPS;
using CslaCE;
using Microsoft.WindowsMobile.Forms;
using Renvaren.Controls.ImageBox;
using Renvaren.Controls.ProgressBar;
using System.Data.SqlServerCe;
using Renvaren.Controls.MessageBox;
using IrisPda.Properties;

namespace IrisPda.UI
{
    public partial class fmCultivation : Form
    {
        /// <summary>
        /// Shows a wait cursor while binding. Display and value members are set before
        /// BindDataSources gives the pick lists their data, and dvCultivation and alCultivations
        /// receive m_bsCultivation only after every pick list has its source.
        /// </summary>
        private void BindControls()
        {
            Cursor.Current = Cursors.WaitCursor;
            // Bind title of left panel.
            lblTaxonName.DataBindings.Add(new Binding("Text", m_bsAccession, "AccTitle", true));
            // Bind status description on GPS info panel
            lblGpsCultNo.DataBindings.Add(new Binding("Text", m_bsCultivation, "ItemAccNoFull"));
            lblGpsPlaceName.DataBindings.Add(new Binding("Text", m_bsCultivation, "PlaceNameFull"));

            // Bind detailview controls
            dvAccession.DataSource = m_bsAccession;
            dvcCultPlaceId.DisplayMember = "PlaceName";
            dvcCultPlaceId.ValueMember = "PlaceId";
            dvcCultStatusId.DisplayMember = "CultStatusName";
            dvcCultStatusId.ValueMember = "CultStatusId";
            dvcCultLabelType.DisplayMember = "LabelName";
            dvcCultLabelType.ValueMember = "LabelType";
            dvcCultLabelStatus.DisplayMember = "CodeName";
            dvcCultLabelStatus.ValueMember = "CodeID";
            dvcCultLabelType2.DisplayMember = "LabelName";
            dvcCultLabelType2.ValueMember = "LabelType";
            dvcCultLabelStatus2.DisplayMember = "CodeName";
            dvcCultLabelStatus2.ValueMember = "CodeID";
            dvcCondition.DisplayMember = "Value";
            dvcCondition.ValueMember = "Key";
            dvcCultNo.Maximum = int.MaxValue;
            dvcCultLabelCount.Maximum = Int16.MaxValue;
            dvcCultLabelCount2.Maximum = Int16.MaxValue;
            // The specimen count quick-pick mixes numbers with the text entries "gp" and "gps", so
            // the field takes free text rather than a number.
            dvcCultSpecimenCount.StringData = new string[] { "1", "2", "3", "4", "5", "10", "gp", "gps" };

            // Bind also editbox controls
            edtCoordLatDD.DataBindings.Add(new Binding("Value", m_bsCultivation, "CoordLatDDSafe", false, DataSourceUpdateMode.OnPropertyChanged));
            edtCoordLongDD.DataBindings.Add(new Binding("Value", m_bsCultivation, "CoordLongDDSafe", false, DataSourceUpdateMode.OnPropertyChanged));
            edtAltitude.DataBindings.Add(new Binding("Value", m_bsCultivation, "AltitudeSafe", false, DataSourceUpdateMode.OnPropertyChanged));

            // Bind special properties of the cultivation
            dvcPropQuantity.StringData = new string[] { "1", "2", "3", "4", "5", "10", "20", "30", "40", "50" };
            BindDataSources();

            Cursor.Current = Cursors.Default;
            dvCultivation.DataSource = m_bsCultivation;
            alCultivations.DataSource = m_bsCultivation;
        }

        /// <summary>
        /// Code lists come straight from CodeResultSets, while the dictionaries are wrapped in a
        /// new BindingSource on every call. ConditionList is bound whole, so the "Key"/"Value"
        /// members set in BindControls apply to its entries. The Prop lists bind only their Values,
        /// so each of them selects the display text itself.
        /// </summary>
        private void BindDataSources()
        {
            dvcCultPlaceId.DataSource = CodeResultSets.CultPlaceByCodeTree;
            dvcCultStatusId.DataSource = CodeResultSets.CultStatus;
            dvcCultLabelType.DataSource = CodeResultSets.LabelType;
            dvcCultLabelStatus.DataSource = CodeResultSets.LabelStatusType;
            dvcCultLabelType2.DataSource = CodeResultSets.LabelType2;
            // Both label-status pickers share the LabelStatusType list, whereas the two label-type
            // pickers use separate lists (LabelType and LabelType2).
            dvcCultLabelStatus2.DataSource = CodeResultSets.LabelStatusType;
            dvcCondition.DataSource = new BindingSource(Cultivation.ConditionList, null);
            dvcPropTreatment.DataSource = new BindingSource(SelfPopulatedLists.PropTreatment.Values, null);
            dvcPropContainer.DataSource = new BindingSource(SelfPopulatedLists.PropContainer.Values, null);
            dvcPropDuration.DataSource = new BindingSource(SelfPopulatedLists.PropDuration.Values, null);
            dvcPropEnvironment.DataSource = new BindingSource(SelfPopulatedLists.PropEnvironment.Values, null);
            dvcPropMaterial.DataSource = new BindingSource(SelfPopulatedLists.PropMaterial.Values, null);
            dvcPropMedium.DataSource = new BindingSource(SelfPopulatedLists.PropMedium.Values, null);
            dvcPropFailure.DataSource = new BindingSource(SelfPopulatedLists.PropFailure.Values, null);
        }

        /// <summary>
        /// Loads the file shrunk to fmImage.ImageBoxSize on a black background and opens it as a
        /// new image in Insert mode. The path is passed on as the original file so that an
        /// unchanged photo can be copied rather than re-encoded.
        /// </summary>
        private DialogResult EditImage(string filename)
        {
            using (Renvaren.Controls.ImageBox.CompactImage image = new Renvaren.Controls.ImageBox.CompactImage())
            {
                image.Load(filename, Color.Black, Renvaren.Controls.ImageBox.LoadOptions.Shrink, fmImage.ImageBoxSize);
                return EditImage(image, null, ImageEditMode.Insert, filename);
            }
        }

        /// <summary>
        /// Fills the shared image dialog from an existing TaxonImage, or with defaults for a new
        /// one, and shows it. View mode returns right after the dialog closes. On OK it stores the
        /// file, enforces the size limit, builds a thumbnail, writes the dialog values into the
        /// TaxonImage and reloads the image list. It returns the dialog result, or Cancel when the
        /// user refuses to shrink an oversized file.
        /// </summary>
        private DialogResult EditImage(Renvaren.Controls.ImageBox.CompactImage ci, TaxonImage taxonimage, ImageEditMode editmode, string originalFilename)
        {
            bool newImage = true;
            DialogResult result = new DialogResult();
            // The dialog is obtained through fmImage.Instance, so the finally block detaches the
            // current image on every exit path, including the early return for View mode.
            fmImage f = fmImage.Instance(this);
            try
            {
                if (taxonimage != null)
                {
                    f.LoadImage(ci, taxonimage.Comment, taxonimage.ImageDateTimeString, taxonimage.ImageDateFormat, taxonimage.StatusType, editmode, m_BoAccession.Cultivations, taxonimage.CultId);
                    newImage = false;
                }
                else
                {
                    // A new image starts with an empty comment and date format, today's date as
                    // text, status type 2 and cultivation id 0.
                    f.LoadImage(ci, String.Empty, DateTime.Today.ToString(), string.Empty, 2, editmode, m_BoAccession.Cultivations, 0);
                }
                result = FormHelper.ShowDialogEx(f, this);
                if (editmode == ImageEditMode.View) return result;
                if (result == DialogResult.OK)
                {
                    try
                    {
                        Renvaren.Controls.ImageBox.CompactImage image = f.Image;
                        string imageDate = f.ImageDate;
                        string comment = f.Comment;
                        int cultId = f.CultId;
                        int statusType = f.StatusType;
                        // Raw uncompressed byte count, taken before any resize: a 640 x 480 image
                        // at 24 bits gives 640*480*24/8 = 921600.
                        int imageSize = image.Size.Width * image.Size.Height * image.Depth / 8;

                        // Save photo
                        // The photo was just imported by the user => save it
                        // else the photo has been edited => save it
                        if (!f.PhotoHasChanged && originalFilename.Length > 0)
                        {
                            if (originalFilename.CompareTo(TaxonImage.ImageFileName) != 0)
                            {
                                File.Copy(originalFilename, TaxonImage.ImageFileName, true);
                            }
                        }
                        else
                        {
                            f.ImageViewer.SaveImage(TaxonImage.ImageFileName, 90); // this saves file with .jpg extension, reloading such file does not work
                        }

                        FileInfo thisfile = new FileInfo(TaxonImage.ImageFileName);
                        // At this point the target file has already been written, so Cancel
                        // returns with the oversized file on disk but records no TaxonImage.
                        if (thisfile.Length > TaxonImage.MaxFileSize)
                        {
                            if (AdvancedMessageBox.Show(string.Format(Properties.Resources.ImageToLarge, TaxonImage.MaxFileSizeText), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                            {
                                return DialogResult.Cancel;
                            }
                            float factor = TaxonImage.DownScaleFactor(image.FullSize.Width, image.FullSize.Height, 2900000);
                            // File.Create truncates the oversized file so that it is replaced by
                            // the resized JPEG. The image itself is resized in place, so the
                            // thumbnail factor below starts from the reduced size.
                            using (FileStream fs = File.Create(TaxonImage.ImageFileName))
                            {
                                image.Resize(factor);
                                image.Save(fs, ImageFormat.Jpeg, PreviewImageStandardWidth);
                            }
                        }

                        float thumbFactor = TaxonImage.CalcThumbFactor(image.Size);

                        // The initial capacity is the raw byte count scaled by the square of the
                        // thumbnail factor. For 921600 bytes and a factor of 0.25 that is
                        // 921600*0.0625 = 57600 bytes. It is only a starting capacity, and the
                        // stream grows if the JPEG is larger.
                        using (MemoryStream ms = new MemoryStream((int)(image.Size.Width * image.Size.Height * image.Depth / 8 * thumbFactor * thumbFactor)))
                        {
                            image.Resize(thumbFactor);
                            image.Save(ms, ImageFormat.Jpeg, PreviewImageStandardWidth);

                            // The dialog's reference is dropped before Dispose so that GC.Collect
                            // can reclaim the full-size bitmap, and pending UI messages are
                            // processed before the business objects are touched.
                            f.Image = null;
                            image.Dispose();
                            image = null;
                            GC.Collect();
                            Application.DoEvents();

                            // Save values from form to the taxon image
                            if (newImage)
                            {
                                // AddNew appends the image to the accession's collection. It is
                                // marked as a jpg and gets a temporary id from AssignTempImageId.
                                taxonimage = m_BoAccession.Taxonimages.AddNew();
                                taxonimage.ImageDateTimeString = imageDate;
                                taxonimage.StatusType = statusType;
                                taxonimage.Comment = comment;
                                taxonimage.CultId = cultId;
                                taxonimage.ImageType = "jpg";
                                taxonimage.AssignTempImageId();
                            }
                            else
                            {
                                taxonimage.Comment = comment;
                                taxonimage.CultId = cultId;
                                taxonimage.StatusType = statusType;
                                taxonimage.ImageDateTimeString = imageDate;
                            }

                            // The thumbnail bytes and the original raw size are set for new and
                            // edited images alike.
                            taxonimage.ImageThumb = ms.ToArray();
                            taxonimage.ImageSize = imageSize;
                        }

                        // Update list of images
                        LoadImages();
                    }
                    catch (Exception ex)
                    {
                        // The message is shown on every failure, but the exception is logged only
                        // while m_ImageSaveExceptionCount is still zero, and the increment ends
                        // that.
                        FormHelper.ShowExceptionMessage(this, ex, "An error has occured while saving the photo!");
                        if (m_ImageSaveExceptionCount == 0)
                        {
                            m_ImageSaveExceptionCount++;
                            Program.LoggException("Save image", ex);
                        }
                    }
                }
            }
            finally
            {
                f.DisconnectCurrentImage();
            }
            return result;
        }
        /// <summary>
        /// Runs only after CanWorkWithPhotos allows it. The picker has camera access off and the
        /// folder unlocked, and its title is built from the taxon label. A confirmed pick is passed
        /// on to EditImage.
        /// </summary>
        private void AddImageFromFile()
        {
            if (CanWorkWithPhotos() == false) return;
            using (SelectPictureDialog dlg1 = new SelectPictureDialog())
            {
                dlg1.Owner = this;
                dlg1.CameraAccess = false;
                dlg1.LockDirectory = false;
                dlg1.Title = "Select picture of " + lblTaxonName.Text;

                if (dlg1.ShowDialog() == DialogResult.OK)
                {
                    EditImage(dlg1.FileName);
                }
            }
        }

        /// <summary>
        /// Linear scan for the newest LastWriteTime, starting from 1 January of year 1. An empty
        /// folder returns null, and ties keep the first file found because the comparison is
        /// strict.
        /// </summary>
        private FileInfo GetLastUpdatedFileInDirectory(DirectoryInfo directoryInfo)
        {
            FileInfo[] files = directoryInfo.GetFiles();
            FileInfo lastModified = null;
            DateTime lastModTime = new DateTime(1, 1, 1);
            foreach (FileInfo fi in files)
            {
                if (fi.LastWriteTime > lastModTime)
                {
                    lastModified = fi;
                    lastModTime = fi.LastWriteTime;
                }
            }
            return lastModified;
        }

        /// <summary>
        /// After the user confirms, this launches the camera shortcut with "-p" and brings its
        /// window forward. No picture is loaded into the accession here. Start returning false and
        /// exceptions are reported, and an exception is logged only once per counter.
        /// </summary>
        private void AddImageFromBuiltinCamera()
        {
            try
            {
                var resultBox = AdvancedMessageBox.Show(Resources.CameraNotIntegratedQuestion, MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                if (resultBox == DialogResult.Cancel)
                {
                    return;
                }

                using (var process = new Process())
                {
                    process.StartInfo = new ProcessStartInfo(@"\Windows\Camera.lnk", "-p");
                    if (process.Start() == false)
                    {
                        AdvancedMessageBox.Show(Resources.CameraAppNotDetectedMsg, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    FormHelper.SetForegroundWindow(process.MainWindowHandle);
                } // process ended
            }
            catch (Exception ex)
            {
                AdvancedMessageBox.Show(Resources.CameraFailedMsg, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                if (m_CameraExceptionCount == 0)
                {
                    m_CameraExceptionCount++;
                    Program.LoggException("AddImageFromBuiltinCamera", ex);
                }
            }
        }

        /// <summary>
        /// Allow editing of images and saving photos to folder with accession images.
        /// These operations cannot be executed in edit or gps mode. Question is asked if user wants to save changes or leave edit mode without saving.
        /// </summary>
        /// <returns>True is operation is allowed, false if current modifications are discarded.</returns>
        private bool CanWorkWithPhotos()
        {
            // ShowList lists Save first and Cancel second, so a dismissed list (null) or index 1
            // refuses the photo action. Choosing Save makes the result depend on whether DoSave
            // succeeds.
            if (m_BoAccession.IsDirty)
            {
                // User must decide whether to save data now or discard them.
                string question = Resources.SaveBeforeWorkingWithPhotos;
                int? response = AdvancedMessageBox.ShowList(question, null, Resources.MessageSave, Resources.MessageCancel);
                if (response.HasValue == false || response.Value == 1)
                {
                    return false;
                }

                // Save current values
                return DoSave();
            }
            return true;
        }

        /// <summary>
        /// Checks run in this order: the unsaved-data gate, support for the capture dialog (without
        /// it the built-in camera app is launched instead), and then the presence of a camera.
        /// </summary>
        private void AddImageFromCamera()
        {
            if (CanWorkWithPhotos() == false) return;
            if (Settings.Instance.DeviceSupportsCameraCaptureDialog() == false)
            {
                AddImageFromBuiltinCamera();
                return;
            }

            if (Settings.Instance.DeviceHasCamera() == false)
            {
                AdvancedMessageBox.Show(Resources.CameraNotDetectedMsg);
                return;
            }

            try
            {
                using (CameraCaptureDialog dlg = new CameraCaptureDialog())
                {
                    dlg.Owner = this;
                    dlg.Mode = CameraCaptureMode.Still;
                    dlg.StillQuality = Settings.Instance.CameraCaptureQualityEnum;
                    // The shot goes to a fixed file name in the temp folder. EditImage later
                    // copies it to TaxonImage.ImageFileName if the user leaves it unchanged.
                    dlg.DefaultFileName = "~irisbgcamera.jpg";
                    dlg.InitialDirectory = Path.GetTempPath();
                    dlg.Title = lblTaxonName.Text;
                    // The preferred resolution is chosen from settings, with the dialog's own
                    // default resolution passed in.
                    dlg.Resolution = Settings.Instance.GetPreferredCameraResolution(dlg.Resolution);
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // Load and edit image
                        EditImage(dlg.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                AdvancedMessageBox.Show(Resources.CameraFailedMsg, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                if (m_CameraExceptionCount == 0)
                {
                    m_CameraExceptionCount++;
                    Program.LoggException("AddImageFromCamera", ex);
                }
            }
        }

        private void btnImageSnap_Click(object sender, EventArgs e)
        {
            AddImageFromCamera();
        }

        private void btnImgAdd_Click(object sender, EventArgs e)
        {
            AddImageFromFile();
        }

        private void btnGpsStart_Click(object sender, EventArgs e)
        {
            // Starting is skipped while MapIsInEditOrGpsMode reports true.
            if (MapIsInEditOrGpsMode(true))
                return;
            StartGps();
        }

        private bool GpsPresent()
        {
            // Returns true unconditionally, so StartGps always gets past its presence check.
            return true;
        }

        /// <summary>
        /// Shows or hides every control in the m_GPScontrols group together.
        /// </summary>
        private void ShowGpsControls(bool _visible)
        {
            foreach (Control control in m_GPScontrols)
            {
                control.Visible = _visible;
            }
        }

        /// <summary>
        /// Shows or hides every control in the m_MapEditControls group together.
        /// </summary>
        private void ShowMapEditControls(bool _visible)
        {
            foreach (Control control in m_MapEditControls)
            {
                control.Visible = _visible;
            }
        }

        /// <summary>
        /// Requests unattended power and then full power for "gps0:", returning early if either
        /// request fails. It then creates the colour helper and the Gps object on first use, opens
        /// the receiver, starts the keep-alive timer and shows a grey marquee until a fix arrives.
        /// On an exception the bar goes back to grey blocks and m_GpsActive stays false.
        /// </summary>
        private void StartGps()
        {
            if (GpsPresent() == false)
            {
                AdvancedMessageBox.Show(Resources.GpsNotDetectedMsg);
                return;
            }

            try
            {
                if (Native.PowerPolicyNotify(3, true) == false) // Prevent device to turn off when running unattended
                {
                    AdvancedMessageBox.Show(Resources.GpsCannotStartUnatteded);
                    return;
                }

                // The following line must not precede the containing if clause because then turning Suspended state off could not be released
                m_gpsPowerHandle = Native.SetPowerRequirement("gps0:", Native.CedevicePowerStateState.D0, 0x00001001, null, 0);
                if (m_gpsPowerHandle == System.IntPtr.Zero)
                {
                    Native.PowerPolicyNotify(3, false);
                    AdvancedMessageBox.Show(Resources.GpsCannotStartPowerReq);
                    return;
                }

                if (m_GpsColors == null)
                {
                    m_GpsColors = new GpsAccuracyColors();
                }
                // The LocationChanged handler is attached only when the Gps object is first
                // created, so starting again does not subscribe it twice.
                if (m_Gps == null)
                {
                    m_Gps = new Gps();
                    m_Gps.LocationChanged += new LocationChangedEventHandler(gps_LocationChanged);
                }
                m_Gps.Open();
                // Settings.ShortestTimeoutInterval is multiplied by 1000 because the timer
                // interval is in milliseconds, so 30 becomes 30000.
                timerKeepAlive.Interval = Settings.ShortestTimeoutInterval() * 1000;
                timerKeepAlive.Enabled = true;
                ShowGpsControls(true);
                m_GpsActive = true;
                lblGPSsat.Text = Resources.GpsInitializing;
                lblGPSMeters.Text = "~ m";
                pbGPSquality.BarStyle = ProgressBarBarStyle.Marquee;
                pbGPSquality.BarColor = Color.DarkGray;
                pbGPSquality.StartMarquee();
            }
            catch (Exception ex)
            {
                m_GpsActive = false;
                pbGPSquality.StopMarquee();
                pbGPSquality.BarColor = Color.DarkGray;
                pbGPSquality.BarStyle = ProgressBarBarStyle.Blocks;

                AdvancedMessageBox.Show(Resources.GpsConnectFailed);
                if (m_GpsExceptionCount == 0)
                {
                    m_GpsExceptionCount++;
                    Program.LoggException("StartGPS", ex);
                }
            }
        }

        private void CommitGpsMapLocation() // from toolbar
        {
            CommitGpsMapLocation(true); // update controls
        }

        /// <summary>
        /// On the GPS tab, copies the live GPS readings into the bound coordinate boxes (and with
        /// them into the cultivation), then moves the planting marker. GPS keeps running on this
        /// path. In map GPS mode, gMap decides whether to commit; only latitude and longitude are
        /// copied, the edit controls are hidden when requested, and GPS is always stopped. In any
        /// other state the method does nothing.
        /// </summary>
        private void CommitGpsMapLocation(bool _updateControls)
        {
            if (rtcMain.SelectedTab == rtpGPS) // GPS tab
            {
                try
                {
                    edtCoordLatDD.Value = edtGPSLat.Value;
                    edtCoordLongDD.Value = edtGPSLong.Value;
                    edtAltitude.Value = edtGPSAltitude.Value;

                    var cult = m_bsCultivation.Current as Cultivation;
                    gMap.UpdateCurrentPlantingMarkerPosition(m_BoAccession, cult, m_SearchMap);
                }
                catch (Exception ex)
                {
                    FormHelper.ShowExceptionMessage(this, ex, "An error has occured while commiting GPS location!");
                    Program.LoggException("CommitGpsMapLocation", ex);
                }
            }
            else if (gMap.GPSMode) // commit for map
            {
                // Only a true result from gMap.CommitGpsMapLocation copies the map position.
                // Altitude is left unchanged on this path.
                if (gMap.CommitGpsMapLocation(m_bsCultivation.Current as Cultivation)) // opens dialog if not in prospecting mode
                {
                    try
                    {
                        edtCoordLatDD.Value = Convert.ToDecimal(gMap.GpsPosition.Lat);
                        edtCoordLongDD.Value = Convert.ToDecimal(gMap.GpsPosition.Lng);
                        gMap.UpdateCurrentPlantingMarkerPosition(m_BoAccession, m_bsCultivation.Current as Cultivation, m_SearchMap);
                    }
                    catch (Exception ex)
                    {
                        FormHelper.ShowExceptionMessage(this, ex, "An error has occured while commiting GPS location!");
                        Program.LoggException("CommitGpsMapLocation", ex);
                    }
                }
                if (_updateControls)
                {
                    ShowMapEditControls(false);
                    EnableControls();
                }
                StopGps();
            }
        }

        /// <summary>
        /// Does nothing when there are no plantings. The dialog returns x and y by reference, and
        /// they are written to latitude and longitude. The marker is moved only once the map has
        /// loaded.
        /// </summary>
        private void CalculateByAzimuth()
        {
            if (m_bsCultivation.Count == 0)
            {
                return;
            }

            decimal x = 0;
            decimal y = 0;
            if (dlgCalcCoordinates.CalculateByAzimuthDistance(this, ref x, ref y,
                                                              CodeResultSets.GardenMap.UseAzimDistEnum))
            {
                edtCoordLatDD.Value = x;
                edtCoordLongDD.Value = y;
                if (gMap != null && gMap.HasLoaded)
                {
                    gMap.UpdateCurrentMarker(m_bsCultivation.Current as Cultivation);
                }
                ShowMapEditControls(false);
            }
        }

        /// <summary>
        /// Does nothing if GPS was never started. The inner finally resets the timer, the marker,
        /// m_GpsActive, the toggle button and the quality bar even when releasing power or Close
        /// throws, and the outer catch then reports the failure and logs it once.
        /// </summary>
        private void StopGps()
        {
            if (m_Gps == null) return;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    if (m_gpsPowerHandle != IntPtr.Zero)
                    {
                        Native.ReleasePowerRequirement(m_gpsPowerHandle);
                        // The handle is cleared so that a second stop does not release the power
                        // requirement again.
                        m_gpsPowerHandle = IntPtr.Zero;
                    }
                    // Matches the PowerPolicyNotify(3, true) call in StartGps.
                    Native.PowerPolicyNotify(3, false);
                    m_Gps.Close();
                }
                finally
                {
                    timerKeepAlive.Enabled = false;
                    gMap.RemoveGpsMarker();
                    m_GpsActive = false;
                    btnStartStopGps.Checked = false;
                    ShowGpsControls(false);
                    pbGPSquality.StopMarquee();
                    pbGPSquality.BarColor = Color.DarkGray;
                    pbGPSquality.BarStyle = ProgressBarBarStyle.Blocks;
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                AdvancedMessageBox.Show(Resources.GpsDisconnectFailed);
                if (m_GpsExceptionCount == 0)
                {
                    m_GpsExceptionCount++;
                    Program.LoggException("StopGPS", ex);
                }
            }
        }

        private void gps_LocationChanged(object sender, GpsPosition args)
        {
            // Control.Invoke runs OnLocationChanged on the form's UI thread and blocks the caller
            // until it finishes, so the handler can update controls directly.
            LocationChangedEventHandler safeControlUpdate = new LocationChangedEventHandler(OnLocationChanged);
            this.Invoke(safeControlUpdate, new object[] { sender, args });
        }

        /// <summary>
        /// Lower strength gives higher quality: 0 gives 0, 1 to 7 give 13 minus the strength (1
        /// gives 12, 7 gives 6), 8 to 14 give 4, 15 to 20 give 3, 21 to 35 give 2, 36 to 50 give 1,
        /// and 51 and above give 0.
        /// </summary>
        private int StrengthToQuality(int AStrength)
        {
            if (AStrength == 0) return 0;
            if (AStrength < 8) return 13 - AStrength;
            if (AStrength < 15) return 4;
            if (AStrength < 21) return 3;
            if (AStrength < 36) return 2;
            if (AStrength < 51) return 1;
            return 0;
        }

        private string QualityToText(int Quality)
        {
            // Groups quality values into text bands. Anything outside 0 to 12 falls through to
            // "not available".
            switch (Quality)
            {
                case 0:
                    return Resources.GpsSignalNotAvailable;
                case 1:
                case 2:
                    return Resources.GpsSignalPoor;
                case 3:
                case 4:
                    return Resources.GpsSignalFair;
                case 5:
                case 6:
                    return Resources.GpsSignalModerate;
                case 7:
                case 8:
                case 9:
                    return Resources.GpsSignalGood;
                case 10:
                case 11:
                    return Resources.GpsSignalExcellent;
                case 12:
                    return Resources.GpsSignalIdeal;
            }
            return Resources.GpsSignalNotAvailable;
        }

        static int MeasurementPrecision()
        {
            // Reads the setting on every call, so a changed precision applies to the next position
            // event.
            return Settings.Instance.GPSprecision;
        }

        /// <summary>
        /// Ignores events once m_GpsActive is cleared. Whenever a position arrives, the raw
        /// coordinates are copied into the GPS boxes, even before a fix. With satellites present,
        /// the bar switches to blocks and shows the accuracy level and satellite count, and the map
        /// marker moves.
        /// </summary>
        private void OnLocationChanged(object sender, GpsPosition args)
        {
            if (!m_GpsActive)
            {
                return;
            }

            if (args != null)
            {
                edtGPSLong.Value = Convert.ToDecimal(args.Longitude);
                edtGPSLat.Value = Convert.ToDecimal(args.Latitude);
                edtGPSAltitude.Value = Convert.ToDecimal(args.SeaLevelAltitude);
                try
                {
                    if (args.SatelliteCount > 0)
                    {
                        if (pbGPSquality.BarStyle != ProgressBarBarStyle.Blocks)
                        {
                            pbGPSquality.BarStyle = ProgressBarBarStyle.Blocks;
                            pbGPSquality.StopMarquee();
                        }
                        // Accuracy is HDOP times the precision setting, rounded by Convert.ToInt32
                        // to the nearest even integer on a tie: 1.5 * 5 = 7.5 becomes 8.
                        m_GpsColors.UpdateAccuracy(Convert.ToInt32(args.HorizontalDilutionOfPrecision * MeasurementPrecision()));
                        pbGPSquality.BarColor = m_GpsColors.AccuracyColor[0];
                        // The bar shows 7 minus the accuracy level, so level 2 shows 5. Levels
                        // above 6 are shown as 6.
                        if (m_GpsColors.AccuracyLevel > 6)
                            pbGPSquality.Value = 6;
                        else
                            pbGPSquality.Value = 7 - m_GpsColors.AccuracyLevel;

                        lblGPSMeters.Text = String.Format("{0} m", m_GpsColors.Accuracy);
                        lblGPSsat.Text = String.Format(Resources.GpsSatCount, args.SatellitesInViewCount);

                        if (gMap.HasLoaded)
                            UpdateGpsOnMap(args.Latitude.Value, args.Longitude.Value);
                    }
                    else
                    {
                        lblGPSsat.Text = Resources.GpsSatCountNone;
                        lblGPSMeters.Text = "~ m";

                        // The bar is reset only when it is already in block style, that is after
                        // an earlier fix, so the marquee that runs during start-up is left
                        // running.
                        if (pbGPSquality.BarStyle == ProgressBarBarStyle.Blocks)
                        {
                            ResetGpsAccuracy();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The message and the log entry both wait for m_GpsExceptionCount to be zero.
                    // This counter is shared with StartGps and StopGps, so one earlier GPS failure
                    // keeps this handler silent.
                    if (m_GpsExceptionCount == 0)
                    {
                        AdvancedMessageBox.Show(Resources.GpsLocationChangeFailed);
                        m_GpsExceptionCount++;
                        Program.LoggException("GPS locationchanged", ex);
                    }
                }
            }
            else
            {
                lblGPSMeters.Text = Resources.GpsSatActiveNone;
                ResetGpsAccuracy();
            }
        }

        private void UpdateGpsOnMap(double _latitude, double _longitude)
        {
            // HasLoaded is checked again here, so the map marker is never moved before the map is
            // ready.
            if (gMap.HasLoaded)
                gMap.UpdateGpsMarker(_latitude, _longitude);
        }

        /// <summary>
        /// Load map markers
        /// </summary>
        private void LoadMarkers()
        {
            // Acts only on the map tab. Until the map has loaded, it sleeps for a second at a time
            // and processes messages, which blocks this call with no time limit.
            if (rtcMain.SelectedTab != rtpMap) return;
            if (!gMap.HasLoaded)// First map must be initialized
            {
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    while (!gMap.HasLoaded)
                    {
                        System.Threading.Thread.Sleep(1000);
                        Application.DoEvents();
                    }
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }


            int count;
            // When ShowPlantingMarkers returns true, count is the number of plantings without
            // coordinates. A positive count gives a warning, otherwise the current planting is
            // highlighted, and a false result does nothing.
            if (gMap.ShowPlantingMarkers(m_bsAccession.Current as Accession, m_bsCultivation.Current as Cultivation, false, out count))
            {
                if (count > 0)
                {
                    tpStatus.ShowMessage(this, string.Format(Resources.MapCoordMissing, count), StatusType.Warning);
                }
                else
                {
                    gMap.HighlightCultivation(m_bsCultivation.Current as Cultivation);
                }
            }
        }

        /// <summary>
        /// Unlike LoadMarkers, this falls back to HighlightCultivation when ShowPlantingMarkers
        /// returns false. If that also fails, the warning depends on whether the planting's status
        /// is active.
        /// </summary>
        private void HighlightCurrentMapMarker()
        {
            if (rtcMain.SelectedTab != rtpMap) return;

            if (m_bsCultivation.Count > 0)
            {
                int count;
                Cultivation c = m_bsCultivation.Current as Cultivation;
                if (gMap.ShowPlantingMarkers(m_bsAccession.Current as Accession, c, false, out count))
                {
                    if (count > 0)
                    {
                        tpStatus.ShowMessage(this, string.Format(Resources.MapCoordMissing, count), StatusType.Warning);
                    }
                }
                else if (gMap.HighlightCultivation(m_bsCultivation.Current as Cultivation) == false)
                {
                    if (c.CultStatusIsActive == false)
                    {
                        tpStatus.ShowMessage(this, string.Format(Resources.MapCoordinatesNonActive, c.ItemAccNoFull, c.CultStatusName), StatusType.Warning);
                    }
                    else
                    {
                        tpStatus.ShowMessage(this, Resources.MapCoordMissingCurrent, StatusType.Warning);
                    }
                }
            }
        }

        /// <summary>
        /// Stops the marquee if it is running, then leaves a grey block bar at value 6.
        /// </summary>
        private void ResetGpsAccuracy()
        {
            if (pbGPSquality.BarStyle != ProgressBarBarStyle.Blocks)
            {
                pbGPSquality.BarStyle = ProgressBarBarStyle.Blocks;
                pbGPSquality.StopMarquee();
            }
            pbGPSquality.BarColor = Color.DarkGray;
            pbGPSquality.Value = 6;
        }

        private void btnGpsStop_Click(object sender, EventArgs e)
        {
            StopGps();
        }

        private void btnGpsAccept_Click(object sender, EventArgs e)
        {
            CommitGpsMapLocation();
        }

        private void pgGPSQuality_ParentChanged(object sender, EventArgs e)
        {
        }

        private void btnImageAdd_Click(object sender, EventArgs e)
        {
            AddImageFromFile();
        }

        private void btnImageSnap_Click_1(object sender, EventArgs e)
        {
            AddImageFromCamera();
        }

        /// <summary>
        /// Checks permissions first. In StatusUpdate mode it processes pending paint messages,
        /// resets the mode to Default so this runs only once, and opens the status drop-down when
        /// there is a planting to edit.
        /// </summary>
        private void fmCultivation_Load(object sender, EventArgs e)
        {
            CheckUserPermission();

            if (m_LookupMode == AccessionLookupMode.StatusUpdate)
            {
                // Refresh controls before changing status
                Application.DoEvents();
                m_LookupMode = AccessionLookupMode.Default;
                if (m_bsCultivation.Count > 0)
                {
                    dvcCultStatusId.SetFocus();
                    dvcCultStatusId.DroppedDown = true;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }
    }
}
