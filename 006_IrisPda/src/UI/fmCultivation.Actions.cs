/*
 * Drives the accession and planting screen's toolbar, menus and prompts. A binding source holds
 * the plantings, and a shared accession object is what gets saved. Navigation, saving, closing and
 * map actions all first go through MapIsInEditOrGpsMode(true), so an uncommitted map or GPS
 * position is committed, discarded or keeps the user on the map tab. EnableControls recomputes
 * which toolbar buttons show from the selected tab, the planting count, map mode and the Enabled
 * flags that CheckUserPermission sets. Photos are chosen by storing an image id, which
 * SelectedTaxonImage then resolves.
 */
using System;
using System.Text;
using System.Windows.Forms;
using CslaCE;
using CslaCE.Core;
using Renvaren.Controls.MessageBox;
using Renvaren.Controls.OutlookControls;
using Renvaren.Controls.DetailView;
using IrisPda.Data;
using IrisPda.Properties;
using Pellavo.Data.Rules;
using System.Data.SqlServerCe;
using Renvaren.Controls.CommonControls;
using IrisPda.UI.Extentions;

namespace IrisPda.UI
{
    public partial class fmCultivation : Form
    {
        #region Methods
        /// <summary>
        /// Sets the Enabled flags once from the user's roles; EnableControls later combines these
        /// flags with the selected tab to decide visibility, so a button disabled here never
        /// reappears.
        /// </summary>
        private void CheckUserPermission()
        {
            // Guests get a read-only screen with GPS hidden; the early return skips every finer
            // permission check below.
            if (UserDetails.Instance.IsGuest)
            {
                dvAccession.Enabled = false;
                dvCultivation.Enabled = false;
                mnuPhotoEdit.Enabled = false;
                mnuPhotoRemove.Enabled = false;
                tbPhoto.Enabled = false;
                tbImage.Enabled = false;
                tbEditmapmarker.Enabled = false;
                tbAdd.Enabled = false;
                tbEdit.Enabled = false;
                tbCalcAzimuth.Enabled = false;
                btnStartStopGps.Visible = false;
                return;
            }
            dvAccession.Enabled = UserDetails.Instance.HasAccessionPermission(RoleAccess.Write);
            // Without planting write access the planting view and the edit and azimuth buttons are
            // switched off.
            if (!UserDetails.Instance.HasCultivationPermission(RoleAccess.Write))
            {
                DetailViewControlHelper.EnableControls(dvCultivation, false, dvcCultComment);
                tbEdit.Enabled = false;
                tbCalcAzimuth.Enabled = false;
            }
            else
            {
                // Even with write access, azimuth calculation stays off when the garden map is
                // configured to ignore azimuth and distance.
                if (IrisPda.Data.CodeResultSets.GardenMap.UseAzimDistEnum == AzimuthDistanceType.None)
                    tbCalcAzimuth.Enabled = false;
            }
            if (!UserDetails.Instance.HasTaxonImagesPermission(RoleAccess.Write))
            {
                mnuPhotoRemove.Enabled = false;
                tbImage.Enabled = false;
                tbPhoto.Enabled = false;
            }
            // Adding to a task needs either task or inspection write access; having one of the two
            // is enough.
            if (!(UserDetails.Instance.HasTaskPermission(RoleAccess.Write) || UserDetails.Instance.HasInspectionPermission(RoleAccess.Write)))
                tbAddToTask.Enabled = false;
        }
     
