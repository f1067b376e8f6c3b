/*
 * Shows a modal dialog that adds one accession or accession item to a chosen collection event,
 * with an optional comment. A single cached instance is reused: AddToEvent sets the targets, which
 * enable the matching radio buttons. Checking a radio button sets CurrentEventEntryKind, which
 * reloads the event list filtered by the user's modify permissions and reveals the details panel.
 * Save adds the entry, saves the event, shows a status tip and starts a timer that closes the
 * dialog with OK. Back closes it with Cancel.
 */
using System;
using System.Windows.Forms;
using CslaCE;
using IrisPda.Data;
using System.Drawing;
using Pellavo.Data.Rules;
using Renvaren.Controls.AdvancedComboBox;
using Renvaren.Controls.CommonControls;
using Renvaren.Controls.KeyboardPro;
using Renvaren.Controls.MessageBox;

namespace IrisPda.UI
{
    public class dlgAddToCollEvent : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shared cached dialog; OnDispose clears it so the next Instance call builds a fresh form.
        /// </summary>
        private static dlgAddToCollEvent m_Instance;

        private StatusTooltip tpStatusTip;
        private Accession m_Targetaccession;
        private Cultivation m_TargetCultivation;
        /// <summary>
        /// Compared in the CurrentEventEntryKind setter so the event list reloads only when the
        /// kind actually changes.
        /// </summary>
        private Pellavo.Data.Rules.EventEntryKind m_currentEntryKind;
        private System.Windows.Forms.Timer m_closingTimer;
        /// <summary>
        /// Re-entry guard: focus returning to edtComment after the text editor closes raises
        /// GotFocus again, and this flag stops a second editor from opening over the first.
        /// </summary>
        private bool m_IsEditingComment;

        private System.ComponentModel.IContainer components;
        private Renvaren.Controls.CommonControls.ToolbarControl mainToolbar;
        private Renvaren.Controls.CommonControls.ToolbarItem tbBack;
        private Renvaren.Controls.CommonControls.ToolbarItem tbKeyboard;
        private Renvaren.Controls.CommonControls.ToolbarItem tbSave;
        private Renvaren.Controls.KeyboardPro.KeyboardPro mainKeyboard;
        private System.Windows.Forms.Label lblDialogTitle;
        private System.Windows.Forms.Panel pnlSearch;
        protected System.Windows.Forms.RadioButton rbAddAccession;
        protected System.Windows.Forms.RadioButton rbAddAccessionItem;
        private System.Windows.Forms.Panel pnlDetails;
        private Renvaren.Controls.AdvancedComboBox.TouchComboBox cboEvent;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblComment;
        private System.Windows.Forms.TextBox edtComment;
        private System.Windows.Forms.Panel pnlKeyboard;

        /// <summary>
        /// The keyboard panel starts hidden and only takes space once mainKeyboard becomes visible.
        /// </summary>
        public dlgAddToCollEvent()
        {
            InitializeComponent();

            pnlKeyboard.Visible = false;

            tpStatusTip = new StatusTooltip();
            this.Controls.Add(tpStatusTip);

            ControlImageHelper.AssignImage(tbBack, "Toolbar.Back");
            ControlImageHelper.AssignImage(tbKeyboard, "Toolbar.Keyboard");
            ControlImageHelper.AssignImage(tbSave, "Toolbar.Save");

            mainKeyboard.TapNotification = Settings.Instance.KeyboardTapTapNotification;

            // The Disposer sits in components, which Dispose(bool) disposes, so OnDispose is tied
            // to the form's disposal.
            this.components.Add(new Disposer(OnDispose));

            this.BindControls();
        }

        /// <summary>
        /// Clears the static cache only when it still points at this form, so disposing some other
        /// instance leaves the cached one in place.
        /// </summary>
        private void OnDispose(bool disposing)
        {
            if (m_Instance == this)
            {
                m_Instance = null;
            }
        }

        public static void DisposeInstance()
        {
            if (m_Instance != null)
                m_Instance.Dispose();
        }

