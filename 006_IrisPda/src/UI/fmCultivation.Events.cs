/*
 * Handles the events of the cultivation editing form. The bound record is always read through
 * m_bsCultivation.Current. Key presses are mapped through Settings.Instance.KeyCodeOperation to
 * four actions: save and close, step to the next or prior record, or close. Measurement items have
 * their validated text replaced by the matching string property of the record. The coordinate and
 * altitude buttons open a calculator dialog for users who may edit, write the result back to the
 * editor, and, for coordinates, refresh the map marker. On close, the map markers and GPS are
 * released, and while the form is open a timer stops the device from idling.
 */
using System;
using System.Windows.Forms;
using Renvaren.Controls.CommonControls;
using Renvaren.Controls.AdvancedList;
using Renvaren.Controls.OutlookControls;
using Renvaren.Controls.SmartGrid;
using Renvaren.Controls.AdvancedTree;
using Renvaren.Controls.AdvancedComboBox;
using Renvaren.Controls.DetailView;
using IrisPda.Data;
using Renvaren.Controls.ScrollBar;
using Renvaren.Controls.MessageBox;
using OpenNETCF.Net;



namespace IrisPda.UI
{
	/// <summary>
	/// Cultivation creation/editing form
	/// </summary>
	public partial class fmCultivation : System.Windows.Forms.Form
	{
        private void cbMapMovePrecision_ValueChanged(object sender, EventArgs e)
        {
            // The label always shows the text returned by MarkerMoveMeters, recomputed on every
            // change of the precision control.
            lblMapMovePrecision.Text = this.MarkerMoveMeters();
        }

        private void mnuMapPrefetch_Click(object sender, EventArgs e)
        {
            this.DoPrefetchMapLayers();
        }
        
        private void DoPrefetchMapLayers()
        {
            Renvaren.Controls.MessageBox.AdvancedMessageBox.Show("Prefetching of Map Layers is not supported!");
        }

        private void fmCultivation_Closed(object sender, EventArgs e)
        {
            // Without a map (no map and GPS support, or no garden map data) nothing is hidden or
            // stopped here.
            if (gMap != null)
            {
                gMap.HideAllPlantMarkers();
                this.StopGps();
                this.MarkersNearby(false, false);
            }
        }

        private void timerKeepAlive_Tick(object sender, EventArgs e)
        {
            // Resets the Windows CE system idle timer on each tick, so the device does not suspend
            // while the form stays open.
            Native.SystemIdleTimerReset();
        }


        private void fmCultivation_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key press first hides the tooltip, even keys that are not mapped to an
            // operation.
            this.toolTip1.Hide();
            switch (Settings.Instance.KeyCodeOperation(e.KeyCode))
            {
                case CustomKeyOperation.Ok:
                    // The key is marked handled only when the save succeeds, so after a failed
                    // save it bubbles up like an unmapped key.
                    e.Handled = this.DoDefaultOperation();
                    break;
                case CustomKeyOperation.ScrollDown:
                    this.DoScroll(true);
                    e.Handled = true;
                    break;
                case CustomKeyOperation.ScrollUp:
                    this.DoScroll(false);
                    e.Handled = true;
                    break;
                case CustomKeyOperation.Back:
                    this.DoBack();
                    e.Handled = true;
                    break;
                //other: the event is let bubble up
            }
        }

        private bool DoDefaultOperation()
        {
            // The form closes only after a successful save, and a false result leaves the form
            // open on the current record.
            if (this.DoSave(false)) { base.Close(); return true; }
            return false;
        }

        private void DoScroll(bool down)
        {
            // True steps to the next cultivation and false to the prior one; the key handler
            // passes true for ScrollDown and false for ScrollUp.
            if (down) { this.GotoNextCultivation(); }
            else { this.GotoPriorCultivation(); }
        }

        private void DoBack()
        {
            this.Close();
        }

        private void dvcCultStatusDateTime_GotFocus(object sender, Renvaren.Controls.DetailView.ItemEventArgs e)
        {
            
        }

        private void dvcCultStatusDateTime_LostFocus(object sender, Renvaren.Controls.DetailView.ItemEventArgs e)
        {
            
        }

        private void fmCultivation_Paint(object sender, PaintEventArgs e)
        {
        }

