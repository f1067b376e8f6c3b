/*
 * Keeps one reusable dialog that computes a destination latitude and longitude from a chosen
 * survey point, a bearing and a distance. Callers use CalculateByAzimuthDistance, which fetches or
 * creates the shared instance, resets it with Clear, sets the distance unit and shows it modally.
 * On OK, the computed values are copied back through the ref arguments. Bearing and distance come
 * from the calculator dialog and are held in fields. btnCalculate_Click combines them with the
 * selected point's coordinates and stores the result, and UpdateControls mirrors all fields into
 * the boxes. ReleaseResources disposes the instance unless it is on the call stack, and OnDispose
 * then clears the static reference.
 */
using System;
using System.Windows.Forms;
using IrisPda.Properties;
using Renvaren.Controls.CommonControls;
using IrisPda.Data;
using Renvaren.Controls.NumericUpDown;
using Pellavo.Data.Rules;
using IrisPda.Data.GeoCoord;

namespace IrisPda.UI
{
    public partial class dlgCalcCoordinates : Form
    {
        /// <summary>
        /// Shared instance, created lazily by Instance and set back to null by OnDispose when this
        /// form is disposed.
        /// </summary>
        private static dlgCalcCoordinates m_Instance;

        // Status message tooltip
        private StatusTooltip tpStatusTip;

        /// <summary>
        /// Bearing in degrees, limited to 0–360 by EditAzimuth; zero means not entered, both for
        /// display and for validation.
        /// </summary>
        private double m_Azimuth;
        /// <summary>
        /// Distance in the unit chosen by DistanceType, limited to 0–10000 by EditDistance; zero
        /// means not entered.
        /// </summary>
        private double m_Distance;

        /// <summary>
        /// Result of the last Calculate; it stays 0 until a calculation succeeds, so OK without
        /// calculating returns 0 and 0.
        /// </summary>
        private decimal m_latitude;
        public decimal Latitude
        {
            get { return m_latitude; }
        }

        private decimal m_longitude;
        public decimal Longitude
        {
            get { return m_longitude; }
        }


        /// <summary>
        /// Runs before every showing so a reused instance doesn't carry over the previous run; the
        /// selected reference point is not reset.
        /// </summary>
        public void Clear()
        {
            m_longitude = 0;
            m_latitude = 0;
            m_Distance = 0;
            m_Azimuth = 0;

            UpdateControls();
        }

        private AzimuthDistanceType m_DistanceType;
        public AzimuthDistanceType DistanceType
        {
            get { return m_DistanceType; }
            set
            {
                // The label is rewritten only when the unit changes, so repeated calls with the
                // same unit leave it untouched.
                if (value != m_DistanceType)
                {
                    m_DistanceType = value;
                    switch (m_DistanceType)
                    {
                        case AzimuthDistanceType.InMeters:
                            // DistanceLabel is a format string whose {0} gets the unit
                            // abbreviation; EditDistance also uses the resulting text as the
                            // calculator title.
                            lblDistance.Text = string.Format(Resources.DistanceLabel, "m");
                            break;

                        case AzimuthDistanceType.InFeet:
                            lblDistance.Text = string.Format(Resources.DistanceLabel, "ft");
                            break;

                        default:
                            lblDistance.Text = string.Format(Resources.DistanceLabel, "?");
                            break;
                    }
                }
            }
        }


        private void mainToolbar_ItemEntered(object sender, EventArgs e)
        {
            // Dispatches on which toolbar item object is selected, not on its position.
            if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbKeyboard)
            {
                KeyboardHelper.ToggleVisibility(mainKeyboard);
            }

            else if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbOk)
            {
                CommitChanges();
            }

