/*
 * A single shared dialog, created on demand by Instance and reused until disposed, lists places
 * from CodeResultSets.CultPlaceByCodeTree and runs in one of two modes chosen by the public method
 * that shows it. SelectLocation shows the confirm button, hides each row's add button, and copies
 * the chosen row into a LocationDetails on OK. AddLocationEntries does the reverse and, while the
 * dialog is modal, adds each chosen place to the given CollEvent. Whether tbConfirm is visible is
 * the mode flag that the key and toolbar handlers read. The list is bound once on first load and
 * can be rebound through ReconnectInstance.
 */
namespace IrisPda.UI {
    using System;
    using System.Windows.Forms;
    using Renvaren.Controls.DetailView;
    using Renvaren.Controls.SmartGrid;
    using Renvaren.Controls.AdvancedList;
    using Renvaren.Controls.AdvancedTree;
    using Renvaren.Controls.CommonControls;
    using IrisPda.Data;
    using IrisPda.UI.Extentions;


    public partial class dlgLocation : Form {
        /// <summary>
        /// Carries the chosen place back to the caller of SelectLocation: filled from the selected
        /// row on OK, cleared otherwise.
        /// </summary>
        public class LocationDetails {
            public int? PlaceID { get; set; }
            public string PlaceName { get; set; }
            public string PlaceCodeTree { get; set; }

            /// <summary>
            /// A new object starts in the same state as a cancelled selection: null ID and empty
            /// strings.
            /// </summary>
            public LocationDetails() {
                Clear();
            }

            public void Clear() {
                this.PlaceID = null;
                this.PlaceName = string.Empty;
                this.PlaceCodeTree = string.Empty;
            }
        }

        #region Fields

        /// <summary>
        /// Set only while AddLocationEntries has the dialog open; while it is null,
        /// AddSelectedLocation does nothing.
        /// </summary>
        private CollEvent m_CollEvent;

        /// <summary>
        /// The one shared dialog; OnDispose clears it so the next Instance call builds a new form.
        /// </summary>
        private static dlgLocation m_Instance;

        StatusTooltip tpStatus;

        #endregion

        #region Construct/Destruct

        public dlgLocation() {
            this.InitializeComponent();

            this.tpStatus = new StatusTooltip();
            this.Controls.Add(this.tpStatus);

            ControlImageHelper.AssignImage(this.tbBack, "Toolbar.Back");
            ControlImageHelper.AssignImage(this.tbConfirm, "Toolbar.Confirm");
            // Hidden by default; each show method sets it, and its visibility decides the mode for
            // keys and the toolbar.
            this.tbConfirm.Visible = false;

            ControlImageHelper.AssignSmallImage(this.tcsSelect, "Buttons.PlusSml");

            this.mainKeyboard.TapNotification = Settings.Instance.KeyboardTapTapNotification;
            KeyboardHelper.SetVisible(this.mainKeyboard, false);

            // Added to components so that, when Dispose disposes components, OnDispose can clear
            // the singleton reference.
            this.components.Add(new Disposer((disposing) => this.OnDispose(disposing)));
        }

        #endregion

        #region Methods

        private void BindControls() {
            // A set DataSource means binding already ran for this form, so a later Load leaves the
            // list as it is.
            if (this.alLocations.DataSource != null) {
                return;
            }

            //Clear grid
            this.alLocations.DataRows.Clear();
            Cursor.Current = Cursors.WaitCursor;

            //Specify column mappings
            this.tcdPlaceCodeTree.CellSource.ColumnName = "PlaceCodeTree";
            this.tcdPlaceName.CellSource.ColumnName = "PlaceName";
            this.tcsPlaceCodeTree.CellSource.ColumnName = "PlaceCodeTree";
            this.tcsPlaceName.CellSource.ColumnName = "PlaceName";

            this.BindDataSources();

            Cursor.Current = Cursors.Default;
        }
        