        /// <summary>
        /// Disposes the cached dialog unless FormHelper reports this dialog type in the current
        /// call stack, so a dialog that is still open is not torn down.
        /// </summary>
        public static void ReleaseResources()
        {
            if (!FormHelper.IsInCallStack(typeof(dlgAddToCollEvent)))
            {
                DisposeInstance();
            }
        }

        /// <summary>
        /// Reuses the cached form and reassigns Owner on every call so the dialog belongs to
        /// whichever form opened it; the wait cursor covers only first construction.
        /// </summary>
        private static dlgAddToCollEvent Instance(System.Windows.Forms.Form _owner)
        {

            if (m_Instance == null)
            {
                Cursor.Current = Cursors.WaitCursor;
                m_Instance = new dlgAddToCollEvent();
                m_Instance.Owner = _owner;
                Cursor.Current = Cursors.Default;
            }
            else
                m_Instance.Owner = _owner;

            return m_Instance;
        }



        #region properties

        /// <summary>
        /// A null accession disables rbAddAccession, so the user cannot pick the accession kind
        /// without an accession to add.
        /// </summary>
        public Accession TargetAccession
        {
            get { return m_Targetaccession; }
            set
            {
                m_Targetaccession = value;
                this.rbAddAccession.Enabled = m_Targetaccession != null;
            }
        }




        /// <summary>
        /// The timer is created once and reused, and the interval is in milliseconds:
        /// CloseInSeconds(4) sets 4000.
        /// </summary>
        public void CloseInSeconds(int seconds)
        {
            if (m_closingTimer == null)
            {
                m_closingTimer = new System.Windows.Forms.Timer();
                m_closingTimer.Tick += m_closingTimer_Tick;
            }
            m_closingTimer.Interval = seconds * 1000;
            m_closingTimer.Enabled = true;
        }