            else if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbCancel)
            {
                CancelChanges();
            }
        }


        public dlgCalcCoordinates()
        {
            InitializeComponent();

            // Initialize the tooltip
            tpStatusTip = new StatusTooltip();
            Controls.Add(tpStatusTip);

            // BGIS813 - add o-toolbar icons
            ControlImageHelper.AssignImage(tbCancel, "Toolbar.Back");
            // The keyboard item starts hidden, so the keyboard branch of mainToolbar_ItemEntered
            // only runs if it is made visible.
            tbKeyboard.Visible = false; 

            ControlImageHelper.AssignImage(tbKeyboard, "Toolbar.Keyboard");
            ControlImageHelper.AssignImage(tbOk, "Toolbar.Save");
            ControlImageHelper.AssignImage(tbOk, "Toolbar.Confirm");
            ControlImageHelper.AssignImage(tbCancel, "Toolbar.Cancel");
            ControlImageHelper.AssignImage(btnCalculate, "Buttons.Process");

            mainKeyboard.TapNotification = Settings.Instance.KeyboardTapTapNotification;

            // Destructor
            components.Add(new Disposer(OnDispose));

            // Runs once per instance, so a reused dialog keeps the same data source.
            BindControls();
        }

        private void OnDispose(bool disposing)
        {
            // Clears the static only when it still points at this form, so disposing any other
            // instance leaves the shared one in place.
            if (m_Instance == this)
            {
                m_Instance = null;
            }
        }

        public static void DisposeInstance()
        {
            if (m_Instance != null)
            {
                m_Instance.Dispose();
            }
        }

        public static void ReleaseResources()
        {
            // Skipped while a dlgCalcCoordinates is on the call stack, so a dialog still in use is
            // not disposed.
            if (!FormHelper.IsInCallStack(typeof(dlgCalcCoordinates)))
            {
                DisposeInstance();
            }
        }

        /// <summary>
        /// Reuses the instance but re-points Owner at each caller; the wait cursor covers only the
        /// first construction.
        /// </summary>
        private static dlgCalcCoordinates Instance(Form _owner)
        {
            if (m_Instance == null)
            {
                Cursor.Current = Cursors.WaitCursor;
                m_Instance = new dlgCalcCoordinates();

                m_Instance.Owner = _owner;
                Cursor.Current = Cursors.Default;
            }
            else
            {
                m_Instance.Owner = _owner;
            }

            return m_Instance;
        }

        /// <summary>
        /// Returns true and overwrites latitude and longitude only on OK; on cancel the caller's
        /// ref values are left as they were.
        /// </summary>
        public static bool CalculateByAzimuthDistance(Form sender, ref decimal latitude, ref decimal longitude, AzimuthDistanceType distance)
        {
            dlgCalcCoordinates dlg = Instance(sender);
            dlg.Clear();
            dlg.DistanceType = distance;

            // m_Instance is the same object as dlg here.
            if (FormHelper.ShowDialogEx(m_Instance, sender) == DialogResult.OK)
            {
                latitude = dlg.Latitude;
                longitude = dlg.Longitude;

                return true;
            }

            return false;
        }

        private void BindControls()
        {
            cboPlaceId.DisplayMember = "PlaceName";
            cboPlaceId.ValueMember = "PlaceId";
            cboPlaceId.DataSource = CodeResultSets.CultPlaceSurveyPoints;
        }


        #region Keyboard support

        private void mainKeyboard_VisibilityChanged(object sender, EventArgs e)
        {
            if (mainKeyboard.Visible == true)
            {
                mainKeyboard.Language = Settings.Instance.AlternativeKeyboardLanguage;
                // Aligns the keyboard's bottom edge with the toolbar's top, measured from the full
                // screen height.
                mainKeyboard.Bottom = Screen.PrimaryScreen.Bounds.Height - mainToolbar.Height;
            }
        }


        #endregion Keyboard support


        private void CommitChanges()
        {
            // Setting DialogResult before Close makes the modal call report OK.
            DialogResult = DialogResult.OK;

            Close();
        }

        private void CancelChanges()
        {
            DialogResult = DialogResult.Cancel;

            Close();
        }

        private void dlgCalcCoordinates_KeyDown(object sender, KeyEventArgs e)
        {
            tpStatusTip.HideNow();

            // Maps the key through settings: Accept commits only while tbOk is enabled, and Close
            // is marked handled.
            switch (Settings.Instance.KeyCodeOperation(e.KeyCode))
            {
                case CustomKeyOperation.Ok:
                    if (tbOk.Enabled)
                    {
                        CommitChanges();
                    }
                    break;

                case CustomKeyOperation.Back:
                    CancelChanges();
                    e.Handled = true;
                    break;
            }
        }

        private void edtDistance_ButtonClick(object sender, TouchTextBoxButtonEventArgs e)
        {
            EditDistance();
        }

        private void EditDistance()
        {
            double? distance = m_Distance;
            // Limits input to 2 decimals within 0–10000; on cancel the previous distance is kept.
            if (dlgCalculator.Show(this, lblDistance.Text, ref distance, 2, 0, 10000) == DialogResult.OK)
            {
                m_Distance = (double)distance;
                UpdateControls();
            }
        }

        private void edtAzimuth_ButtonClick(object sender, TouchTextBoxButtonEventArgs e)
        {
            EditAzimuth();
        }

        private void EditAzimuth()
        {
            double? azimuth = m_Azimuth;
            if (dlgCalculator.Show(this, lblAzimuth.Text, ref azimuth, 2, 0, 360) == DialogResult.OK)
            {
                m_Azimuth = (double)azimuth;
                UpdateControls();
            }
        }

        private void UpdateControls()
        {
            // Zero is shown as an empty box, for example 12.5 becomes "12.50" and 0 becomes "".
            edtDistance.Text = m_Distance > 0 ? string.Format("{0:0.00}", m_Distance) : "";
            edtAzimuth.Text = m_Azimuth > 0 ? string.Format("{0:0.00}", m_Azimuth) : "";

            edtLatitude.Value = m_latitude;
            edtLongitude.Value = m_longitude;
        }

        private void btnCalculate_Click(object sender, EventArgs e)
        {
            // Validate input
            if (cboPlaceId.SelectedValue == null || m_Azimuth == 0 || m_Distance == 0)
            {
                tpStatusTip.ShowMessage(this, Resources.AzimuthCalcFieldsMissing, StatusType.Warning);
                return;
            }
            // Coordinates are read from the DataSource resultset object, positioned on the selected
            // row (the combo lists the rows in the result set's order).
            CultPlace_Resultset dr = (CultPlace_Resultset) cboPlaceId.DataSource;
            dr.ReadAbsolute(cboPlaceId.SelectedIndex);
            if (dr.CoordLatDDisDBNull || dr.CoordLongDDisDBNull)
            {
                tpStatusTip.ShowMessage(this, Resources.SurveyPointMissingCoordinates, StatusType.Warning);
                return;
            }

            // Coordinates are ordered latitude then longitude, and the result array uses the same
            // order.
            double[] dFromCoord, dDestCoord;
            dFromCoord = new double[] {dr.CoordLatDD, dr.CoordLongDD};

            // Calculate  
            dDestCoord = AzimuthDistance.GetDestCoord(dFromCoord, m_Distance, m_Azimuth, m_DistanceType);

            // Converted to decimal for the Latitude and Longitude properties and the numeric
            // boxes.
            m_latitude = Convert.ToDecimal(dDestCoord[0]);
            m_longitude = Convert.ToDecimal(dDestCoord[1]);

            UpdateControls();
        }

        private void edtDistance_Click(object sender, EventArgs e)
        {
            EditDistance();
        }

        private void edtAzimuth_Click(object sender, EventArgs e)
        {
            EditAzimuth();
        }
    }
}