        private void BindDataSources() {
            // Called on its own by ReconnectInstance to reattach the list without redoing the
            // column mappings.
            this.alLocations.DataSource = CodeResultSets.CultPlaceByCodeTree;
        }

        #endregion

        #region Members of IDisposable

        protected void OnDispose(bool disposing) {
            // Clears the static only when it still points at this form, so disposing another
            // dlgLocation leaves the current instance alone.
            if (m_Instance == this) {
                m_Instance = null;
            }
        }

        #endregion

        #region Singleton Pattern

        /// <summary>
        /// Destroys the singleton instance.
        /// </summary>
        public static void DisposeInstance() {
            //Destroy singleton instance
            if (m_Instance != null) {
                m_Instance.Dispose();
            }
        }

        /// <summary>
        /// Does nothing when no dialog exists yet.
        /// </summary>
        public static void ReconnectInstance() {
            if (m_Instance != null) {
                m_Instance.BindDataSources();
            }
        }

        /// <summary>
        /// Returns an instance of this form.
        /// </summary>
        /// <returns>returns an instance of this form.</returns>
        public static dlgLocation Instance(Form _owner) {
            if (m_Instance == null) {
                Cursor.Current = Cursors.WaitCursor;

                m_Instance = new dlgLocation();
                m_Instance.Owner = _owner;

                Cursor.Current = Cursors.Default;
            }
            else {
                // Owner is reassigned on every call, so the reused dialog opens over whichever
                // form asked for it.
                m_Instance.Owner = _owner;
            }

            return m_Instance;
        }

        /// <summary>
        /// Destroys the singleton instance unless this form is in the call stack.
        /// </summary>
        public static void ReleaseResources() {
            // Disposal is skipped while FormHelper reports a dlgLocation in the call stack.
            if (FormHelper.IsInCallStack(typeof(dlgLocation)) == false)
                DisposeInstance();
        }

        #endregion

        #region Show modal dialog

        public void AddLocationEntries(Form sender, CollEvent _event) {
            KeyboardHelper.SetVisible(this.mainKeyboard, false);
            this.tbConfirm.Visible = false;

            // Set before the modal show and reset after it returns, so rows are added to this
            // event only while the dialog is open.
            this.m_CollEvent = _event;
            this.tcsSelect.Visible = true;
            FormHelper.ShowDialogEx(this,  sender);
            this.m_CollEvent = null;
        }

        public DialogResult SelectLocation(Form sender, LocationDetails _details) {
            this.tcsSelect.Visible = false;
            KeyboardHelper.SetVisible(this.mainKeyboard, false);
            this.tbConfirm.Visible = true;

            DialogResult result = FormHelper.ShowDialogEx(this, sender);

            // With no row selected even an OK result becomes Cancel, so the casts below never see
            // a null row.
            if (this.alLocations.SelectedRow == null) {
                result = DialogResult.Cancel;
            }

            if (result == DialogResult.OK) {
                // The casts require an int PlaceId column and string PlaceCodeTree and PlaceName
                // columns in the bound result set.
                _details.PlaceID = (int)this.alLocations.SelectedRow["PlaceId"];
                _details.PlaceCodeTree = (string)this.alLocations.SelectedRow["PlaceCodeTree"];
                _details.PlaceName = (string)this.alLocations.SelectedRow["PlaceName"];
            }
            else {
                // Every non-OK result clears _details, so the caller never sees values left from
                // an earlier pick.
                _details.Clear();
            }

            return result;
        }

        private void CancelAndClose() {
            this.DialogResult = DialogResult.Cancel;
            this.Close();

            KeyboardHelper.SetVisible(this.mainKeyboard, false);
        }

        private bool DoDefaultOperation() {
            // Confirm visible means select mode, so the default key closes with OK; in add mode it
            // adds the selected row instead.
            if (this.tbConfirm.Visible) {
                this.DoConfirm();
            }
            else {
                this.AddSelectedLocation();
            }

            // Always true, so the key press counts as handled in both modes.
            return true;
        }