        /// <summary>
        /// Steps back one planting and wraps from the first to the last, e.g. with three plantings
        /// position 0 becomes 2.
        /// </summary>
        private void GotoPriorCultivation()
        {
            // An open map edit the user refuses to resolve blocks navigation and sends them to the
            // map tab (index 3).
            if (MapIsInEditOrGpsMode(true))
            {
                rtcMain.SelectedIndex = 3;
                return;
            }
            if(m_bsCultivation != null)
            {
                // Closes the active editor first so its pending value is written to the current
                // planting before the position changes.
                EndCurrentEdit();
                if (m_bsCultivation.Position == 0)
                    m_bsCultivation.MoveLast();
                else
                   m_bsCultivation.MovePrevious();
                // Tabs 1 and 4 are kept as they are; any other tab switches to the planting tab so
                // the newly selected planting is visible.
                if (rtcMain.SelectedIndex != 1 && rtcMain.SelectedIndex != 4)
                    rtcMain.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// Hiding the detail view's active control ends any in-place edit, so typed text reaches
        /// the bound planting before a save or a move.
        /// </summary>
        private void EndCurrentEdit()
        {
            dvCultivation.HideActiveControl();
        }

        /// <summary>
        /// Steps forward one planting and wraps from the last to the first, e.g. with three
        /// plantings position 2 becomes 0.
        /// </summary>
        private void GotoNextCultivation()
        {
            if (MapIsInEditOrGpsMode(true))
            {
                rtcMain.SelectedIndex = 3;
                return;
            }
            if (m_bsCultivation != null)
            {
                EndCurrentEdit();
                if (m_bsCultivation.Position == m_bsCultivation.Count - 1)
                    m_bsCultivation.MoveFirst();
                else
                    m_bsCultivation.MoveNext();
                // Unlike stepping back, only the accession tab (index 0) is switched to the
                // planting tab here.
                if (rtcMain.SelectedIndex == 0)
                    rtcMain.SelectedIndex = 1;
            }
        }

        private void btnCultPrior_Click(object sender, EventArgs e) {
        }

        private void btnCultNext_Click(object sender, EventArgs e) {
        }

        private void btnImageDelete_Click(object sender, EventArgs e) {
           
        }

        /// <summary>
        /// Stores the pressed thumbnail's image id, taken from its Tag, for SelectedTaxonImage,
        /// then opens the photo menu at a fixed offset over the button.
        /// </summary>
        private void btnPhoto_Click(object sender, EventArgs e)
        {
            m_SelectedImageid = Convert.ToInt32((sender as ImageButton).Tag);
            cmnuPhoto.Show((Control)sender, new System.Drawing.Point(50, 50));
        }

        /// <summary>
        /// Asks first, with No as the default button, then deletes the image.
        /// </summary>
        private void mnuPhotoRemove_Click(object sender, EventArgs e) {
            if (Renvaren.Controls.MessageBox.AdvancedMessageBox.Show(Resources.ConfirmDeleteImageText,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {

                // Delete runs before the image leaves the collection, so a refused deletion
                // (SecurityException) returns with the list and thumbnails unchanged.
                try {
                    this.SelectedTaxonImage.Delete();
                }
                catch (System.Security.SecurityException err) {
                    Renvaren.Controls.MessageBox.AdvancedMessageBox.Show(err.Message);
                    return;
                }                
                m_BoAccession.Taxonimages.Remove(this.SelectedTaxonImage);
                // Rebuilds the thumbnail buttons so the removed image disappears.
                LoadImages();

            }
        }
        
        /// <summary>
        /// Resolves the image on every access from m_SelectedImageid, which is set by
        /// btnPhoto_Click or cmnuPhoto_Popup, so it follows the last button that opened the menu.
        /// </summary>
        private TaxonImage SelectedTaxonImage {
            get { return m_BoAccession.Taxonimages.ItemByImageId(m_SelectedImageid); }
        }
        /// <summary>
        /// Opens the selected photo in the image editor in update mode.
        /// </summary>
        private void mnuPhotoEdit_Click(object sender, EventArgs e) {
            TaxonImage img = this.SelectedTaxonImage;
            if (!CanWorkWithPhotos())
                return;

            // The full image must be loaded first because the viewer below reads it from the file
            // at TaxonImage.ImageFileName; without it only a warning is shown.
            if (!img.LoadImageFull()) {
                tpStatus.ShowMessage(this, Resources.FullImageNotAvailable, StatusType.Warning);
                return;
            }

            // The using block disposes the CompactImage once the editor dialog returns.
            using (Renvaren.Controls.ImageBox.CompactImage arc = new Renvaren.Controls.ImageBox.CompactImage()) {
                arc.Load(TaxonImage.ImageFileName, System.Drawing.Color.Black,
                    Renvaren.Controls.ImageBox.LoadOptions.PreloadImage, fmImage.ImageBoxSize);

                string comment = img.Comment;
                EditImage(arc, img, ImageEditMode.Update, TaxonImage.ImageFileName);             
            }
        }

        /// <summary>
        /// When the menu opens from a control, refreshes the selected image id from that button's
        /// Tag, so the menu always acts on the button it was opened over.
        /// </summary>
        private void cmnuPhoto_Popup(object sender, EventArgs e) {
            if (cmnuPhoto.SourceControl != null) {
                ImageButton btn = (object)cmnuPhoto.SourceControl as ImageButton;
                m_SelectedImageid = Convert.ToInt32(btn.Tag);
            }
        }

        /// <summary>
        /// Rebuilds the planting tab caption and the toolbar for the current tab index (0
        /// accession, 1 planting, 2 photos, 3 map, 4 azimuth as the buttons below are tied to them)
        /// and for the planting count; called after every position, tab, map-mode or list change.
        /// </summary>
        private void EnableControls() {
            UpdateCultStatusDateFormat();

            string pos;
            // With no plantings the planting tab is disabled and captioned "~"; otherwise the
            // caption is the one-based position over the count, e.g. position 1 of 5 gives "2/5".
            if (m_bsCultivation.Count == 0) {
                pos = "~";
                rtpCultivation.TabItem.Enabled = false;
                tbPrior.Visible = false;
                tbNext.Visible = false;
            }
            else if (m_bsCultivation.Count == 1) {
                pos = string.Format("1/1");
                rtpCultivation.TabItem.Enabled = true;
                tbPrior.Visible = false;
                tbNext.Visible = false;
            }
            else {
                rtpCultivation.TabItem.Enabled = true;
                pos = string.Format("{0}/{1}", m_bsCultivation.Position + 1, m_bsCultivation.Count);
                tbPrior.Visible = rtcMain.SelectedIndex != 2 && rtcMain.SelectedIndex != 0;
                tbNext.Visible = rtcMain.SelectedIndex != 2 && rtcMain.SelectedIndex != 0;
            }

            rtpCultivation.TabItem.Text = pos;
            // The caption text is black when the planting tab is active and silver otherwise.
            if (rtcMain.SelectedTab == rtpCultivation)
                rtpCultivation.TabItem.ForeColor = System.Drawing.Color.Black;
            else
                rtpCultivation.TabItem.ForeColor = System.Drawing.Color.Silver;
            // Photo buttons show only on the photos tab and only if CheckUserPermission left them
            // enabled.
            tbImage.Visible = (rtcMain.SelectedIndex == 2 && tbImage.Enabled);
            tbPhoto.Visible = (rtcMain.SelectedIndex == 2 && tbPhoto.Enabled);
            tbKeyboard.Visible = rtcMain.SelectedIndex != 3;
            tbSave.Visible = rtcMain.SelectedIndex != 3;
            // Cancel and commit appear only on the map tab while a manual edit or GPS capture is
            // running.
            tbCanceledit.Visible = (rtcMain.SelectedIndex == 3) && (gMap.EditMode || gMap.GPSMode);
            tbCommitedit.Visible = tbCanceledit.Visible;
            tbEditmapmarker.Visible = (rtcMain.SelectedIndex == 3 && !gMap.EditMode);
            // Exactly one of show and hide nearby markers is visible outside edit mode, chosen by
            // m_ShowMarkersNearby.
            tbShowMarkersnearby.Visible = (rtcMain.SelectedIndex == 3 && !gMap.EditMode && !m_ShowMarkersNearby);
            tbHideMarkersnearby.Visible = (rtcMain.SelectedIndex == 3 && !gMap.EditMode && m_ShowMarkersNearby);
            tbZoomin.Visible = (rtcMain.SelectedIndex == 3);
            tbZoomout.Visible = (rtcMain.SelectedIndex == 3);
            // The add button follows the permission for what it adds on that tab: accession write
            // on tab 0, planting write on tab 1; elsewhere it is hidden.
            if(rtcMain.SelectedIndex == 0)
            tbAdd.Visible = UserDetails.Instance.HasAccessionPermission(RoleAccess.Write);  
            else if(rtcMain.SelectedIndex == 1)
            tbAdd.Visible = UserDetails.Instance.HasCultivationPermission(RoleAccess.Write);  
            else tbAdd.Visible = false;
            
            tbAddToTask.Visible = ((rtcMain.SelectedIndex == 1 || rtcMain.SelectedIndex == 0) && tbAddToTask.Enabled);
            tbEdit.Visible = (rtcMain.SelectedIndex == 0 && tbEdit.Enabled);
            tbCalcAzimuth.Visible = (rtcMain.SelectedIndex == 4 && tbCalcAzimuth.Enabled);
        }

        /// <summary>
        /// Handles a change of the planting binding position: refreshes the "n/m" caption and
        /// toolbar and highlights the new planting's marker on the map.
        /// </summary>
        private void OnCultivationPositionChanged(Object sender, EventArgs e)
        {
            EnableControls();
            HighlightCurrentMapMarker();
        }

        private bool DoSave() {
            return DoSave(true);
        }

        /// <summary>
        /// Saves the whole accession, including its plantings and images, and returns false only
        /// when the save failed, so callers such as the closing handler can stay open.
        /// </summary>
        private bool DoSave(bool showNoChanges) {
            // Closes the open editor first; otherwise a value still being typed would not count
            // towards IsDirty or be saved.
            EndCurrentEdit();

            // Nothing changed counts as success; the warning is optional so silent callers can
            // pass false.
            if (!m_BoAccession.IsDirty) {
                if (showNoChanges)
                    tpStatus.ShowMessage(this, Resources.NoChangesToRecords, StatusType.Warning);
                return true;
            }

            try {
                // Read before Save so the thumbnails are reloaded only when images were among the
                // saved changes.
                bool imageUpdate = m_BoAccession.Taxonimages.IsDirty;

                m_BoAccession.Save();

                tpStatus.ShowMessage(this, Resources.UpdateOk, StatusType.Info);

                if (imageUpdate)
                    LoadImages();

                return true;
            }
            catch (System.Security.SecurityException err) {
                Renvaren.Controls.MessageBox.AdvancedMessageBox.Show(err.Message);
                return false;
            }
            catch (CslaCE.Validation.ValidationException) {
                StringBuilder sb = new StringBuilder("Incorrect or missing values!");
                ValidationHelper.BrokenRulesSummery(m_BoAccession, CslaCE.Validation.RuleSeverity.Error, sb);
                ValidationHelper.BrokenRulesSummery<Cultivation>(m_BoAccession.Cultivations, CslaCE.Validation.RuleSeverity.Error, sb);

                Renvaren.Controls.MessageBox.AdvancedMessageBox.Show(sb.ToString());
                return false;
            }
            catch (Exception ex) {
                FormHelper.ShowExceptionMessage(this, ex, "Error while Saving!");
                Program.LoggException("Save", ex);
                return false;
            }
        }

        private void mnuSave_Click(object sender, EventArgs e) {
   
        }

        /// <summary>
        /// When the status date item gains focus, its picker is set to the current UI culture's
        /// short date pattern.
        /// </summary>
        private void dvCultivation_ItemGotFocus(object sender, ItemEventArgs e)
        {
            if (e.item == dvcCultStatusDateTime)
            {
                if ((null != e.item.Control) && (e.item.Control is DVUIDateTimePicker))
                    (e.item.Control as DVUIDateTimePicker).Format = System.Globalization.CultureInfo.CurrentUICulture.DateTimeFormat.ShortDatePattern;
            }
        }

        /// <summary>
        /// Opens a dialog editor for the tapped planting item; nothing opens without a selected
        /// item and a current planting, for guests, or without accession write access.
        /// </summary>
        private void dvCultivation_ItemClick(object sender, ItemEventArgs e)
        {
            if (dvCultivation.SelectedItem == null || m_bsCultivation.Current == null)
                return;
            if (UserDetails.Instance.IsGuest)
                return;
            if (!UserDetails.Instance.HasAccessionPermission(RoleAccess.Write))
                return;

            Item item = dvCultivation.SelectedItem;
            Cultivation cult = m_bsCultivation.Current as Cultivation;
            // Comment items are edited in a text dialog titled "label:taxon name" and written back
            // through item.Text only on OK, so Cancel leaves the text untouched.
            if (item == dvcCultComment)
            {
                string comment = item.Text;
                string title = string.Format("{0}:{1}", item.Label, lblTaxonName.Text);
                if (dlgTexteditor.Show(this, title, ref comment) == DialogResult.OK)
                    item.Text = comment;
            }
            else if (item == dvcCultHeight)
            {
                // Each measurement is edited as a nullable decimal by ref in the calculator,
                // titled with the label and measuring unit, and stored on the planting only on OK;
                // a null value stays possible.
                decimal? _dec = cult.Height;
                if (dlgCalculator.Show(this, Settings.Instance.MeasureUnitLabelText(item.Label), ref _dec)  == DialogResult.OK)
                    cult.Height = _dec;
            }
            else if (item == dvcCultStemDiam)
            {
                decimal? _dec = cult.StemDiam;
                if (dlgCalculator.Show(this, Settings.Instance.MeasureUnitLabelText(item.Label), ref _dec)  == DialogResult.OK)
                    cult.StemDiam = _dec;
            }
            else if (item == dvcCultStemGirth)
            {
                decimal? _dec = cult.StemGirth;
                if (dlgCalculator.Show(this, Settings.Instance.MeasureUnitLabelText(item.Label), ref _dec)  == DialogResult.OK)
                    cult.StemGirth = _dec;
            }
            else if (item == dvcCultCrownN)
            {
                decimal? _dec = cult.CrownN;
                if (dlgCalculator.Show(this, Settings.Instance.MeasureUnitLabelText(item.Label), ref _dec)  == DialogResult.OK)
                    cult.CrownN = _dec;
            }
            else if (item == dvcCultCrownS)
            {
                decimal? _dec = cult.CrownS;
                if (dlgCalculator.Show(this, Settings.Instance.MeasureUnitLabelText(item.Label), ref _dec)  == DialogResult.OK)
                    cult.CrownS = _dec;
            }
            else if (item == dvcCultCrownE)
            {
                decimal? _dec = cult.CrownE;
                if (dlgCalculator.Show(this, Settings.Instance.MeasureUnitLabelText(item.Label), ref _dec)  == DialogResult.OK)
                    cult.CrownE = _dec;
            }
            else if (item == dvcCultCrownW)
            {
                decimal? _dec = cult.CrownW;
                if (dlgCalculator.Show(this, Settings.Instance.MeasureUnitLabelText(item.Label), ref _dec)  == DialogResult.OK)
                    cult.CrownW = _dec;
            }
            else if (item == dvcPropComment)
            {
                string comment = item.Text;
                string title = string.Format("{0}:{1}", item.Label, lblTaxonName.Text);
                if (dlgTexteditor.Show(this, title, ref comment) == DialogResult.OK)
                    item.Text = comment;
            }
        }

        /// <summary>
        /// Toggles GPS capture and disables the button meanwhile so a second tap cannot start or
        /// stop twice; finally re-enables it on every path, including the early return.
        /// </summary>
        private void btnStartStopGps_Click(object sender, EventArgs e) {
            btnStartStopGps.Enabled = false;
            try {
                // Checked means the tap just switched GPS on; before starting, any open map edit
                // must be resolved, and Cancel aborts the start.
                if (btnStartStopGps.Checked) {
                    if (MapIsInEditOrGpsMode(true))
                        return;
                    StartGps();
                } else
                    StopGps();
            }
            finally {
                btnStartStopGps.Enabled = true;
            }
        }
 
        /// <summary>
        /// A status date change refreshes the date display format; a status change re-evaluates the
        /// propagation fields through EnablePropagation.
        /// </summary>
        private void dvCultivation_ItemChanged(object sender, ItemEventArgs e) {
            if (e.item == dvcCultStatusDateTime)
                UpdateCultStatusDateFormat();
            else if (e.item == dvcCultStatusId)
                EnablePropagation();
        }

        /// <summary>
        /// Nesting counter: each BeginUpdateDb must be paired with one EndUpdateDb, and UpdatingDb
        /// stays true until every Begin has been matched, e.g. two Begins and one End still report
        /// true.
        /// </summary>
        private int m_UpdatingDb = 0;
        private void BeginUpdateDb() {
            m_UpdatingDb++;
        }
        private void EndUpdateDb() {
            m_UpdatingDb--;
        }
        private bool UpdatingDb {
            get { return m_UpdatingDb > 0; }
        }

        /// <summary>
        /// Pure check that never prompts; used where the map view should only be left alone, not
        /// resolved.
        /// </summary>
        private bool MapIsInEditOrGpsMode() {
            return MapIsInEditOrGpsMode(false);
        }

        /// <summary>
        /// Returns true only when an open map edit or GPS capture must block the caller; without a
        /// map (no map support on the device, or no garden map data) it always returns false.
        /// </summary>
        private bool MapIsInEditOrGpsMode(bool _askToCommit) {
            if (gMap == null)
                return false;
            if (!_askToCommit)
                return gMap.EditMode || gMap.GPSMode;

            // Yes commits and No discards the manual edit; both return false so the caller
            // continues, and only Cancel, or closing the box, returns true.
            if (gMap.EditMode) {
                DialogResult dlgRes = AdvancedMessageBox.Show(Resources.MapCoordinatesNotCommited, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                switch (dlgRes) {
                    // false skips the control refresh inside the commit because the caller goes on
                    // to change tab or state itself.
                    case DialogResult.Yes: CommitEditMapLocation(false);
                        return false;
                    case DialogResult.No: CancelEditMapLocation();
                        return false;
                    default:
                        return true;
                }
            } else if (gMap.GPSMode) {
                DialogResult dlgRes = AdvancedMessageBox.Show(Resources.GpsCoordinatesNotCommited, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                switch (dlgRes) {
                    case DialogResult.Yes: CommitGpsMapLocation(false);
                        return false;
                    case DialogResult.No: StopGps();
                        return false;
                    default:
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// With unsaved changes and the user's confirmation, the accession is reopened from its id
        /// to drop the edits while the form stays open; only a clean form is closed here.
        /// </summary>
        private void mnuCloseOrCancel_Click(object sender, EventArgs e) {
            if (m_BoAccession.IsDirty == true) {
                if (Renvaren.Controls.MessageBox.AdvancedMessageBox.Show(Resources.CancelChanges, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    OpenAccession(m_BoAccession.AccId, 0, AccessionLookupMode.Default, true);
            }
            else {
                this.Close();
            }
        }

        #endregion

        /// <summary>
        /// Blocks closing while a map edit is unresolved and while unsaved changes are neither
        /// saved nor discarded.
        /// </summary>
        private void fmCultivation_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (MapIsInEditOrGpsMode(true))
            {
                rtcMain.SelectedIndex = 3;
                e.Cancel = true;
                return;
            }
            if (m_BoAccession.IsDirty)
            {
                DialogResult res = Renvaren.Controls.MessageBox.AdvancedMessageBox.Show(Resources.SaveBeforeClose, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                // Yes closes only if the save succeeds; No closes and discards; Cancel keeps the
                // form open.
                if (res == DialogResult.Yes)
                    e.Cancel = !DoSave();
                else
                    e.Cancel = (res == DialogResult.Cancel);
            }
            else e.Cancel = false;

        }

        private void alCultivations_LinkClick(object sender, Renvaren.Controls.AdvancedList.LinkEventArgs e)
        {

        }

        /// <summary>
        /// Shows the selected photo read-only; it needs the same full-image load as editing,
        /// because the viewer reads the shared image file.
        /// </summary>
        private void mnuPhotoView_Click(object sender, EventArgs e)
        {
            TaxonImage img = this.SelectedTaxonImage;
            if (!CanWorkWithPhotos())
                return;

            if (!img.LoadImageFull()) {
                tpStatus.ShowMessage(this, Resources.FullImageNotAvailable, StatusType.Warning);
                return;
            }

            using (Renvaren.Controls.ImageBox.CompactImage arc = new Renvaren.Controls.ImageBox.CompactImage()) {
                arc.Load(TaxonImage.ImageFileName, System.Drawing.Color.Black,
                    Renvaren.Controls.ImageBox.LoadOptions.PreloadImage, fmImage.ImageBoxSize);

                string comment = img.Comment;
                EditImage(arc, img, ImageEditMode.View, TaxonImage.ImageFileName);
            }
        }

        /// <summary>
        /// Any accession item change refreshes the determination date format.
        /// </summary>
        private void dvAccession_ItemChanged(object sender, ItemEventArgs e)
        {
            UpdateDetDateFormat();
        }

        private void DoShowHelp() {
            Help.ShowHelp(this, @"IrisPda.htm#accession");
        }

        private void fmCultivation_HelpRequested(object sender, HelpEventArgs hlpevent) {
            DoShowHelp();
        }

        private void mnuBack_Click(object sender, EventArgs e) {
           
        }

        private void mnuHelp_Click(object sender, EventArgs e) {
            DoShowHelp();
        }

        private void mnuContext_Popup(object sender, EventArgs e) {

        }

        /// <summary>
        /// A tab change refreshes toolbar visibility and reloads the map markers.
        /// </summary>
        private void rtcMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableControls();
            LoadMarkers();
        }

        private void mainToolbar_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Single dispatcher for the toolbar: the entered item is matched by reference against each
        /// button field.
        /// </summary>
        private void mainToolbar_ItemEntered(object sender, EventArgs e)
        {
            if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbBack) {
                DoBack();
            }
            else if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbKeyboard) {
                KeyboardHelper.ToggleVisibility(mainKeyboard);
            }
            else if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbSave) {
                DoSave();
            }
            else if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbNext) {
                GotoNextCultivation();
            }
            else if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbPrior) {
                GotoPriorCultivation();
            }
            else if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbPhoto) {
                AddImageFromCamera();
            }
            else if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbImage) {
                AddImageFromFile();
            }
            else if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbZoomin) {
                // Zooming recentres on the current planting only outside edit or GPS mode, so the
                // position being placed is not moved away from.
                gMap.Zoom = gMap.Zoom + 1;
                if (!MapIsInEditOrGpsMode())
                    gMap.CenterToMarkerCurrent();
            }
            else if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbZoomout) {
                gMap.Zoom = gMap.Zoom - 1;
                if (!MapIsInEditOrGpsMode())
                    gMap.CenterToMarkerCurrent();
            }
            else if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbEditmapmarker) {
                // Starting an edit or toggling nearby markers first resolves any open edit; Cancel
                // leaves things as they are.
                if (MapIsInEditOrGpsMode(true))
                    return;
                BeginEditMapLocation();
            }
            else if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbShowMarkersnearby) {
                if (MapIsInEditOrGpsMode(true))
                    return;
                MarkersNearby(true);
            }
            else if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbHideMarkersnearby) {
                if (MapIsInEditOrGpsMode(true))
                    return;
                MarkersNearby(false);
            }
            else if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbCanceledit) {
                // Cancel and commit act on whichever mode is running; GPS is checked first.
                if (gMap.GPSMode) {
                    StopGps();
                }
                else if (gMap.EditMode) {
                    CancelEditMapLocation();
                }
            }
            else if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbCommitedit) {
                if (gMap.GPSMode) {
                    CommitGpsMapLocation();
                }
                else if (gMap.EditMode) {
                    CommitEditMapLocation();
                }
            }
            else if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbAdd) {
                AddNewAccessionItem(true);
            }
            else if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbAddToTask) {
                addToEvent();
            }
            else if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbEdit) {
                EditAccession();
            }
            else if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbCalcAzimuth) {
                CalculateByAzimuth();
            }
        }

        private void MarkersNearby(bool loadnow) {
            MarkersNearby(loadnow, true);
        }

        /// <summary>
        /// Shows or hides the other plantings around the current planting's place; a count of zero
        /// loaded means there are no coordinates in the area and gives a warning.
        /// </summary>
        private void MarkersNearby(bool loadnow, bool _enableContols) {
            // Does nothing without plantings, since the area comes from the current planting.
            if (m_BoAccession.Cultivations.Count == 0)
                return;

            if (loadnow) {
                // The wait cursor is restored in finally even if loading throws.
                Cursor.Current = Cursors.WaitCursor;
                try {
                    if (0 == gMap.LoadPlantingForArea((m_bsCultivation.Current as Cultivation).PlaceId.Value, (m_bsCultivation.Current as Cultivation).AccId))
                        tpStatus.ShowMessage(this, Resources.MapNoCoordinatesInArea, StatusType.Warning);
                }
                finally {
                    Cursor.Current = Cursors.Default;
                }
            }
            else
                gMap.HideMapmarkersForArea();
            // Recorded after loading so EnableControls offers the opposite button next time.
            m_ShowMarkersNearby = loadnow;
            if (_enableContols)
                EnableControls();
        }

        /// <summary>
        /// Adds the accession to a task; with no plantings the planting argument is null, otherwise
        /// the current planting is passed.
        /// </summary>
        private void addToEvent() {
            if (m_BoAccession.Cultivations.Count == 0)
                dlgAddToCollEvent.AddToEvent(this, m_BoAccession, null);
            else
                dlgAddToCollEvent.AddToEvent(this, m_BoAccession, (m_bsCultivation.Current as Cultivation));
        }

        /// <summary>
        /// Creates a planting at a chosen location and returns false if either the question or the
        /// location dialog is cancelled.
        /// </summary>
        private bool AddNewAccessionItem(bool askBeforeContinue) {
            if (askBeforeContinue && AdvancedMessageBox.Show(Resources.AddNewAccessionItemQuestion, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.OK)
                return false;
            dlgLocation.LocationDetails loc = new dlgLocation.LocationDetails();
            if (dlgLocation.Instance(this).SelectLocation(this, loc) != DialogResult.OK)
                return false;
            // AddNew appends to the binding source; PlaceId is set before InitNew, which receives
            // the owning accession.
            object newItem = m_bsCultivation.AddNew();
            Cultivation cult = newItem as Cultivation;
            cult.PlaceId = loc.PlaceID;
            cult.InitNew(m_BoAccession);
            // Enabling before moving ensures the planting tab is enabled when the count goes from
            // 0 to 1, before the tab is selected.
            EnableControls();
            m_bsCultivation.MoveLast();
            rtcMain.SelectedIndex = 1;
            // Processes pending messages so the tab switch is drawn before focus is set on the
            // status item.
            Application.DoEvents();
            dvcCultStatusId.SetFocus(true);
            return true;
        }

        private void EditAccession()
        {
            fmAccession.Instance(this).EditAccession(this, this.m_BoAccession);
        }

        /// <summary>
        /// Editing is by panning, with a hint, or with a movable marker whose direction buttons are
        /// shown; CancelEditMapLocation must follow the same branch to undo it.
        /// </summary>
        private void BeginEditMapLocation() {
            if (EditMapByPanning) {
                tpStatus.ShowMessage(this, Resources.EditMapNotification, StatusType.Info);
                gMap.BeginEditByPanning();
            }
            else {
                gMap.BeginEditMapLocation();
                ShowMapEditControls(true);
            }
            EnableControls();
        }

        private void CancelEditMapLocation() {
            if (EditMapByPanning)
                gMap.CancelEditByPanning();
            else {
                gMap.CancelEditMapLocation();
                ShowMapEditControls(false);
            }
            EnableControls();
        }

        private void CommitEditMapLocation() {
            CommitEditMapLocation(true);
        }

        /// <summary>
        /// Stores the edited map position on the current planting and, when the map accepts it,
        /// copies latitude and longitude into the decimal-degree editors.
        /// </summary>
        private void CommitEditMapLocation(bool _updateControls) {
            if (gMap.CommitEditMapLocation(m_bsCultivation.Current as Cultivation,m_SearchMap)) {
                try {
                    edtCoordLatDD.Value = Convert.ToDecimal(gMap.EditPosition.Lat);
                    edtCoordLongDD.Value = Convert.ToDecimal(gMap.EditPosition.Lng);
                }
                catch (Exception ex) {
                    FormHelper.ShowExceptionMessage(this, ex, "An error has occured while commiting map location!");
                    Program.LoggException("CommitEditMapLocation", ex);
                }
            }
            // false is passed from the unsaved-edit prompt, whose caller updates the UI itself.
            if (_updateControls) {
                ShowMapEditControls(false);
                EnableControls();
            }
        }

        /// <summary>
        /// Shows the keyboard directly above the toolbar, e.g. a 320-pixel screen with a 26-pixel
        /// toolbar puts its bottom at 294, and sizes the placeholder panel to match so the layout
        /// keeps room for it.
        /// </summary>
        private void mainKeyboard_VisibilityChanged(object sender, EventArgs e) {
            if (mainKeyboard.Visible) {
                mainKeyboard.Language = Settings.Instance.KeyboardLanguage;
                mainKeyboard.Bottom = Screen.PrimaryScreen.Bounds.Height - mainToolbar.Height;
                pnlKeyboard.Size = mainKeyboard.Size;
                pnlKeyboard.Visible = true;
            }
            else {
                pnlKeyboard.Visible = false;
            }
        }

        /// <summary>
        /// A list button tap selects that planting and opens its tab; the list rows must be in the
        /// same order as the binding source for the index to match.
        /// </summary>
        private void alCultivations_ButtonClick(object sender, Renvaren.Controls.AdvancedList.CellEventArgs e)
        {
            m_bsCultivation.Position = e.RowIndex;
            rtcMain.SelectedIndex = 1;
        }

        /// <summary>
        /// Each arrow moves the edit marker one step in its compass direction, with the step size
        /// from the precision setting.
        /// </summary>
        private void btnMapMoveNorth_Click(object sender, EventArgs e) {
            gMap.MoveEditMarker(GMap.NET.GPS.CompassDirection.North, MarkerMoveMillimeters());
        }

        private void btnMapMoveEast_Click(object sender, EventArgs e) {
            gMap.MoveEditMarker(GMap.NET.GPS.CompassDirection.East, MarkerMoveMillimeters());
        }

        private void btnMapMoveWest_Click(object sender, EventArgs e) {
            gMap.MoveEditMarker(GMap.NET.GPS.CompassDirection.West, MarkerMoveMillimeters());
        }

        private void btnMapMoveSouth_Click(object sender, EventArgs e) {
            gMap.MoveEditMarker(GMap.NET.GPS.CompassDirection.South, MarkerMoveMillimeters());
        }

        /// <summary>
        /// Doubles the step for each precision level above 1: level 1 gives 250 mm, 2 gives 500 mm,
        /// 3 gives 1000 mm.
        /// </summary>
        private double MarkerMoveMillimeters() {
            return 250 << ((int)cbMapMovePrecision.Value - 1);
        }

        /// <summary>
        /// Formats the step in metres to one optional decimal, e.g. 500 mm gives "~0.5m" and 1000
        /// mm gives "~1m"; the division is in double because the millimetre value is a double.
        /// </summary>
        private string MarkerMoveMeters() {
            double meters = MarkerMoveMillimeters() / 1000;
            return string.Format("~{0:0.#}m", meters);
        }
    }
}