        /// <summary>
        /// Disabling first makes the tick fire once; the OK result is what makes AddToEvent return
        /// true.
        /// </summary>
        private void m_closingTimer_Tick(object sender, EventArgs e)
        {
            m_closingTimer.Enabled = false;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        public Cultivation TargetCultivation
        {
            get { return m_TargetCultivation; }
            set
            {
                m_TargetCultivation = value;
                this.rbAddAccessionItem.Enabled = m_TargetCultivation != null;
            }
        }


        #endregion

        /// <summary>
        /// Returns true only when the dialog closed through the post-save timer. Back and the Back
        /// key give Cancel.
        /// </summary>
        public static bool AddToEvent(Form sender, Accession _targetaccession, Cultivation _targetCultivation)
        {

            dlgAddToCollEvent dialog = Instance(sender);

            dialog.TargetAccession = _targetaccession;
            dialog.TargetCultivation = _targetCultivation;
            // The cached form may still have the item option checked from an earlier call; without
            // an item, the accession is what is added.
            if (_targetCultivation == null && dialog.rbAddAccessionItem.Checked)
                dialog.rbAddAccession.Checked = true;

            // m_Instance is the same form as dialog here, since Instance just stored it.
            DialogResult result = FormHelper.ShowDialogEx(m_Instance, sender);

            // Clears the targets so the cached form does not keep them, which also disables both
            // radio buttons until the next call.
            m_Instance.TargetAccession = null;
            m_Instance.TargetCultivation = null;

            return result == DialogResult.OK;
        }










        /// <summary>
        /// With EventID as ValueMember, SelectedValue yields the id that CommitChanges casts to
        /// int.
        /// </summary>
        private void BindControls()
        {
            cboEvent.ValueMember = "EventID";
            cboEvent.DisplayMember = "EventName";

        }


        /// <summary>
        /// Dispatches on the tapped toolbar item.
        /// </summary>
        private void mainToolbar_ItemEntered(object sender, System.EventArgs e)
        {
            if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbKeyboard)
                KeyboardHelper.ToggleVisibility(mainKeyboard);

            else if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbSave)
            {
                CommitChanges();
            }
            else if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbBack)
                CancelChanges();
        }


        /// <summary>
        /// Sizing pnlKeyboard to the keyboard shrinks the Fill-docked details panel, so the
        /// keyboard does not cover the fields. Bottom places the keyboard just above the toolbar.
        /// </summary>
        private void mainKeyboard_VisibilityChanged(object sender, EventArgs e)
        {
            if (mainKeyboard.Visible)
            {
                mainKeyboard.Language = Settings.Instance.AlternativeKeyboardLanguage;
                mainKeyboard.Bottom = Screen.PrimaryScreen.Bounds.Height - this.mainToolbar.Height;
                pnlKeyboard.Size = mainKeyboard.Size;
                pnlKeyboard.Visible = true;
            }
            else
                pnlKeyboard.Visible = false;
        }



        /// <summary>
        /// Only a real change reloads the list, so re-checking the same radio button costs nothing.
        /// </summary>
        public Pellavo.Data.Rules.EventEntryKind CurrentEventEntryKind
        {
            get { return m_currentEntryKind; }
            set
            {
                if (value != m_currentEntryKind)
                {
                    m_currentEntryKind = value;

                    RefreshEventList();

                }
            }
        }





        /// <summary>
        /// Builds the search options from the entry kind and the user's modify permissions, then
        /// binds the result to cboEvent. On failure it shows an error and logs, and the details
        /// panel is still shown.
        /// </summary>
        private void RefreshEventList()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {


                EventSeekOptions options = new EventSeekOptions();
                // Limit to the kind that might study the given data element
                try
                {
                    options.EventEntryKind = (int)this.CurrentEventEntryKind;

                    // Without event modify permission only EventKind 2 is requested. With it,
                    // EventKind is 1 when only the task permission holds and 4 when only the
                    // inspection permission holds. When both or neither hold, EventKind is left as
                    // EventSeekOptions sets it.
                    if (!UserDetails.Instance.HasEventPermission(RoleAccess.Write))
                    {
                        options.EventKind = 2;
                    }
                    else if (UserDetails.Instance.HasTaskPermission(RoleAccess.Write) != UserDetails.Instance.HasInspectionPermission(RoleAccess.Write))
                    {
                        // only one of those two permissions exists, hopefully, select what is allowed.
                        if (UserDetails.Instance.HasTaskPermission(RoleAccess.Write))
                        {
                            options.EventKind = 1;
                        }
                        else
                        {
                            options.EventKind = 4;
                        }
                    }


                    // A new result set replaces the data source on every refresh.
                    SeekEvent_Resultset collEventList = new SeekEvent_Resultset(options, Database.IrisPdaConnection);
                    ((AdvancedComboBox)cboEvent).DataSource = collEventList;
                }
                catch (System.Exception error)
                {
                    AdvancedMessageBox.Show(IrisPda.Properties.Resources.SearchErrorMsg);
                    Program.LoggException("Search for Event", error);
                }

            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            // The panel stays hidden until the first refresh, and CommitChanges treats a hidden
            // panel as no selection.
            this.pnlDetails.Visible = true;
        }


        /// <summary>
        /// Adds the entry to the selected event, sets its comment, saves the event, and then
        /// schedules the close. Each early return leaves the dialog open with a status message.
        /// </summary>
        private void CommitChanges()
        {

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                object id = cboEvent.SelectedValue;


                // Covers saving before any kind was chosen and saving with no event picked.
                if (id == null || !this.pnlDetails.Visible)
                {
                    tpStatusTip.ShowMessage(this, IrisPda.Properties.Resources.NoEventSelected, StatusType.Warning);
                    return;
                }

                // Reloads the event by id rather than using the bound list row.
                CollEvent evt = CollEvent.GetEvent((int)id);

                string dataElementName;
                string entryName = string.Empty;

                // Kind 4 always takes both targets and reports the item number, so
                // m_TargetCultivation is read here whichever radio button is checked.
                if (evt.EventKind == 4)
                {
                    // For Inspection Entries we need to always use the item entries, no matter whether this came from the Accession List of the Item List.
                    CollInspection inspectionEntry = evt.Inspections.AddNewAccessionItem(m_Targetaccession, m_TargetCultivation);

                    dataElementName = m_TargetCultivation.ItemAccNoFull;
                    // A null entry is reported as a duplicate and nothing is saved.
                    if (inspectionEntry == null)
                    {
                        tpStatusTip.ShowMessage(this, string.Format(IrisPda.Properties.Resources.DuplicateTaskExist, dataElementName), StatusType.Error);
                        return;
                    }
                    inspectionEntry.Comment = this.edtComment.Text;
                    entryName = inspectionEntry.EntryName;

                }
                else
                {
                    CollEventEntry newEntry;
                    // Other kinds follow the radio choice: an item entry needs both targets, while
                    // an accession entry needs only the accession.
                    if (this.m_currentEntryKind == EventEntryKind.Item)
                    {
                        // Save Item List.
                        newEntry = evt.EventEntries.AddNewAccessionItem(m_Targetaccession, m_TargetCultivation);
                        dataElementName = m_TargetCultivation.ItemAccNoFull;
                    }
                    else
                    {
                        //Save Accession List.
                        newEntry = evt.EventEntries.AddNewAccession(m_Targetaccession);
                        dataElementName = m_Targetaccession.AccNoFull;
                    }

                    if (newEntry == null)
                    {
                        tpStatusTip.ShowMessage(this, string.Format(IrisPda.Properties.Resources.DuplicateTaskExist, dataElementName), StatusType.Error);
                        return;
                    }
                    newEntry.Comment = this.edtComment.Text;
                    entryName = newEntry.EntryName;
                }


                // Saving runs only after the entry was added and its comment set; the finally
                // still restores the cursor if Save throws.
                evt.Save();

                tpStatusTip.ShowMessage(this, string.Format(IrisPda.Properties.Resources.AddedNewTask, entryName), StatusType.Info);
                // The four-second delay leaves the success tip readable, and Refresh repaints the
                // form at once.
                CloseInSeconds(4);
                this.Refresh();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }




        private void CancelChanges()
        {

            this.DialogResult = DialogResult.Cancel;
            this.Close();

        }

        /// <summary>
        /// KeyPreview is on, so the form sees keys before its controls. Any key hides the status
        /// tip, Accept saves only while tbSave is enabled, and only Back marks the key handled.
        /// </summary>
        private void dlgAddToCollEvent_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            this.tpStatusTip.HideNow();

            switch (Settings.Instance.KeyCodeOperation(e.KeyCode))
            {
                case CustomKeyOperation.Ok:
                    if (tbSave.Enabled)
                        CommitChanges();
                    break;
                case CustomKeyOperation.Back:
                    CancelChanges();
                    e.Handled = true;
                    break;
                default:
                    return;

            }
        }





        /// <summary>
        /// Edits the comment in a separate text editor dialog and copies the text back only on OK.
        /// </summary>
        private void EditText()
        {
            if (m_IsEditingComment == false)
            {
                m_IsEditingComment = true;
                string text = edtComment.Text;
                string title = "Edit Comment";
                if (dlgTexteditor.Show(this, title, ref text) == DialogResult.OK)
                {
                    edtComment.Text = text;
                }
                m_IsEditingComment = false;
            }
        }

        private void dlgAddToCollEvent_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// CheckedChanged fires for both buttons when the choice moves; only the one becoming
        /// checked sets the kind.
        /// </summary>
        private void rbAddAccessionItem_CheckedChanged(object sender, EventArgs e)
        {
            if (rbAddAccessionItem.Checked)
                this.CurrentEventEntryKind = EventEntryKind.Item;
        }

        private void rbAddAccession_CheckedChanged(object sender, EventArgs e)
        {
            if (rbAddAccession.Checked)
                this.CurrentEventEntryKind = EventEntryKind.Accession;
        }

        private void edtComment_GotFocus(object sender, EventArgs e)
        {
            EditText();
        }

        /// <summary>
        /// Disposing components also runs OnDispose through the Disposer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null)) this.components.Dispose();
            base.Dispose(disposing);
        }





        /// <summary>
        /// Controls are added so that, in docking order, the toolbar takes the bottom, the keyboard
        /// panel sits above it, the title and search panel take the top, and pnlDetails fills the
        /// rest. edtComment is capped at 255 characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainToolbar = new Renvaren.Controls.CommonControls.ToolbarControl();
            this.tbBack = new Renvaren.Controls.CommonControls.ToolbarItem();
            this.tbKeyboard = new Renvaren.Controls.CommonControls.ToolbarItem();
            this.tbSave = new Renvaren.Controls.CommonControls.ToolbarItem();
            this.mainKeyboard = new Renvaren.Controls.KeyboardPro.KeyboardPro(this, this.components);
            this.lblDialogTitle = new System.Windows.Forms.Label();
            this.pnlSearch = new System.Windows.Forms.Panel();
            this.rbAddAccession = new System.Windows.Forms.RadioButton();
            this.rbAddAccessionItem = new System.Windows.Forms.RadioButton();
            this.pnlDetails = new System.Windows.Forms.Panel();
            this.edtComment = new System.Windows.Forms.TextBox();
            this.lblComment = new System.Windows.Forms.Label();
            this.cboEvent = new Renvaren.Controls.AdvancedComboBox.TouchComboBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.pnlKeyboard = new System.Windows.Forms.Panel();
            this.pnlSearch.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainToolbar
            // 
            this.mainToolbar.BackColor = System.Drawing.Color.Black;
            this.mainToolbar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mainToolbar.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mainToolbar.Items.Add(this.tbBack);
            this.mainToolbar.Items.Add(this.tbKeyboard);
            this.mainToolbar.Items.Add(this.tbSave);
            this.mainToolbar.ItemSpacing = 16;
            this.mainToolbar.Location = new System.Drawing.Point(0, 262);
            this.mainToolbar.Name = "mainToolbar";
            this.mainToolbar.Size = new System.Drawing.Size(240, 32);
            this.mainToolbar.TabIndex = 8;
            this.mainToolbar.ItemEntered += new System.EventHandler(this.mainToolbar_ItemEntered);
            //
            // tbBack
            //
            this.tbBack.CustomSize = new System.Drawing.Size(32, 32);
            this.tbBack.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbBack.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Custom;
            this.tbBack.Name = "tbBack";
            this.tbBack.StretchImage = true;
            this.tbBack.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.Tap;
            //
            // tbKeyboard
            //
            this.tbKeyboard.CustomSize = new System.Drawing.Size(32, 32);
            this.tbKeyboard.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbKeyboard.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Custom;
            this.tbKeyboard.Name = "tbKeyboard";
            this.tbKeyboard.StretchImage = true;
            this.tbKeyboard.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.Tap;
            // 
            // tbSave
            // 
            this.tbSave.CustomSize = new System.Drawing.Size(32, 32);
            this.tbSave.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbSave.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Custom;
            this.tbSave.Name = "tbSave";
            this.tbSave.StretchImage = true;
            this.tbSave.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.Tap;
            // 
            // mainKeyboard
            // 
            this.mainKeyboard.PanelPlacement = Renvaren.Controls.KeyboardPro.PanelPlacementType.Bottom;
            this.mainKeyboard.TapNotification = "No Sound";
            // 
            // lblDialogTitle
            // 
            this.lblDialogTitle.BackColor = System.Drawing.Color.Black;
            this.lblDialogTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDialogTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.lblDialogTitle.ForeColor = System.Drawing.Color.White;
            this.lblDialogTitle.Location = new System.Drawing.Point(0, 0);
            this.lblDialogTitle.Name = "lblDialogTitle";
            this.lblDialogTitle.Size = new System.Drawing.Size(240, 22);
            this.lblDialogTitle.Text = "Add to event";
            this.lblDialogTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlSearch
            // 
            this.pnlSearch.Controls.Add(this.rbAddAccession);
            this.pnlSearch.Controls.Add(this.rbAddAccessionItem);
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSearch.Location = new System.Drawing.Point(0, 22);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Size = new System.Drawing.Size(240, 72);
            // 
            // rbAddAccession
            // 
            this.rbAddAccession.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.rbAddAccession.Location = new System.Drawing.Point(10, 11);
            this.rbAddAccession.Name = "rbAddAccession";
            this.rbAddAccession.Size = new System.Drawing.Size(210, 20);
            this.rbAddAccession.TabIndex = 1;
            this.rbAddAccession.TabStop = false;
            this.rbAddAccession.Text = "Add Accession";
            this.rbAddAccession.CheckedChanged += new System.EventHandler(this.rbAddAccession_CheckedChanged);
            // 
            // rbAddAccessionItem
            // 
            this.rbAddAccessionItem.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.rbAddAccessionItem.Location = new System.Drawing.Point(10, 39);
            this.rbAddAccessionItem.Name = "rbAddAccessionItem";
            this.rbAddAccessionItem.Size = new System.Drawing.Size(220, 20);
            this.rbAddAccessionItem.TabIndex = 0;
            this.rbAddAccessionItem.TabStop = false;
            this.rbAddAccessionItem.Text = "Add Accession Item";
            this.rbAddAccessionItem.CheckedChanged += new System.EventHandler(this.rbAddAccessionItem_CheckedChanged);
            // 
            // pnlDetails
            // 
            this.pnlDetails.Controls.Add(this.edtComment);
            this.pnlDetails.Controls.Add(this.lblComment);
            this.pnlDetails.Controls.Add(this.cboEvent);
            this.pnlDetails.Controls.Add(this.lblStatus);
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDetails.Location = new System.Drawing.Point(0, 94);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Size = new System.Drawing.Size(240, 148);
            this.pnlDetails.Visible = false;
            // 
            // edtComment
            // 
            this.edtComment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edtComment.BackColor = System.Drawing.Color.LightGray;
            this.edtComment.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.edtComment.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.edtComment.Location = new System.Drawing.Point(10, 71);
            this.edtComment.MaxLength = 255;
            this.edtComment.Multiline = true;
            this.edtComment.Name = "edtComment";
            this.edtComment.Size = new System.Drawing.Size(220, 66);
            this.edtComment.TabIndex = 6;
            this.edtComment.GotFocus += new System.EventHandler(this.edtComment_GotFocus);
            // 
            // lblComment
            // 
            this.lblComment.ForeColor = System.Drawing.Color.DarkGray;
            this.lblComment.Location = new System.Drawing.Point(10, 53);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(100, 20);
            this.lblComment.Text = "Comment:";
            // 
            // cboEvent
            // 
            this.cboEvent.ArrowBoxArrowSize = 6;
            this.cboEvent.ArrowBoxWidth = 24;
            this.cboEvent.BackColor = System.Drawing.Color.LightGray;
            this.cboEvent.BorderShadow = false;
            this.cboEvent.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.None;
            this.cboEvent.CancelButtonVisible = true;
            this.cboEvent.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.cboEvent.FontDropDownList = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.cboEvent.FullScreenList = true;
            this.cboEvent.ItemHeight = 24;
            this.cboEvent.Location = new System.Drawing.Point(10, 24);
            this.cboEvent.Name = "cboEvent";
            this.cboEvent.Size = new System.Drawing.Size(220, 24);
            this.cboEvent.TabIndex = 2;
            // 
            // lblStatus
            // 
            this.lblStatus.ForeColor = System.Drawing.Color.DarkGray;
            this.lblStatus.Location = new System.Drawing.Point(10, 6);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(100, 20);
            this.lblStatus.Text = "Select Event:";
            // 
            // pnlKeyboard
            // 
            this.pnlKeyboard.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlKeyboard.Location = new System.Drawing.Point(0, 242);
            this.pnlKeyboard.Name = "pnlKeyboard";
            this.pnlKeyboard.Size = new System.Drawing.Size(240, 20);
            // 
            // dlgAddToCollEvent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.pnlDetails);
            this.Controls.Add(this.pnlSearch);
            this.Controls.Add(this.lblDialogTitle);
            this.Controls.Add(this.pnlKeyboard);
            this.Controls.Add(this.mainToolbar);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "dlgAddToCollEvent";
            this.Text = "IrisBG Mobile";
            this.Load += new System.EventHandler(this.dlgAddToCollEvent_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dlgAddToCollEvent_KeyDown);
            this.pnlSearch.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