        private void DoClose() {
            // Back cancels in select mode but returns OK in add mode, where the entries were
            // already added to the event during the show.
            if (this.tbConfirm.Visible) {
                this.DialogResult = DialogResult.Cancel;
            }
            else {
                this.DialogResult = DialogResult.OK;
            }

            this.Close();

            KeyboardHelper.SetVisible(this.mainKeyboard, false);
        }

        public void DoConfirm() {
            this.DialogResult = DialogResult.OK;
            this.Close();

            KeyboardHelper.SetVisible(this.mainKeyboard, false);
        }

        #endregion

        #region Event Handlers
        //Toolbar

        private void mainKeyboard_VisibilityChanged(object sender, EventArgs e) {
            if (this.mainKeyboard.Visible) {
                this.mainKeyboard.Language = Settings.Instance.AlternativeKeyboardLanguage;
                // Puts the keyboard just above the toolbar: with a 320-pixel-high screen and the
                // 32-pixel toolbar, its bottom lands at 288.
                this.mainKeyboard.Bottom = Screen.PrimaryScreen.Bounds.Height - this.mainToolbar.Height;
            }
        }

        private void mainToolbar_ItemEntered(object sender, EventArgs e) {
            // Compares item references at the selected index; any other item does nothing.
            if (this.mainToolbar.Items[this.mainToolbar.SelectedIndex] == this.tbConfirm) {
                this.DoConfirm();
            }
            else if (this.mainToolbar.Items[this.mainToolbar.SelectedIndex] == this.tbBack) {
                this.DoClose();
            }
        }

        //Events

        private void dlgLocation_Load(object sender, EventArgs e) {
            this.BindControls();
        }

        private void alLocations_ButtonClick(object sender, Renvaren.Controls.AdvancedList.CellEventArgs e) {
            this.AddSelectedLocation();
        }

        private void AddSelectedLocation() {
            // Ignored outside add mode or when no row is selected.
            if ((this.m_CollEvent != null) && (this.alLocations.SelectedRow != null)) {
                int placeId = ((int)this.alLocations.SelectedRow["PlaceId"]);
                string placeCodeTree = (string)this.alLocations.SelectedRow["PlaceCodeTree"];
                string placeName = (string)this.alLocations.SelectedRow["PlaceName"];

                CollEventEntry _entry = this.m_CollEvent.EventEntries.AddNewLocation(placeId, placeCodeTree, placeName);

                // A null entry is shown as an error with the place's code tree; otherwise the new
                // entry's name is shown as info.
                if (_entry == null) {
                    this.tpStatus.ShowMessage(this, string.Format(Properties.Resources.DuplicateTaskExist, placeCodeTree), StatusType.Error);
                }
                else {
                    this.tpStatus.ShowMessage(this, string.Format(Properties.Resources.AddedNewTask, _entry.EntryName), StatusType.Info);
                }
            }
        }

        private void dlgLocation_KeyDown(object sender, KeyEventArgs e) {
            // Any key press first hides the current status message.
            this.tpStatus.HideNow();

            // Keys are mapped through Settings, so the key mapped to OpenKeyboard runs the default
            // operation here; unmapped operations leave the key unhandled.
            switch (Settings.Instance.KeyCodeOperation(e.KeyCode)) {
                case CustomKeyOperation.Ok: {
                        e.Handled = this.DoDefaultOperation();
                        break;
                    }
                case CustomKeyOperation.ScrollUp: {
                        // false moves the selection up, true moves it down.
                        AdvancedListControlHelper.SelectNextRow(this.alLocations, false);
                        e.Handled = true;
                        break;
                    }
                case CustomKeyOperation.ScrollDown: {
                        AdvancedListControlHelper.SelectNextRow(this.alLocations, true);
                        e.Handled = true;
                        break;
                    }
                case CustomKeyOperation.Back: {
                        this.DoClose();
                        e.Handled = true;
                        break;
                    }
            }
        }

        #endregion
    }
}