        private void dvCultivation_ItemValidating(object sender, Renvaren.Controls.DetailView.ValidatingEventArgs e)
        {
            // For the seven measurement items, the new text is replaced with the current
            // Cultivation's string for that measurement, and every other item keeps the text
            // entered. If Current is not a Cultivation, the cast yields null.
            if (e.item == this.dvcCultHeight)
            {
                e.NewText = (m_bsCultivation.Current as Cultivation).HeightString;
            }
            else if (e.item == this.dvcCultStemDiam)
            {
                e.NewText = (m_bsCultivation.Current as Cultivation).StemDiamString;
            }
            else if (e.item == this.dvcCultStemGirth)
            {
                e.NewText = (m_bsCultivation.Current as Cultivation).StemGirthString;
            }
            else if (e.item == this.dvcCultCrownN)
            {
                e.NewText = (m_bsCultivation.Current as Cultivation).CrownNString;
            }
            else if (e.item == this.dvcCultCrownS)
            {
                e.NewText = (m_bsCultivation.Current as Cultivation).CrownSString;
            }
            else if (e.item == this.dvcCultCrownE)
            {
                e.NewText = (m_bsCultivation.Current as Cultivation).CrownEString;
            }
            else if (e.item == this.dvcCultCrownW)
            {
                e.NewText = (m_bsCultivation.Current as Cultivation).CrownWString;
            }
        }

        private void btnEditLat_Click(object sender, EventArgs e)
        {
            // The checks run in order: no current record, guest user, then missing Edit
            // permission. Each one returns silently without opening the dialog.
            if (m_bsCultivation.Current == null) { return; }
            if (UserDetails.Instance.IsGuest) { return; }
            if (!UserDetails.Instance.HasAccessionPermission(RoleAccess.Write)) { return; }

            decimal? latitude = edtCoordLatDD.Value;
            // The dialog edits the nullable latitude by reference and uses the label text as its
            // caption; the value is written back only when OK is chosen.
            if (dlgCalculator.Show(this, lblCoordLat.Text, ref latitude, 6) == DialogResult.OK)
            {
                // A cleared value comes back as null and is stored as 0 rather than left empty.
                edtCoordLatDD.Value = latitude.HasValue ? latitude.Value : 0m;
                // The marker is refreshed only once the map exists and has loaded, so edits made
                // before loading change only the editor.
                if (gMap != null && gMap.HasLoaded)
                {
                    gMap.UpdateCurrentMarker(m_bsCultivation.Current as Cultivation);
                }
            }
        }

        private void btnEditLong_Click(object sender, EventArgs e)
        {
            if (m_bsCultivation.Current == null) { return; }
            if (UserDetails.Instance.IsGuest) { return; }
            if (!UserDetails.Instance.HasAccessionPermission(RoleAccess.Write)) { return; }

            decimal? longitude = edtCoordLongDD.Value;
            // Follows the same steps as the latitude button, but for the longitude editor and
            // label.
            if (dlgCalculator.Show(this, lblCoordLong.Text, ref longitude, 6) == DialogResult.OK)
            {
                edtCoordLongDD.Value = longitude.HasValue ? longitude.Value : 0m;
                if (gMap != null && gMap.HasLoaded)
                {
                    gMap.UpdateCurrentMarker(m_bsCultivation.Current as Cultivation);
                }
            }
        }

        private void btnEditAltitude_Click(object sender, EventArgs e)
        {
            if (m_bsCultivation.Current == null) { return; }
            if (UserDetails.Instance.IsGuest) { return; }
            if (!UserDetails.Instance.HasAccessionPermission(RoleAccess.Write)) { return; }

            decimal? altitude = edtAltitude.Value;
            // Unlike the coordinate buttons, this call omits the trailing 6, and no map marker is
            // updated after an altitude change.
            if (dlgCalculator.Show(this, lblAltitude.Text, ref altitude) == DialogResult.OK)
            {
                // As with the coordinates, a cleared altitude is stored as 0.
                edtAltitude.Value = altitude.HasValue ? altitude.Value : 0m;
            }
        }

        private void lblTaxonName_ParentChanged(object sender, EventArgs e)
        {

        }

		/// <summary>
		/// Cleans up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer-created components are disposed only on an explicit dispose and only if
            // any were created; the base dispose always runs afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

	}
}
