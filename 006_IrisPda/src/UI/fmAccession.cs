/*
 * Hosts a single reusable dialog that adds or edits one Accession business object through a tabbed
 * detail view bound via a BindingSource. Callers get the shared form from Instance(owner), then
 * call AddNewAccession or EditAccession; each prepares the bound object and the toolbar, shows the
 * form modally, and unbinds afterwards so no object stays attached between uses. Toolbar taps go
 * to DoCancel or DoCommit, and DoCommit's save goes through DoSave. DoSave first pushes the open
 * edit, returns early when nothing changed, checks for a duplicate number on insert and then for
 * required fields, saves, and turns security, validation and other exceptions into messages. Code
 * lists for the combo boxes are set up once per instance and can be reattached through
 * ReconnectInstance.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Renvaren.Controls;
using Renvaren.Controls.CommonControls;
using Renvaren.Controls.MessageBox;
using Renvaren.Controls.DetailView;
using Renvaren.Controls.KeyboardPro;
using CslaCE;
using CslaCE.Core;
using CslaCE.Validation;
using IrisPda.Data;
using System.Security;
using IrisPda.UI.Extentions;

namespace IrisPda.UI
{
    /// <summary>
    /// One instance is kept in m_Instance and reused across dialogs, so any per-dialog state must
    /// be reset by the Prepare methods rather than the constructor.
    /// </summary>
    public class fmAccession : Form
    {
        /// <summary>
        /// Set by the Prepare methods, read by the save, cancel and click paths, and set back to
        /// null by UnbindDataobject once the modal loop returns.
        /// </summary>
        Accession m_BoAccession;
        /// <summary>
        /// Lives as long as the form; only its DataSource is swapped for each dialog, so the detail
        /// view and title label stay bound to the same source.
        /// </summary>
        BindingSource m_bsAccession;
        /// <summary>
        /// Guards the one-time combo and range setup in BindControls, which must not repeat when
        /// the singleton is shown again.
        /// </summary>
        bool IsInitialized;

        StatusTooltip tpStatus;

        /// <summary>
        /// Decides whether the taxon picker opens on load, whether year and number are editable,
        /// whether Cancel shows and whether the duplicate-number check runs.
        /// </summary>
        UpdateKind m_UpdateMode;

        public fmAccession()
        {
            InitializeComponent();

            // The panel stays hidden until mainKeyboard_VisibilityChanged sizes it to the keyboard
            // and shows it.
            pnlKeyboard.Visible = false;

            tpStatus = new StatusTooltip();
            Controls.Add(tpStatus);

            ControlImageHelper.AssignImage(tbBack, "Toolbar.Back");
            ControlImageHelper.AssignImage(tbCancel, "Toolbar.Cancel");
            ControlImageHelper.AssignImage(tbKeyboard, "Toolbar.Keyboard");
            ControlImageHelper.AssignImage(tbOk, "Toolbar.Confirm");

            mainKeyboard.TapNotification = Settings.Instance.KeyboardTapTapNotification;

            m_bsAccession = new BindingSource();
            components.Add(m_bsAccession);
            // Both go into components, which Dispose releases, so the binding source and the
            // OnDispose callback are handled in the same disposal as the form.
            components.Add(new Disposer(OnDispose));
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs after base.OnLoad so the Load handlers have fired before the first page is
            // shown and the picker opens.
            OnLoadComplete(e);
        }

        private void OnLoadComplete(EventArgs e)
        {
            //
            // Apply default show page
            //
            dvAccession.Pages[0].Show();

            //
            // Show taxon selection before form is shown
            //
            if (m_UpdateMode == UpdateKind.Insert)
            {
                TaxonDetails taxon;

                // If the picker is cancelled, the new accession stays without a taxon and the form
                // opens anyway.
                if (dlgTaxon.Instance(this).SelectTaxon(this, out taxon) == DialogResult.OK)
                {
                    m_BoAccession.AssignTaxonDetails(taxon);
                }
            }
        }

        //----------------------------------------

        public DialogResult EditAccession(Form sender, Accession _accession)
        {
            // The caller's own object is bound and edited in place; it is not copied.
            PrepareEditAccession(_accession);

            DialogResult _res = FormHelper.ShowDialogEx(this, sender);

            // Unbinding after the dialog returns leaves the reused form with no object attached
            // for the next call.
            UnbindDataobject();

            return _res;
        }

        private void PrepareEditAccession(Accession _accession)
        {
            m_UpdateMode = UpdateKind.Update;
            // BeginInit before swapping DataSource and binding, EndInit after, so the binding
            // source settles once on the new object.
            ((System.ComponentModel.ISupportInitialize)m_bsAccession).BeginInit();
            m_BoAccession = _accession;
            m_bsAccession.DataSource = m_BoAccession;

            BindControls();
            ((System.ComponentModel.ISupportInitialize)m_bsAccession).EndInit();
            // Year and number are read-only for an existing accession; PrepareNewAccession turns
            // them back on.
            dvcAccYear.ReadOnly = true;
            dvcAccNoAbs.ReadOnly = true;

            // Must come after m_UpdateMode and m_BoAccession are set, because CanUpdate and the
            // Cancel button both read them.
            EnableToolbar();
        }

        //----------------------------------------

        public DialogResult AddNewAccession(Form sender, out Accession _accession)
        {
            PrepareNewAccession();

            DialogResult _res = FormHelper.ShowDialogEx(this, sender);

            // Copied out before UnbindDataobject clears the field; on cancel the caller still
            // receives the unsaved new object, so the result must be checked.
            _accession = m_BoAccession;

            UnbindDataobject();

            return _res;
        }

        private void PrepareNewAccession()
        {
            m_UpdateMode = UpdateKind.Insert;
            ((System.ComponentModel.ISupportInitialize)m_bsAccession).BeginInit();
            m_BoAccession = Accession.NewAccession();
            m_bsAccession.DataSource = m_BoAccession;
            
            BindControls();
            ((System.ComponentModel.ISupportInitialize)m_bsAccession).EndInit();
            dvcAccYear.ReadOnly = false;
            dvcAccNoAbs.ReadOnly = false;

            EnableToolbar();
        }

        //----------------------------------------

        private bool CanUpdate()
        {
            // Guests never get write access, whatever the object says.
            if (UserDetails.Instance.IsGuest)
                return false;

            // With nothing bound, the answer falls back to the user's insert permission for
            // accessions.
            if (m_BoAccession == null)
                return UserDetails.Instance.HasAccessionPermission(RoleAccess.Write);

            return m_BoAccession.CanModifyObject();
        }

        #region --- Init/DeInit ---

        protected void OnDispose(bool disposing)
        {
            //----------------------------------------
            // The owner Form is closing so we must release
            // the singleton instance. Othwerwise we have an
            // invalid object the next time we show the form.

            if (m_Instance == this)
                m_Instance = null;
        }

        /// <summary>
        /// Releases the instance of the form.
        /// </summary>
        /// <remarks>
        /// Do not release the current reference if we are within
        /// a method of this form .Net Compact Framework does
        /// not like that !!!!
        /// </remarks>
        public static void ReleaseResources()
        {
            if (FormHelper.IsInCallStack(typeof(fmAccession)))
                return;

            DisposeInstance();
        }

        /// <summary>
        /// Dispose instance, if instance exists.
        /// </summary>
        public static void DisposeInstance()
        {
            if (m_Instance != null)
                m_Instance.Dispose();
        }

        /// <summary>
        /// Reconnects the data sources if instance exists.
        /// </summary>
        public static void ReconnectInstance()
        {
            if (m_Instance != null)
                m_Instance.BindDataSources();
        }

        #endregion

        //----------------------------------------

        static fmAccession m_Instance = null;

        /// <summary>
        /// Builds the form on first call, showing a wait cursor during construction; later calls
        /// only re-point Owner to the new caller.
        /// </summary>
        public static fmAccession Instance(Form _owner)
        {
            if (m_Instance == null)
            {
                Cursor.Current = Cursors.WaitCursor;
                m_Instance = new fmAccession();
                m_Instance.Owner = _owner;
                Cursor.Current = Cursors.Default;
            }
            else
            {
                // Each time we reuse an instance it's owner must be reset !!!
                m_Instance.Owner = _owner;
            }
            return m_Instance;
        }

        private void DoCancel()
        {
            // Confirmation is asked only when there are changes the user could have saved;
            // read-only viewers leave without a prompt.
            if (m_BoAccession.IsDirty && CanUpdate())
            {
                if (AdvancedMessageBox.Show(IrisPda.Properties.Resources.CancelChanges, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    return;
            }

            DialogResult = DialogResult.Cancel;
            Close();
            KeyboardHelper.SetVisible(mainKeyboard, false);
        }

        /// <summary>
        /// showNoChanges only decides whether DoSave shows the no-changes warning.
        /// </summary>
        private void DoCommit(bool showNoChanges)
        {
            // If this is an accession modify, the open edit is pushed first
            if (m_UpdateMode != UpdateKind.Insert)
            {
                // The form closes only after DoSave succeeds, so a failed save leaves it open for
                // the user to correct.
                EndCurrentEdit();
            }

            //
            // Saves changes to database
            //
            if (!DoSave(showNoChanges))
                return;

            DialogResult = DialogResult.OK;

            KeyboardHelper.SetVisible(mainKeyboard, false);
            Close();
        }

        private bool DoSave(bool showNoChanges)
        {
            // Hides the active editor before IsDirty is read, so a value still in an open field is
            // counted.
            EndCurrentEdit();

            if (!m_BoAccession.IsDirty)
            {
                // No changes have been made
                if (showNoChanges)
                    tpStatus.ShowMessage(this, IrisPda.Properties.Resources.NoChangesToRecords, StatusType.Warning);

                // An unchanged object counts as success, so DoCommit still closes the form with
                // OK.
                return true;    // Return true
            }

            //
            // Test if accession number already exists
            //
            if (m_UpdateMode == UpdateKind.Insert && m_BoAccession.AccessionNumberAlreadyInUse())
            {
                AdvancedMessageBox.Show(String.Format(IrisPda.Properties.Resources.AccessionNoInUseFmt, m_BoAccession.AccNoFull));
                return false;
            }

            //
            // Test if required values exists
            //
            string missing;
            if (m_BoAccession.RequiredFieldsAreMissing(out missing))
            {
                AdvancedMessageBox.Show(String.Format(IrisPda.Properties.Resources.RequiredValuesMissingFmt, missing));
                return false;
            }

            try
            {
                //
                // Save updates to database
                //
                ((BusinessBase<Accession>)m_BoAccession).Save();

                tpStatus.ShowMessage(this, IrisPda.Properties.Resources.UpdateOk, StatusType.Info);
                return true;

            }
            catch (SecurityException _se)
            {
                AdvancedMessageBox.Show(_se.Message);
                return false;
            }
            catch (ValidationException)
            {
                // The message is a fixed heading with each error-severity broken rule of the
                // object appended by ValidationHelper.
                StringBuilder _sb = new StringBuilder("Incorrect or missing values!");

                ValidationHelper.BrokenRulesSummery(m_BoAccession, RuleSeverity.Error, _sb);

                AdvancedMessageBox.Show(_sb.ToString());
                return false;
            }
            catch (Exception _ex)
            {
                // Unexpected failures are both shown and logged, and the form stays open because
                // false is returned.
                FormHelper.ShowExceptionMessage(this, _ex, "Error while Saving!");
                Program.LoggException("Save", _ex);
                return false;
            }
        }

        private void EndCurrentEdit()
        {
            // Hiding the active editor is how the detail view's pending edit is ended here.
            dvAccession.HideActiveControl();
        }

        private void UnbindDataobject()
        {
            //
            // Misc controls
            //
            lblAccTitle.DataBindings.Clear();

            dvAccession.DataSource = null;

            m_bsAccession.DataSource = null;
            m_BoAccession = null;
        }

        private void BindControls()
        {
            //
            // Bind datasource to form
            //
            dvAccession.DataSource = m_bsAccession;

            if (lblAccTitle.DataBindings.Count == 0)
            {
                lblAccTitle.DataBindings.Add(new Binding("Text", m_bsAccession, "AccTitle", true));
            }

            //----------------------------------------

            if (IsInitialized)
                return;

            // Everything below runs once per form instance, however many dialogs it serves.
            this.IsInitialized = true;

            //----------------------------------------

            dvcAccYear.Minimum = 0;
            // The upper bound is the current year at first binding; because this runs once, a
            // long-lived instance keeps that year.
            dvcAccYear.Maximum = DateTime.Today.Year;

            dvcAccNoAbs.Minimum = 0;
            dvcAccNoAbs.Maximum = decimal.MaxValue;

            // With no accession-type codes the item is hidden, and BindDataSources makes the same
            // check so it never gets an empty source.
            if (CodeResultSets.AccType.HasRows)
            {
                dvcAccType.DisplayMember = "CodeName";
                dvcAccType.ValueMember = "CodeID";
            }
            else
            {
                dvcAccType.Visible = false;
            }

            dvcDetType.DisplayMember = "CodeName";
            dvcDetType.ValueMember = "CodeID";

            dvcDetLevel.DisplayMember = "CodeName";
            dvcDetLevel.ValueMember = "CodeID";

            dvcProvenance.DisplayMember = "CodeName";
            dvcProvenance.ValueMember = "CodeID";

            dvcPropHist.DisplayMember = "CodeName";
            dvcPropHist.ValueMember = "CodeID";

            dvcMatTypeID.DisplayMember = "CodeName";
            dvcMatTypeID.ValueMember = "CodeID";

            dvcSexTypeID.DisplayMember = "CodeName";
            dvcSexTypeID.ValueMember = "CodeID";

            // Kept separate so ReconnectInstance can reattach the code lists without redoing the
            // one-time setup.
            BindDataSources();

            // Specimen count is picked from these fixed strings rather than a code list.
            dvcSpecCount.StringData = new string[] { "1", "2", "3", "4", "5", "10" };
        }

        private void BindDataSources()
        {
            if (CodeResultSets.AccType.HasRows)
            {
                dvcAccType.DataSource = CodeResultSets.AccType;
            }

            dvcDetType.DataSource = CodeResultSets.DetType;
            dvcDetLevel.DataSource = CodeResultSets.DetLevel;

            dvcProvenance.DataSource = CodeResultSets.ProvenanceType;
            dvcPropHist.DataSource = CodeResultSets.PropHistType;

            dvcMatTypeID.DataSource = CodeResultSets.MaterialType;
            dvcSexTypeID.DataSource = CodeResultSets.GenderType;
        }

        private void EnableToolbar()
        {
            // Cancel appears only for inserts, and Back appears exactly when OK is hidden; an
            // editable existing record therefore leaves only through OK.
            tbCancel.Visible = (m_UpdateMode == UpdateKind.Insert);
            tbKeyboard.Visible = !Settings.Instance.DeviceHasKeyboard();
            tbOk.Visible = CanUpdate();
            tbBack.Visible = !tbOk.Visible;

            // Editing controls follow the same rights check as the OK button.
            DetailViewControlHelper.EnableControls(dvAccession, CanUpdate());
        }

        //----------------------------------------

        private void mainToolbar_ItemEntered(object sender, EventArgs e)
        {
            // A negative index means no item is selected, so there is nothing to act on.
            if (mainToolbar.SelectedIndex < 0)
                return;

            ToolbarItem _tbi = mainToolbar.Items[mainToolbar.SelectedIndex];

            if (_tbi == tbCancel)
            {
                DoCancel();
                return;
            }

            if (_tbi == tbKeyboard)
            {
                KeyboardHelper.ToggleVisibility(mainKeyboard);
                return;
            }

            if (_tbi == tbOk)
            {
                // false keeps the no-changes warning quiet, so an unchanged record just closes.
                DoCommit(false);
                return;
            }

            if(_tbi == tbBack)
            {
                // Back goes through DoCancel too, which prompts only when the record is dirty and
                // updatable.
                DoCancel();
                return;
            }

        }

        /// <summary>
        /// Same positioning as mainKeyboard_VisibilityChanged, without resizing or showing the
        /// keyboard panel.
        /// </summary>
        private void mainKeyboard_VisibilityChanged_1(object sender, EventArgs e)
        {
            if (mainKeyboard.Visible)
            {
                mainKeyboard.Language = Settings.Instance.KeyboardLanguage;
                // Puts the keyboard's bottom edge just above the toolbar at the foot of the
                // screen.
                mainKeyboard.Bottom = Screen.PrimaryScreen.Bounds.Height - mainToolbar.Height;
            }
        }

        private void dvAccession_ItemClick(object sender, ItemEventArgs e)
        {
            // Users without write rights get neither the text editor nor the taxon picker.
            if (!CanUpdate())
                return;

            //----------------------------------------
            // Show comment editor

            Item _item = dvAccession.SelectedItem;

            if (_item == dvcComment || _item == dvcDetComment)
            {
                string _txt = _item.Text;

                // The editor title joins taxon and item label, e.g. "Skimmia japonica" and
                // "Comment" give "Skimmia japonica:Comment".
                string _title = String.Format("{0}:{1}", m_BoAccession.TaxonName, _item.Label);

                if (dlgTexteditor.Show(this, _title, ref _txt) == DialogResult.OK)
                    _item.Text = _txt;

                return;
            }

            if (_item == dvcTaxonName)
            {
                TaxonDetails taxon;

                // A cancelled picker leaves the current taxon unchanged.
                if (dlgTaxon.Instance(this).SelectTaxon(this, out taxon) == DialogResult.OK)
                {
                    m_BoAccession.AssignTaxonDetails(taxon);
                }
            }
        }

        private void dvAccession_ItemValidating(object sender, ValidatingEventArgs e)
        {
            if (e.item == dvcTaxonName)
            {
                // Whatever was typed is replaced by the object's taxon name, so the item only
                // shows what the picker assigned.
                e.NewText = m_BoAccession.TaxonName;
            }
        }

        private void fmAccession_Load(object sender, EventArgs e)
        {

        }   // fmAccession_Load

        private void lblTaxonName_ParentChanged(object sender, EventArgs e)
        {

        }   // lblTaxonName_ParentChanged

        private void mainKeyboard_VisibilityChanged(object sender, EventArgs e)
        {            
            if (mainKeyboard.Visible)
            {
                mainKeyboard.Language = Settings.Instance.KeyboardLanguage;
                mainKeyboard.Bottom = Screen.PrimaryScreen.Bounds.Height - mainToolbar.Height;

                // Sizing the docked panel to the keyboard reserves its space above the toolbar, so
                // the detail view shrinks instead of being covered.
                pnlKeyboard.Size = mainKeyboard.Size;
            }

            pnlKeyboard.Visible = mainKeyboard.Visible;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Holds the designer parts plus the binding source and the Disposer added in the
        /// constructor; all are released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Renvaren.Controls.CommonControls.ToolbarControl mainToolbar;
        private Renvaren.Controls.CommonControls.ToolbarItem tbCancel;
        private Renvaren.Controls.CommonControls.ToolbarItem tbKeyboard;
        private Renvaren.Controls.CommonControls.ToolbarItem tbOk;
        private Renvaren.Controls.KeyboardPro.KeyboardPro mainKeyboard;
        private Renvaren.Controls.DetailView.DetailView dvAccession;
        private Renvaren.Controls.DetailView.ItemNumeric dvcAccYear;
        private Renvaren.Controls.DetailView.ItemNumeric dvcAccNoAbs;
        private Renvaren.Controls.DetailView.ItemLink dvcTaxonName;
        private Renvaren.Controls.DetailView.ItemComboBox dvcAccType;
        private Renvaren.Controls.DetailView.ItemTextBox dvcComment;
        private Renvaren.Controls.DetailView.ItemPageBreak dvcPageMain;
        private Renvaren.Controls.DetailView.Item dvcDetHeading;
        private Renvaren.Controls.DetailView.ItemComboBox dvcDetType;
        private Renvaren.Controls.DetailView.ItemUIDateTime dvcDetDateTime;
        private Renvaren.Controls.DetailView.ItemComboBox dvcDetLevel;
        private Renvaren.Controls.DetailView.ItemTextBox dvcDetComment;
        private Renvaren.Controls.DetailView.ItemPageBreak dvcPageOrigin;
        private Renvaren.Controls.DetailView.ItemComboBox dvcProvenance;
        private Renvaren.Controls.DetailView.ItemComboBox dvcPropHist;
        private Renvaren.Controls.DetailView.Item dvcMatHeading;
        private Renvaren.Controls.DetailView.ItemComboBox dvcMatTypeID;
        private Renvaren.Controls.DetailView.ItemComboBox dvcSpecCount;
        private Renvaren.Controls.DetailView.ItemComboBox dvcSexTypeID;
        private Renvaren.Controls.DetailView.ItemPageBreak dvcPageComment;
        private System.Windows.Forms.Panel pnlAccessionHeading;
        private Renvaren.Controls.CommonControls.TouchPanel tpTaxonName;
        private System.Windows.Forms.Label lblAccTitle;
        private System.Windows.Forms.Panel pnlKeyboard;
        /// <summary>
        /// Starts hidden in the designer; EnableToolbar decides its visibility for each dialog.
        /// </summary>
        private Renvaren.Controls.CommonControls.ToolbarItem tbBack;

        /// <summary>
        /// Disposing components also runs OnDispose, which clears m_Instance so the next Instance
        /// call builds a new form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Items go into the detail view in display order, with page-break items splitting them
        /// into tabs at the bottom; each DataMember string must match an Accession property name,
        /// so renaming a property means changing the string here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainToolbar = new Renvaren.Controls.CommonControls.ToolbarControl();
            this.tbBack = new Renvaren.Controls.CommonControls.ToolbarItem();
            this.tbCancel = new Renvaren.Controls.CommonControls.ToolbarItem();
            this.tbKeyboard = new Renvaren.Controls.CommonControls.ToolbarItem();
            this.tbOk = new Renvaren.Controls.CommonControls.ToolbarItem();
            this.mainKeyboard = new Renvaren.Controls.KeyboardPro.KeyboardPro(this, this.components);
            this.dvAccession = new Renvaren.Controls.DetailView.DetailView();
            this.dvcAccYear = new Renvaren.Controls.DetailView.ItemNumeric();
            this.dvcAccNoAbs = new Renvaren.Controls.DetailView.ItemNumeric();
            this.dvcTaxonName = new Renvaren.Controls.DetailView.ItemLink();
            this.dvcAccType = new Renvaren.Controls.DetailView.ItemComboBox();
            this.dvcComment = new Renvaren.Controls.DetailView.ItemTextBox();
            this.dvcPageMain = new Renvaren.Controls.DetailView.ItemPageBreak();
            this.dvcDetHeading = new Renvaren.Controls.DetailView.Item();
            this.dvcDetType = new Renvaren.Controls.DetailView.ItemComboBox();
            this.dvcDetDateTime = new Renvaren.Controls.DetailView.ItemUIDateTime();
            this.dvcDetLevel = new Renvaren.Controls.DetailView.ItemComboBox();
            this.dvcDetComment = new Renvaren.Controls.DetailView.ItemTextBox();
            this.dvcPageOrigin = new Renvaren.Controls.DetailView.ItemPageBreak();
            this.dvcProvenance = new Renvaren.Controls.DetailView.ItemComboBox();
            this.dvcPropHist = new Renvaren.Controls.DetailView.ItemComboBox();
            this.dvcMatHeading = new Renvaren.Controls.DetailView.Item();
            this.dvcMatTypeID = new Renvaren.Controls.DetailView.ItemComboBox();
            this.dvcSpecCount = new Renvaren.Controls.DetailView.ItemComboBox();
            this.dvcSexTypeID = new Renvaren.Controls.DetailView.ItemComboBox();
            this.dvcPageComment = new Renvaren.Controls.DetailView.ItemPageBreak();
            this.pnlAccessionHeading = new System.Windows.Forms.Panel();
            this.tpTaxonName = new Renvaren.Controls.CommonControls.TouchPanel();
            this.lblAccTitle = new System.Windows.Forms.Label();
            this.pnlKeyboard = new System.Windows.Forms.Panel();
            this.pnlAccessionHeading.SuspendLayout();
            this.tpTaxonName.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainToolbar
            // 
            this.mainToolbar.BackColor = System.Drawing.Color.Black;
            this.mainToolbar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mainToolbar.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mainToolbar.Items.Add(this.tbBack);
            this.mainToolbar.Items.Add(this.tbCancel);
            this.mainToolbar.Items.Add(this.tbKeyboard);
            this.mainToolbar.Items.Add(this.tbOk);
            this.mainToolbar.ItemSpacing = 16;
            this.mainToolbar.Location = new System.Drawing.Point(0, 262);
            this.mainToolbar.Name = "mainToolbar";
            this.mainToolbar.Size = new System.Drawing.Size(240, 32);
            this.mainToolbar.TabIndex = 45;
            this.mainToolbar.ItemEntered += new System.EventHandler(this.mainToolbar_ItemEntered);
            // 
            // tbBack
            // 
            this.tbBack.CustomSize = new System.Drawing.Size(32, 32);
            this.tbBack.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbBack.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Custom;
            this.tbBack.Name = "tbBack";
            this.tbBack.StretchImage = true;
            this.tbBack.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.HighlightButton;
            this.tbBack.Visible = false;
            // 
            // tbCancel
            // 
            this.tbCancel.CustomSize = new System.Drawing.Size(32, 32);
            this.tbCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbCancel.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Custom;
            this.tbCancel.Name = "tbCancel";
            this.tbCancel.StretchImage = true;
            this.tbCancel.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.HighlightButton;
            // 
            // tbKeyboard
            // 
            this.tbKeyboard.CustomSize = new System.Drawing.Size(32, 32);
            this.tbKeyboard.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbKeyboard.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Custom;
            this.tbKeyboard.Name = "tbKeyboard";
            this.tbKeyboard.StretchImage = true;
            this.tbKeyboard.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.HighlightButton;
            // 
            // tbOk
            // 
            this.tbOk.CustomSize = new System.Drawing.Size(32, 32);
            this.tbOk.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbOk.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Custom;
            this.tbOk.Name = "tbOk";
            this.tbOk.StretchImage = true;
            this.tbOk.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.HighlightButton;
            // 
            // mainKeyboard
            // 
            this.mainKeyboard.PanelPlacement = Renvaren.Controls.KeyboardPro.PanelPlacementType.Bottom;
            this.mainKeyboard.TapNotification = "No Sound";
            this.mainKeyboard.VisibilityChanged += new System.EventHandler(this.mainKeyboard_VisibilityChanged);
            // 
            // dvAccession
            // 
            this.dvAccession.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dvAccession.BackColor = System.Drawing.SystemColors.Window;
            this.dvAccession.DisabledForeColor = System.Drawing.Color.DimGray;
            this.dvAccession.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dvAccession.ForeColor = System.Drawing.Color.White;
            this.dvAccession.Items.Add(this.dvcAccYear);
            this.dvAccession.Items.Add(this.dvcAccNoAbs);
            this.dvAccession.Items.Add(this.dvcTaxonName);
            this.dvAccession.Items.Add(this.dvcAccType);
            this.dvAccession.Items.Add(this.dvcComment);
            this.dvAccession.Items.Add(this.dvcPageMain);
            this.dvAccession.Items.Add(this.dvcDetHeading);
            this.dvAccession.Items.Add(this.dvcDetType);
            this.dvAccession.Items.Add(this.dvcDetDateTime);
            this.dvAccession.Items.Add(this.dvcDetLevel);
            this.dvAccession.Items.Add(this.dvcDetComment);
            this.dvAccession.Items.Add(this.dvcPageOrigin);
            this.dvAccession.Items.Add(this.dvcProvenance);
            this.dvAccession.Items.Add(this.dvcPropHist);
            this.dvAccession.Items.Add(this.dvcMatHeading);
            this.dvAccession.Items.Add(this.dvcMatTypeID);
            this.dvAccession.Items.Add(this.dvcSpecCount);
            this.dvAccession.Items.Add(this.dvcSexTypeID);
            this.dvAccession.Items.Add(this.dvcPageComment);
            this.dvAccession.LabelWidth = 37;
            this.dvAccession.Location = new System.Drawing.Point(0, 22);
            this.dvAccession.Name = "dvAccession";
            this.dvAccession.PagerHeight = 28;
            this.dvAccession.PagesLocation = Renvaren.Controls.DetailView.RenvarenPagesLocation.Bottom;
            this.dvAccession.PagingStyle = Renvaren.Controls.DetailView.RenvarenPageStyle.Tabs;
            this.dvAccession.Size = new System.Drawing.Size(240, 220);
            this.dvAccession.TabIndex = 47;
            this.dvAccession.TabStop = false;
            this.dvAccession.TouchScrolling = true;
            this.dvAccession.UseClickVisualize = true;
            this.dvAccession.ItemClick += new Renvaren.Controls.DetailView.ItemEventHandler(this.dvAccession_ItemClick);
            this.dvAccession.ItemValidating += new Renvaren.Controls.DetailView.ItemValidatingEventHandler(this.dvAccession_ItemValidating);
            // 
            // dvcAccYear
            // 
            this.dvcAccYear.AllowNoneValue = true;
            this.dvcAccYear.DataMember = "AccYear";
            this.dvcAccYear.Height = 21;
            this.dvcAccYear.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
            this.dvcAccYear.Label = "Accession year";
            this.dvcAccYear.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.dvcAccYear.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.dvcAccYear.LabelForeColor = System.Drawing.Color.Gray;
            this.dvcAccYear.LabelHeight = 24;
            this.dvcAccYear.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            this.dvcAccYear.Name = "dvcAccYear";
            this.dvcAccYear.NewLine = false;
            this.dvcAccYear.NoneText = "";
            this.dvcAccYear.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelTop;
            this.dvcAccYear.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.dvcAccYear.TextBackColor = System.Drawing.Color.LightGray;
            this.dvcAccYear.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.dvcAccYear.UpDownAlign = Renvaren.Controls.NumericUpDown.UpDownAlignment.Both;
            this.dvcAccYear.UpDownStyle = Renvaren.Controls.NumericUpDown.UpDownStyle.Horizontal;
            this.dvcAccYear.UpDownWidth = 21;
            // 
            // dvcAccNoAbs
            // 
            this.dvcAccNoAbs.AllowNoneValue = true;
            this.dvcAccNoAbs.DataMember = "AccNoAbs";
            this.dvcAccNoAbs.Height = 21;
            this.dvcAccNoAbs.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
            this.dvcAccNoAbs.Label = "Number";
            this.dvcAccNoAbs.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.dvcAccNoAbs.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.dvcAccNoAbs.LabelForeColor = System.Drawing.Color.Gray;
            this.dvcAccNoAbs.LabelHeight = 24;
            this.dvcAccNoAbs.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            this.dvcAccNoAbs.Name = "dvcAccNoAbs";
            this.dvcAccNoAbs.NewLine = false;
            this.dvcAccNoAbs.NoneText = "Auto";
            this.dvcAccNoAbs.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelTop;
            this.dvcAccNoAbs.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.dvcAccNoAbs.TextBackColor = System.Drawing.Color.LightGray;
            this.dvcAccNoAbs.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.dvcAccNoAbs.UpDownAlign = Renvaren.Controls.NumericUpDown.UpDownAlignment.Both;
            this.dvcAccNoAbs.UpDownStyle = Renvaren.Controls.NumericUpDown.UpDownStyle.Horizontal;
            this.dvcAccNoAbs.UpDownWidth = 21;
            // 
            // dvcTaxonName
            // 
            this.dvcTaxonName.DataMember = "TaxonName";
            this.dvcTaxonName.Height = 21;
            this.dvcTaxonName.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
            this.dvcTaxonName.Label = "Taxon name";
            this.dvcTaxonName.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.dvcTaxonName.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.dvcTaxonName.LabelForeColor = System.Drawing.Color.Gray;
            this.dvcTaxonName.LabelHeight = 24;
            this.dvcTaxonName.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Middle;
            this.dvcTaxonName.Name = "dvcTaxonName";
            this.dvcTaxonName.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelTop;
            this.dvcTaxonName.TextBackColor = System.Drawing.Color.LightGray;
            this.dvcTaxonName.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            // 
            // dvcAccType
            // 
            this.dvcAccType.DataMember = "AccType";
            this.dvcAccType.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
            this.dvcAccType.Height = 21;
            this.dvcAccType.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
            this.dvcAccType.Label = "Accession type";
            this.dvcAccType.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.dvcAccType.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.dvcAccType.LabelForeColor = System.Drawing.Color.Gray;
            this.dvcAccType.LabelHeight = 24;
            this.dvcAccType.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            this.dvcAccType.Name = "dvcAccType";
            this.dvcAccType.StringData = new string[] { "" };
            this.dvcAccType.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelTop;
            this.dvcAccType.TextBackColor = System.Drawing.Color.LightGray;
            this.dvcAccType.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            // 
            // dvcComment
            // 
            this.dvcComment.AutoHeight = true;
            this.dvcComment.DataMember = "Comment";
            this.dvcComment.Height = 27;
            this.dvcComment.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
            this.dvcComment.Label = "Comment";
            this.dvcComment.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.dvcComment.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.dvcComment.LabelForeColor = System.Drawing.Color.Gray;
            this.dvcComment.LabelHeight = 24;
            this.dvcComment.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            this.dvcComment.MultiLine = true;
            this.dvcComment.Name = "dvcComment";
            this.dvcComment.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelTop;
            this.dvcComment.TextBackColor = System.Drawing.Color.LightGray;
            this.dvcComment.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.dvcComment.WordWrap = true;
            // 
            // dvcPageMain
            // 
            this.dvcPageMain.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
            this.dvcPageMain.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.dvcPageMain.Name = "dvcPageMain";
            this.dvcPageMain.RoundedCorner = Renvaren.Controls.DetailView.RoundedCornerStyles.TopLeft | Renvaren.Controls.DetailView.RoundedCornerStyles.TopRight;
            this.dvcPageMain.TabPageColor = System.Drawing.Color.LightGray;
            this.dvcPageMain.Text = "Details";
            this.dvcPageMain.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.dvcPageMain.TextForeColor = System.Drawing.Color.Gray;
            // 
            // dvcDetHeading
            // 
            this.dvcDetHeading.Enabled = false;
            this.dvcDetHeading.Height = 26;
            this.dvcDetHeading.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
            this.dvcDetHeading.Label = "Determination";
            this.dvcDetHeading.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.dvcDetHeading.LabelFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.dvcDetHeading.LabelForeColor = System.Drawing.Color.Gray;
            this.dvcDetHeading.LabelWidth = 180;
            this.dvcDetHeading.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            this.dvcDetHeading.Name = "dvcDetHeading";
            this.dvcDetHeading.Visible = false;
            // 
            // dvcDetType
            // 
            this.dvcDetType.DataMember = "DetType";
            this.dvcDetType.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
            this.dvcDetType.Height = 21;
            this.dvcDetType.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
            this.dvcDetType.Label = "Type";
            this.dvcDetType.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.dvcDetType.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.dvcDetType.LabelForeColor = System.Drawing.Color.Gray;
            this.dvcDetType.LabelHeight = 24;
            this.dvcDetType.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            this.dvcDetType.Name = "dvcDetType";
            this.dvcDetType.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelTop;
            this.dvcDetType.TextBackColor = System.Drawing.Color.LightGray;
            this.dvcDetType.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.dvcDetType.ValueMember = "LabelType";
            // 
            // dvcDetDateTime
            // 
            this.dvcDetDateTime.DataMember = "DetDateTime";
            this.dvcDetDateTime.DateTimeStyle = Renvaren.Controls.DetailView.RenvarenDateTimePickerStyle.Date;
            this.dvcDetDateTime.Height = 21;
            this.dvcDetDateTime.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
            this.dvcDetDateTime.Label = "Det. date";
            this.dvcDetDateTime.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.dvcDetDateTime.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.dvcDetDateTime.LabelForeColor = System.Drawing.Color.Gray;
            this.dvcDetDateTime.LabelHeight = 24;
            this.dvcDetDateTime.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            this.dvcDetDateTime.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 0);
            this.dvcDetDateTime.MinDate = new System.DateTime(((long)(0)));
            this.dvcDetDateTime.Name = "dvcDetDateTime";
            this.dvcDetDateTime.NewLine = false;
            this.dvcDetDateTime.NoneText = "";
            this.dvcDetDateTime.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelTop;
            this.dvcDetDateTime.TextBackColor = System.Drawing.Color.LightGray;
            this.dvcDetDateTime.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            // 
            // dvcDetLevel
            // 
            this.dvcDetLevel.DataMember = "DetLevel";
            this.dvcDetLevel.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
            this.dvcDetLevel.Height = 21;
            this.dvcDetLevel.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
            this.dvcDetLevel.Label = "Det. Level";
            this.dvcDetLevel.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.dvcDetLevel.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.dvcDetLevel.LabelForeColor = System.Drawing.Color.Gray;
            this.dvcDetLevel.LabelHeight = 24;
            this.dvcDetLevel.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            this.dvcDetLevel.Name = "dvcDetLevel";
            this.dvcDetLevel.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelTop;
            this.dvcDetLevel.TextBackColor = System.Drawing.Color.LightGray;
            this.dvcDetLevel.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            // 
            // dvcDetComment
            // 
            this.dvcDetComment.AutoHeight = true;
            this.dvcDetComment.DataMember = "DetComment";
            this.dvcDetComment.Height = 27;
            this.dvcDetComment.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
            this.dvcDetComment.Label = "Comment";
            this.dvcDetComment.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.dvcDetComment.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.dvcDetComment.LabelForeColor = System.Drawing.Color.Gray;
            this.dvcDetComment.LabelHeight = 24;
            this.dvcDetComment.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            this.dvcDetComment.MultiLine = true;
            this.dvcDetComment.Name = "dvcDetComment";
            this.dvcDetComment.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelTop;
            this.dvcDetComment.TextBackColor = System.Drawing.Color.LightGray;
            this.dvcDetComment.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.dvcDetComment.WordWrap = true;
            // 
            // dvcPageOrigin
            // 
            this.dvcPageOrigin.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.dvcPageOrigin.Name = "dvcPageOrigin";
            this.dvcPageOrigin.TabPageColor = System.Drawing.Color.LightGray;
            this.dvcPageOrigin.Text = "Determination";
            this.dvcPageOrigin.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.dvcPageOrigin.TextForeColor = System.Drawing.Color.Gray;
            // 
            // dvcProvenance
            // 
            this.dvcProvenance.DataMember = "ProvenanceID";
            this.dvcProvenance.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
            this.dvcProvenance.Height = 21;
            this.dvcProvenance.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
            this.dvcProvenance.Label = "Provenance";
            this.dvcProvenance.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.dvcProvenance.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.dvcProvenance.LabelForeColor = System.Drawing.Color.Gray;
            this.dvcProvenance.LabelHeight = 24;
            this.dvcProvenance.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            this.dvcProvenance.Name = "dvcProvenance";
            this.dvcProvenance.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelTop;
            this.dvcProvenance.TextBackColor = System.Drawing.Color.LightGray;
            this.dvcProvenance.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.dvcProvenance.ValueMember = "LabelType";
            // 
            // dvcPropHist
            // 
            this.dvcPropHist.DataMember = "PropHistID";
            this.dvcPropHist.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
            this.dvcPropHist.Height = 21;
            this.dvcPropHist.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
            this.dvcPropHist.Label = "Propagation history";
            this.dvcPropHist.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.dvcPropHist.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.dvcPropHist.LabelForeColor = System.Drawing.Color.Gray;
            this.dvcPropHist.LabelHeight = 24;
            this.dvcPropHist.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            this.dvcPropHist.Name = "dvcPropHist";
            this.dvcPropHist.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelTop;
            this.dvcPropHist.TextBackColor = System.Drawing.Color.LightGray;
            this.dvcPropHist.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.dvcPropHist.ValueMember = "LabelType";
            // 
            // dvcMatHeading
            // 
            this.dvcMatHeading.Enabled = false;
            this.dvcMatHeading.Height = 26;
            this.dvcMatHeading.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
            this.dvcMatHeading.Label = "Material";
            this.dvcMatHeading.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.dvcMatHeading.LabelFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.dvcMatHeading.LabelForeColor = System.Drawing.Color.Gray;
            this.dvcMatHeading.LabelWidth = 180;
            this.dvcMatHeading.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            this.dvcMatHeading.Name = "dvcMatHeading";
            // 
            // dvcMatTypeID
            // 
            this.dvcMatTypeID.DataMember = "MatTypeID";
            this.dvcMatTypeID.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
            this.dvcMatTypeID.Height = 21;
            this.dvcMatTypeID.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
            this.dvcMatTypeID.Label = "Type";
            this.dvcMatTypeID.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.dvcMatTypeID.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.dvcMatTypeID.LabelForeColor = System.Drawing.Color.Gray;
            this.dvcMatTypeID.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            this.dvcMatTypeID.Name = "dvcMatTypeID";
            this.dvcMatTypeID.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelTop;
            this.dvcMatTypeID.TextBackColor = System.Drawing.Color.LightGray;
            this.dvcMatTypeID.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.dvcMatTypeID.ValueMember = "LabelType";
            // 
            // dvcSpecCount
            // 
            this.dvcSpecCount.DataMember = "SpecCount";
            this.dvcSpecCount.Height = 21;
            this.dvcSpecCount.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
            this.dvcSpecCount.Label = "No. of specimens";
            this.dvcSpecCount.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.dvcSpecCount.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.dvcSpecCount.LabelForeColor = System.Drawing.Color.Gray;
            this.dvcSpecCount.LabelHeight = 24;
            this.dvcSpecCount.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            this.dvcSpecCount.Name = "dvcSpecCount";
            this.dvcSpecCount.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelTop;
            this.dvcSpecCount.TextBackColor = System.Drawing.Color.LightGray;
            this.dvcSpecCount.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.dvcSpecCount.ValueMember = "LabelType";
            // 
            // dvcSexTypeID
            // 
            this.dvcSexTypeID.DataMember = "SexTypeID";
            this.dvcSexTypeID.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
            this.dvcSexTypeID.Height = 21;
            this.dvcSexTypeID.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
            this.dvcSexTypeID.Label = "Gender";
            this.dvcSexTypeID.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.dvcSexTypeID.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.dvcSexTypeID.LabelForeColor = System.Drawing.Color.Gray;
            this.dvcSexTypeID.LabelHeight = 24;
            this.dvcSexTypeID.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            this.dvcSexTypeID.Name = "dvcSexTypeID";
            this.dvcSexTypeID.NewLine = false;
            this.dvcSexTypeID.StringData = new string[] { "" };
            this.dvcSexTypeID.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelTop;
            this.dvcSexTypeID.TextBackColor = System.Drawing.Color.LightGray;
            this.dvcSexTypeID.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            // 
            // dvcPageComment
            // 
            this.dvcPageComment.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.dvcPageComment.Name = "dvcPageComment";
            this.dvcPageComment.TabPageColor = System.Drawing.Color.LightGray;
            this.dvcPageComment.Text = "Origin/Material";
            this.dvcPageComment.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.dvcPageComment.TextForeColor = System.Drawing.Color.Gray;
            // 
            // pnlAccessionHeading
            // 
            this.pnlAccessionHeading.Controls.Add(this.tpTaxonName);
            this.pnlAccessionHeading.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAccessionHeading.Location = new System.Drawing.Point(0, 0);
            this.pnlAccessionHeading.Name = "pnlAccessionHeading";
            this.pnlAccessionHeading.Size = new System.Drawing.Size(240, 22);
            // 
            // tpTaxonName
            // 
            this.tpTaxonName.BackColor = System.Drawing.Color.Black;
            this.tpTaxonName.Controls.Add(this.lblAccTitle);
            this.tpTaxonName.Dock = System.Windows.Forms.DockStyle.Top;
            this.tpTaxonName.HScrollBarProperties.Show = false;
            this.tpTaxonName.Location = new System.Drawing.Point(0, 0);
            this.tpTaxonName.Name = "tpTaxonName";
            this.tpTaxonName.Size = new System.Drawing.Size(240, 20);
            this.tpTaxonName.VScrollBarProperties.Enabled = false;
            // 
            // lblAccTitle
            // 
            this.lblAccTitle.BackColor = System.Drawing.Color.White;
            this.lblAccTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.lblAccTitle.ForeColor = System.Drawing.Color.Black;
            this.lblAccTitle.Location = new System.Drawing.Point(0, 0);
            this.lblAccTitle.Name = "lblAccTitle";
            this.lblAccTitle.Size = new System.Drawing.Size(500, 20);
            this.lblAccTitle.Text = "1973/142 Skimmia japonica";
            // 
            // pnlKeyboard
            // 
            this.pnlKeyboard.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlKeyboard.Location = new System.Drawing.Point(0, 242);
            this.pnlKeyboard.Name = "pnlKeyboard";
            this.pnlKeyboard.Size = new System.Drawing.Size(240, 20);
            // 
            // fmAccession
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.dvAccession);
            this.Controls.Add(this.pnlAccessionHeading);
            this.Controls.Add(this.pnlKeyboard);
            this.Controls.Add(this.mainToolbar);
            this.MinimizeBox = false;
            this.Name = "fmAccession";
            this.Text = "IrisBG Mobile";
            this.Load += new System.EventHandler(this.fmAccession_Load);
            this.pnlAccessionHeading.ResumeLayout(false);
            this.tpTaxonName.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
