/*
 * Runs a reusable modal dialog that applies one bulk change to a batch of cultivation events or
 * inspections. A caller goes through a static UpdateEntries overload. That overload fetches or
 * creates the single shared instance, assigns the target collection, resets the choices with Clear
 * and shows the dialog, then drops the target once it closes. Radio buttons pick the action, and
 * EnableControls reacts to every radio and checkbox change by switching the visible page and the
 * Save button. Save or the Accept key runs CommitUpdates, which checks input with IsEmpty, asks
 * for confirmation and passes the chosen values to the Cultivation update methods over the shared
 * database connection.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Renvaren.Controls.AdvancedComboBox;
using Renvaren.Controls.CommonControls;
using Renvaren.Controls.MessageBox;
using Renvaren.Controls.KeyboardPro;

using IrisPda.Properties;
using IrisPda.Data;

namespace IrisPda.UI
{
	public class dlgUpdateCollEvents : Form
	{
		/// <summary>
		/// Single shared dialog reused across calls; OnDispose clears it when the form is disposed,
		/// so the next Instance call builds a new one.
		/// </summary>
		static dlgUpdateCollEvents m_Instance = null;

		/// <summary>
		/// Only one of the two targets is set during an UpdateEntries call; the commit methods test
		/// TargetTasks first and otherwise use TargetInspections.
		/// </summary>
		private CollEventEntries _targetTasks;
		private CollInspections _targetInspections;
		
		/// <summary>
		/// Filled by the location picker and kept between commits; its PlaceID decides whether a
		/// location update counts as entered.
		/// </summary>
		private dlgLocation.LocationDetails m_LocationDetails = new dlgLocation.LocationDetails();

		private StatusTooltip tpStatusTip;

		public dlgUpdateCollEvents()
		{
			InitializeComponent();

			tpStatusTip = new StatusTooltip();
			Controls.Add(tpStatusTip);

			ControlImageHelper.AssignImage(tbBack, "Toolbar.Back");
			ControlImageHelper.AssignImage(tbKeyboard, "Toolbar.Keyboard");
			ControlImageHelper.AssignImage(tbSave, "Toolbar.Saveall", "Toolbar.Busy", "Toolbar.SaveallB");

			// A zero-height tab strip means pages change only through EnableControls, never by
			// tapping tabs.
			tcUpdate.ToolbarSize = new Size(tcUpdate.ToolbarSize.Width, 0);

			// Replaces the designer's "No Sound" with the user's setting.
			this.mainKeyboard.TapNotification = Data.Settings.Instance.KeyboardTapTapNotification;

			// Ties OnDispose to the form's container, which the Dispose override disposes, so the
			// static instance reference goes with the form.
			components.Add(new Disposer(OnDispose));
			// Combo lists are bound once here; afterwards only EnableControls swaps the data
			// source of cboLabeltype.
			BindControls();
		}

		public CollEventEntries TargetTasks
		{
			get
			{
				return _targetTasks;
			}
			set
			{
				_targetTasks = value;
				// Retitles at once so the header count follows the new target.
				UpdateDialogTitle();
			}
		}

		public CollInspections TargetInspections
		{
			get
			{
				return _targetInspections;
			}
			set
			{
				_targetInspections = value;
				UpdateDialogTitle();
			}
		}

		private void UpdateDialogTitle()
		{
			((Control)this.lblDialogTitle).Text = String.Format(IrisPda.Properties.Resources.UpdateItemsTitle, Count);
		}

		/// <summary>
		/// Tasks win over inspections when both are set; with neither set the count is 0, as after
		/// UpdateEntries has reset the target.
		/// </summary>
		public int Count
		{
			get
			{
				if (_targetTasks != null)
					return _targetTasks.Count;
				if (_targetInspections != null)
					return _targetInspections.Count;
				return 0;
			}
		}

		/// <summary>
		/// Unchecks every option so EnableControls hides the pages and disables Save; the status
		/// date, combo selections, label count and chosen location keep their values.
		/// </summary>
		public void Clear()
		{
			rbUpdateStatus.Checked = false;
			rbUpdateLabelType1.Checked = false;
			rbUpdateLabelType2.Checked = false;
			rbUpdateLocation.Checked = false;
			cbLabelStatus.Checked = false;
			cbLabelType.Checked = false;
			cbLabelCount.Checked = false;
			
			EnableControls();
		}

		private void OnDispose(bool disposing)
		{
			if (m_Instance == this)
				m_Instance = null;
		}

		static public void DisposeInstance()
		{
			if (m_Instance != null)
				m_Instance.Dispose();
		}

		#region dlg Instance methods
		/// <summary>
		/// Creates the dialog on first use under a wait cursor; later calls only re-point the owner
		/// and reuse the same form.
		/// </summary>
		private static dlgUpdateCollEvents Instance( Form _owner)
		{
			if (m_Instance == null)
			{
				Cursor.Current = Cursors.WaitCursor;
				m_Instance = new dlgUpdateCollEvents();
				m_Instance.Owner = _owner;
				Cursor.Current = Cursors.Default;
			}
			else
				m_Instance.Owner = _owner;

			return m_Instance;
		}

		static public void ReleaseResources()
		{
			// Skips disposal while the dialog is anywhere in the call stack, for example when this
			// is reached from code it opened.
			if (!FormHelper.IsInCallStack(typeof(dlgUpdateCollEvents)))
				DisposeInstance();
		}

		static public void UpdateEntries(Form sender, CollEventEntries _target)
		{
			// The target is set before Clear so the title shows its count, and it is reset to null
			// after the modal call returns so the next call starts with only one target set.
			Instance(sender).TargetTasks = _target;
			m_Instance.Clear();
			FormHelper.ShowDialogEx(m_Instance, sender);
			m_Instance.TargetTasks = null;

		}

		static public void UpdateEntries(Form sender, CollInspections _target)
		{
			Instance(sender).TargetInspections = _target;
			m_Instance.Clear();
			FormHelper.ShowDialogEx(m_Instance, sender);
			m_Instance.TargetInspections = null;
		}


		#endregion

		#region control methods
		private void mainToolbar_ItemEntered(object sender, EventArgs e)
		{
			ToolbarItem _item = mainToolbar.Items[mainToolbar.SelectedIndex];

			if (_item == tbKeyboard)
			{
				KeyboardHelper.ToggleVisibility(mainKeyboard);
			}
			else if (_item == tbSave)
			{
				CommitUpdates();
			}
			else if (_item == tbBack)
			{
				CancelUpdates();
			}
		}

		/// <summary>
		/// Returns true, after warning the user, when the chosen action has nothing to apply: no
		/// status picked, no label detail ticked, no place chosen, or no action selected at all.
		/// </summary>
		private bool IsEmpty()
		{
			bool _empty = true;

			if (rbUpdateStatus.Checked)
			{
				if (cboCultStatus.SelectedValue != null)
					_empty = false;
			}
			else if(rbUpdateLabelType1.Checked)
			{
				if (cbLabelStatus.Checked || cbLabelType.Checked || cbLabelCount.Checked )
					_empty = false;
			}
			else if (rbUpdateLabelType2.Checked)
			{
				if (cbLabelStatus.Checked || cbLabelType.Checked || cbLabelCount.Checked)
					_empty = false;
			}
			else if (rbUpdateLocation.Checked)
			{
				if (m_LocationDetails.PlaceID != null)
					_empty = false;
			}

			if (_empty)
			{
				AdvancedMessageBox.Show(Resources.RequiredValuesMissing, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
			}

			return _empty;
		}

		private string SelectedActionTitle()
		{
			if (rbUpdateStatus.Checked)
				return rbUpdateStatus.Text.ToLower();

			if (rbUpdateLabelType1.Checked)
				return rbUpdateLabelType1.Text.ToLower();

			if (rbUpdateLabelType2.Checked)
				return rbUpdateLabelType2.Text.ToLower();

			if (rbUpdateLocation.Checked)
				return rbUpdateLocation.Text.ToLower();

			return String.Empty;
		}

		private bool CommitUpdates()
		{
			if (IsEmpty())
				return false;

			// Cancel is the default button; the message receives the lowercased radio caption and
			// the item count, e.g. "update location" and 12.
			DialogResult _res = AdvancedMessageBox.Show(
				String.Format(IrisPda.Properties.Resources.UpdateItemsCommit, SelectedActionTitle(), Count)
				, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

			if (_res != DialogResult.OK)
				return false;

			// Any failure, including a null combo value cast to int, is shown and logged and
			// returns false, leaving the dialog open with its choices.
			try
			{
				if (rbUpdateStatus.Checked)
				{
					CommitUpdateStatus();
				}
				else if (rbUpdateLabelType1.Checked)
				{
					CommitUpdateLabelInfo(LabelTypeIndex.Label1);
				}
				else if (rbUpdateLabelType2.Checked)
				{
					CommitUpdateLabelInfo(LabelTypeIndex.Label2);
				}
				else if (rbUpdateLocation.Checked)
				{
					CommitUpdateLocation();
				}
			}
			catch (Exception ex)
			{
				FormHelper.ShowExceptionMessage(this, ex, "An error has occured while updating the entries!");
				Program.LoggException("UpdateCollEvents", ex);
				return false;
			}

			// On success the dialog stays open and Clear resets the options so another update can
			// be made on the same items.
			tpStatusTip.ShowMessage(this, Resources.UpdateOk, StatusType.Info);
			Clear();

			return true;
		}

		private void CommitUpdateStatus()
		{
			if (this.TargetTasks != null)
				Cultivation.UpdateStatus(Data.Database.IrisPdaConnection, this.TargetTasks, (int)cboCultStatus.SelectedValue, edtStatusDate.Value);
			else
				Cultivation.UpdateStatus(Data.Database.IrisPdaConnection, this.TargetInspections, (int)cboCultStatus.SelectedValue, edtStatusDate.Value); ;
		}

		/// <summary>
		/// Each detail stays null unless its checkbox is ticked, so only ticked details reach
		/// UpdateLabelDetails; with only Label status ticked, the status is sent and the type and
		/// count go as null. The count is narrowed to short.
		/// </summary>
		private void CommitUpdateLabelInfo(LabelTypeIndex _index)
		{
			int? _type = null;
			int? _status = null;
			short? _count = null;
			if (cbLabelStatus.Checked)
			{
				_status = (int)cboLabelstatus.SelectedValue;
			}
			if (cbLabelType.Checked)
			{
				_type = (int)cboLabeltype.SelectedValue;
			}
			if (cbLabelCount.Checked)
			{
				_count = (short)edtLabelCount.Value;
			}
			if (this.TargetTasks != null)
				Cultivation.UpdateLabelDetails(Data.Database.IrisPdaConnection, this.TargetTasks, _index, _type, _status, _count);
			else
				Cultivation.UpdateLabelDetails(Data.Database.IrisPdaConnection, this.TargetInspections, _index, _type, _status, _count);
		}

		private void CommitUpdateLocation()
		{
			// PlaceID.Value is only reached after IsEmpty has confirmed PlaceID is set.
			if (this.TargetTasks != null)
				Cultivation.UpdateLocation(Data.Database.IrisPdaConnection, this.TargetTasks, m_LocationDetails.PlaceID.Value);
			else
				Cultivation.UpdateLocation(Data.Database.IrisPdaConnection, this.TargetInspections, m_LocationDetails.PlaceID.Value);
		}

		private void CancelUpdates()
		{
			this.Close();
		}



		#endregion

		#region control behavior methods
		private void BindControls()
		{
			// Cultivation status
			this.cboCultStatus.DisplayMember = "CultStatusName";
			this.cboCultStatus.ValueMember = "CultStatusId";
			this.cboCultStatus.DataSource = Data.CodeResultSets.CultStatus;

			// Label type
			this.cboLabeltype.DisplayMember = "LabelName";
			this.cboLabeltype.ValueMember = "LabelType";
			this.cboLabeltype.DataSource = Data.CodeResultSets.LabelType;

			//Label status
			this.cboLabelstatus.DisplayMember = "CodeName";
			this.cboLabelstatus.ValueMember = "CodeID";
			this.cboLabelstatus.DataSource = Data.CodeResultSets.LabelStatusType;

			edtStatusDate.Value = DateTime.Today;
		}

		/// <summary>
		/// Maps the checked radio button to its page, shows or hides the pages and Save, and sets
		/// each label editor's visibility from its checkbox.
		/// </summary>
		private void EnableControls()
		{
			bool _show = true;

			if (rbUpdateStatus.Checked)
			{
				tcUpdate.SelectedTab = tpStatus;
			}
			else if (rbUpdateLabelType1.Checked)
			{
				tcUpdate.SelectedTab = tpLabelType;
				// Label 1 and label 2 share one page, so the type list is rebound to the matching
				// code set each time.
				cboLabeltype.DataSource = Data.CodeResultSets.LabelType;
			}
			else if (rbUpdateLabelType2.Checked)
			{
				tcUpdate.SelectedTab = tpLabelType;
				cboLabeltype.DataSource = Data.CodeResultSets.LabelType2;
			}
			else if (rbUpdateLocation.Checked)
			{
				tcUpdate.SelectedTab = tpLocation;
			}
			else 
			{
				// No action selected: hide the pages and block Save, which also makes the Accept
				// key do nothing.
				tcUpdate.SelectedIndex = -1;
				tcUpdate.Visible = false;
				tbSave.Enabled = false;
				_show = 	false;
			}

			if(_show)
			{
				tcUpdate.Visible =	true;
				tbSave.Enabled		=	true;
			}

			// Each label editor is shown only while its checkbox is ticked, whatever page is
			// active.
			cboLabelstatus.Visible = cbLabelStatus.Checked;
			cboLabeltype.Visible = cbLabelType.Checked;
			edtLabelCount.Visible = cbLabelCount.Checked;


			// Repaints the toolbar so the new Save state is drawn.
			mainToolbar.Invalidate();
		}

		private void rbUpdateStatus_CheckedChanged(object sender, EventArgs e)
		{
			EnableControls();
		}

		private void rbUpdateLabelType_CheckedChanged(object sender, EventArgs e)
		{
			EnableControls();
		}

		private void rbUpdateLabelType2_CheckedChanged(object sender, EventArgs e)
		{
			EnableControls();
		}

		private void rbUpdateLocation_CheckedChanged(object sender, EventArgs e)
		{
			EnableControls();
		}

		private void mainKeyboard_VisibilityChanged(object sender, EventArgs e)
		{
			if (this.mainKeyboard.Visible)
			{
				this.mainKeyboard.Language = Data.Settings.Instance.AlternativeKeyboardLanguage;
				// Puts the keyboard's bottom edge just above the toolbar.
				this.mainKeyboard.Bottom = Screen.PrimaryScreen.Bounds.Height - this.mainToolbar.Height;
			}
		}

		private void cbLabelType_CheckChanged(object sender, EventArgs e)
		{
			EnableControls();
		}

		private void cbLabelCount_CheckChanged(object sender, EventArgs e)
		{
			EnableControls();
		}

		private void cbLabelStatus_CheckChanged(object sender, EventArgs e)
		{
			EnableControls();
		}

		private void edtLocation_ButtonClick(object sender, TouchTextBoxButtonEventArgs e)
		{
			// The location dialog writes into m_LocationDetails; the text box shows its place code
			// tree on OK and is emptied otherwise.
			if (dlgLocation.Instance(this).SelectLocation(this, m_LocationDetails) == DialogResult.OK)
			{
				edtLocation.Text = m_LocationDetails.PlaceCodeTree;
			}
			else
			{
				edtLocation.Text = String.Empty;
			}
		}

		#endregion

		/// <summary>
		/// Moves the selection one step through the four options in screen order, wrapping at both
		/// ends. With none checked, curr starts at -1: true gives 0 (Update status), and false
		/// gives -2, which wraps to 3 (Update location). From Update location, true gives 4, which
		/// wraps to 0.
		/// </summary>
		private void DoScroll(bool godown)
		{
			RadioButton[] rbs = new RadioButton[] {
				this.rbUpdateStatus,this.rbUpdateLabelType1,this.rbUpdateLabelType2 ,this.rbUpdateLocation};

			int curr = -1, i = 0;

			foreach (RadioButton rb in rbs)
			{
				if (rb.Checked)
				{
					curr = i;
					break;
				}
				++i;
			}

			if (godown)
				++curr;
			else
				--curr;

			if (curr < 0)
				curr = rbs.Length - 1;
			else if (curr > rbs.Length - 1)
				curr = 0;

			rbs[curr].Checked = true;
			this.EnableControls();
		}

		private void dlgUpdateCollEvents_KeyDown(object sender, KeyEventArgs e)
		{
			// Any key dismisses the status tip left by the previous save.
			this.tpStatusTip.HideNow();
			switch (Data.Settings.Instance.KeyCodeOperation(e.KeyCode))
			{
				case CustomKeyOperation.Ok:
					{
						// Accept is ignored while Save is disabled, that is, while no action is
						// chosen.
						if (this.tbSave.Enabled)
						{
							this.CommitUpdates();
						}
						break;
					}
				// ScrollDown passes true and ScrollUp passes false, so ScrollUp steps back
				// toward Update status.
				case CustomKeyOperation.ScrollDown:
					this.DoScroll(true);
					e.Handled = true;
					break;
				case CustomKeyOperation.ScrollUp://Up
					this.DoScroll(false);
					e.Handled = true;
					break;
				case CustomKeyOperation.Back:
					this.CancelUpdates();
					e.Handled = true;
					break;


				default:
					break;
			}
		}

		/// <summary>
		/// Disposing components also disposes the Disposer added in the constructor.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Designer layout: the pages start hidden until an action is chosen, and KeyPreview lets
		/// the form's KeyDown handler see keys before child controls.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgUpdateCollEvents));
			this.mainToolbar = new Renvaren.Controls.CommonControls.ToolbarControl();
			this.tbBack = new Renvaren.Controls.CommonControls.ToolbarItem();
			this.tbKeyboard = new Renvaren.Controls.CommonControls.ToolbarItem();
			this.tbSave = new Renvaren.Controls.CommonControls.ToolbarItem();
			this.pnlSearch = new System.Windows.Forms.Panel();
			this.rbUpdateLocation = new System.Windows.Forms.RadioButton();
			this.rbUpdateStatus = new System.Windows.Forms.RadioButton();
			this.rbUpdateLabelType1 = new System.Windows.Forms.RadioButton();
			this.tcUpdate = new Renvaren.Controls.CommonControls.TabControl();
			this.tpStatus = new Renvaren.Controls.CommonControls.TabPage();
			this.edtStatusDate = new Renvaren.UIElements.Controls.UIDateTimePickerControl();
			this.lblStatusDate = new System.Windows.Forms.Label();
			this.cboCultStatus = new Renvaren.Controls.AdvancedComboBox.TouchComboBox();
			this.lblStatus = new System.Windows.Forms.Label();
			this.tpLabelType = new Renvaren.Controls.CommonControls.TabPage();
			this.cboLabeltype = new Renvaren.Controls.AdvancedComboBox.TouchComboBox();
			this.cboLabelstatus = new Renvaren.Controls.AdvancedComboBox.TouchComboBox();
			this.cbLabelType = new Renvaren.Controls.CommonControls.TouchCheckBox();
			this.cbLabelStatus = new Renvaren.Controls.CommonControls.TouchCheckBox();
			this.tpLocation = new Renvaren.Controls.CommonControls.TabPage();
			this.edtLocation = new Renvaren.Controls.CommonControls.TouchTextBox();
			this.tbLocationDropdown = new Renvaren.Controls.CommonControls.TouchTextBoxButton();
			this.label4 = new System.Windows.Forms.Label();
			this.mainKeyboard = new Renvaren.Controls.KeyboardPro.KeyboardPro(this, this.components);
			this.lblDialogTitle = new System.Windows.Forms.Label();
			this.cbLabelCount = new Renvaren.Controls.CommonControls.TouchCheckBox();
			this.edtLabelCount = new Renvaren.Controls.NumericUpDown.NumericUpDown();
			this.rbUpdateLabelType2 = new System.Windows.Forms.RadioButton();
			this.pnlSearch.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tcUpdate)).BeginInit();
			this.tcUpdate.SuspendLayout();
			this.tpStatus.SuspendLayout();
			this.edtStatusDate.SuspendElementLayout();
			this.tpLabelType.SuspendLayout();
			this.tpLocation.SuspendLayout();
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
			this.mainToolbar.TabIndex = 7;
			this.mainToolbar.ItemEntered += new System.EventHandler(this.mainToolbar_ItemEntered);
			// 
			// tbBack
			// 
			this.tbBack.CustomSize = new System.Drawing.Size(32, 32);
			this.tbBack.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbBack.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.ByCustomSize;
			this.tbBack.Name = "tbBack";
			this.tbBack.StretchImage = true;
			this.tbBack.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.HighlightWholeItem;
			// 
			// tbKeyboard
			// 
			this.tbKeyboard.CustomSize = new System.Drawing.Size(32, 32);
			this.tbKeyboard.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbKeyboard.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.ByCustomSize;
			this.tbKeyboard.Name = "tbKeyboard";
			this.tbKeyboard.StretchImage = true;
			this.tbKeyboard.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.HighlightWholeItem;
			// 
			// tbSave
			// 
			this.tbSave.CustomSize = new System.Drawing.Size(32, 32);
			this.tbSave.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbSave.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.ByCustomSize;
			this.tbSave.Name = "tbSave";
			this.tbSave.StretchImage = true;
			this.tbSave.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.HighlightWholeItem;
			// 
			// pnlSearch
			// 
			this.pnlSearch.Controls.Add(this.rbUpdateLabelType2);
			this.pnlSearch.Controls.Add(this.rbUpdateLocation);
			this.pnlSearch.Controls.Add(this.rbUpdateStatus);
			this.pnlSearch.Controls.Add(this.rbUpdateLabelType1);
			this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlSearch.Location = new System.Drawing.Point(0, 22);
			this.pnlSearch.Name = "pnlSearch";
			this.pnlSearch.Size = new System.Drawing.Size(240, 120);
			// 
			// rbUpdateLocation
			// 
			this.rbUpdateLocation.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.rbUpdateLocation.Location = new System.Drawing.Point(10, 91);
			this.rbUpdateLocation.Name = "rbUpdateLocation";
			this.rbUpdateLocation.Size = new System.Drawing.Size(170, 20);
			this.rbUpdateLocation.TabIndex = 2;
			this.rbUpdateLocation.TabStop = false;
			this.rbUpdateLocation.Text = "Update location";
			this.rbUpdateLocation.CheckedChanged += new System.EventHandler(this.rbUpdateLocation_CheckedChanged);
			// 
			// rbUpdateStatus
			// 
			this.rbUpdateStatus.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.rbUpdateStatus.Location = new System.Drawing.Point(10, 11);
			this.rbUpdateStatus.Name = "rbUpdateStatus";
			this.rbUpdateStatus.Size = new System.Drawing.Size(210, 20);
			this.rbUpdateStatus.TabIndex = 1;
			this.rbUpdateStatus.TabStop = false;
			this.rbUpdateStatus.Text = "Update status";
			this.rbUpdateStatus.CheckedChanged += new System.EventHandler(this.rbUpdateStatus_CheckedChanged);
			// 
			// rbUpdateLabelType1
			// 
			this.rbUpdateLabelType1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.rbUpdateLabelType1.Location = new System.Drawing.Point(10, 39);
			this.rbUpdateLabelType1.Name = "rbUpdateLabelType1";
			this.rbUpdateLabelType1.Size = new System.Drawing.Size(220, 20);
			this.rbUpdateLabelType1.TabIndex = 0;
			this.rbUpdateLabelType1.TabStop = false;
			this.rbUpdateLabelType1.Text = "Update label 1 information";
			this.rbUpdateLabelType1.CheckedChanged += new System.EventHandler(this.rbUpdateLabelType_CheckedChanged);
			// 
			// tcUpdate
			// 
			this.tcUpdate.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tcUpdate.Location = new System.Drawing.Point(0, 142);
			this.tcUpdate.Name = "tcUpdate";
			this.tcUpdate.SelectedIndex = 1;
			this.tcUpdate.Size = new System.Drawing.Size(240, 120);
			this.tcUpdate.TabIndex = 10;
			this.tcUpdate.TabPages.Add(this.tpStatus);
			this.tcUpdate.TabPages.Add(this.tpLabelType);
			this.tcUpdate.TabPages.Add(this.tpLocation);
			this.tcUpdate.Text = "tcUpdate";
			this.tcUpdate.ToolbarSize = new System.Drawing.Size(240, 26);
			this.tcUpdate.Visible = false;
			// 
			// tpStatus
			// 
			this.tpStatus.Controls.Add(this.edtStatusDate);
			this.tpStatus.Controls.Add(this.lblStatusDate);
			this.tpStatus.Controls.Add(this.cboCultStatus);
			this.tpStatus.Controls.Add(this.lblStatus);
			this.tpStatus.Location = new System.Drawing.Point(0, 0);
			this.tpStatus.Name = "tpStatus";
			this.tpStatus.Size = new System.Drawing.Size(240, 94);
			this.tpStatus.TabItem.CustomSize = new System.Drawing.Size(0, 0);
			this.tpStatus.TabItem.Name = "";
			// 
			// edtStatusDate
			// 
			this.edtStatusDate.BackColor = System.Drawing.Color.LightGray;
			this.edtStatusDate.BorderThickness = 0;
			this.edtStatusDate.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.edtStatusDate.Location = new System.Drawing.Point(10, 22);
			this.edtStatusDate.Name = "edtStatusDate";
			this.edtStatusDate.Size = new System.Drawing.Size(220, 24);
			this.edtStatusDate.TabIndex = 4;
			// 
			// lblStatusDate
			// 
			this.lblStatusDate.ForeColor = System.Drawing.Color.DarkGray;
			this.lblStatusDate.Location = new System.Drawing.Point(10, 4);
			this.lblStatusDate.Name = "lblStatusDate";
			this.lblStatusDate.Size = new System.Drawing.Size(100, 20);
			this.lblStatusDate.Text = "Date";
			// 
			// cboCultStatus
			// 
			this.cboCultStatus.ArrowBoxArrowSize = 6;
			this.cboCultStatus.ArrowBoxWidth = 24;
			this.cboCultStatus.BackColor = System.Drawing.Color.LightGray;
			this.cboCultStatus.BorderShadow = false;
			this.cboCultStatus.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.None;
			this.cboCultStatus.CancelButtonVisible = true;
			this.cboCultStatus.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.cboCultStatus.FontDropDownList = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.cboCultStatus.FullScreenList = true;
			this.cboCultStatus.ItemHeight = 24;
			this.cboCultStatus.Location = new System.Drawing.Point(10, 67);
			this.cboCultStatus.Name = "cboCultStatus";
			this.cboCultStatus.Size = new System.Drawing.Size(220, 24);
			this.cboCultStatus.TabIndex = 0;
			// 
			// lblStatus
			// 
			this.lblStatus.ForeColor = System.Drawing.Color.DarkGray;
			this.lblStatus.Location = new System.Drawing.Point(10, 49);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(100, 20);
			this.lblStatus.Text = "New status";
			// 
			// tpLabelType
			// 
			this.tpLabelType.Controls.Add(this.edtLabelCount);
			this.tpLabelType.Controls.Add(this.cbLabelCount);
			this.tpLabelType.Controls.Add(this.cboLabeltype);
			this.tpLabelType.Controls.Add(this.cboLabelstatus);
			this.tpLabelType.Controls.Add(this.cbLabelType);
			this.tpLabelType.Controls.Add(this.cbLabelStatus);
			this.tpLabelType.Location = new System.Drawing.Point(0, 0);
			this.tpLabelType.Name = "tpLabelType";
			this.tpLabelType.Size = new System.Drawing.Size(240, 94);
			this.tpLabelType.TabItem.CustomSize = new System.Drawing.Size(0, 0);
			this.tpLabelType.TabItem.Name = "";
			// 
			// cboLabeltype
			// 
			this.cboLabeltype.ArrowBoxArrowSize = 6;
			this.cboLabeltype.ArrowBoxWidth = 24;
			this.cboLabeltype.BackColor = System.Drawing.Color.LightGray;
			this.cboLabeltype.BorderShadow = false;
			this.cboLabeltype.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.None;
			this.cboLabeltype.CancelButtonVisible = true;
			this.cboLabeltype.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.cboLabeltype.FontDropDownList = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.cboLabeltype.FullScreenList = true;
			this.cboLabeltype.ItemHeight = 24;
			this.cboLabeltype.Location = new System.Drawing.Point(10, 76);
			this.cboLabeltype.Name = "cboLabeltype";
			this.cboLabeltype.Size = new System.Drawing.Size(220, 24);
			this.cboLabeltype.TabIndex = 7;
			// 
			// cboLabelstatus
			// 
			this.cboLabelstatus.ArrowBoxArrowSize = 6;
			this.cboLabelstatus.ArrowBoxWidth = 24;
			this.cboLabelstatus.BackColor = System.Drawing.Color.LightGray;
			this.cboLabelstatus.BorderShadow = false;
			this.cboLabelstatus.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.None;
			this.cboLabelstatus.CancelButtonVisible = true;
			this.cboLabelstatus.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.cboLabelstatus.FontDropDownList = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.cboLabelstatus.ItemHeight = 24;
			this.cboLabelstatus.Location = new System.Drawing.Point(10, 24);
			this.cboLabelstatus.Name = "cboLabelstatus";
			this.cboLabelstatus.Size = new System.Drawing.Size(220, 24);
			this.cboLabelstatus.TabIndex = 13;
			// 
			// cbLabelType
			// 
			this.cbLabelType.CheckBoxSize = new System.Drawing.Size(17, 17);
			this.cbLabelType.Location = new System.Drawing.Point(10, 54);
			this.cbLabelType.Name = "cbLabelType";
			this.cbLabelType.Size = new System.Drawing.Size(150, 20);
			this.cbLabelType.TabIndex = 12;
			this.cbLabelType.Text = "Label type";
			this.cbLabelType.CheckChanged += new System.EventHandler(this.cbLabelType_CheckChanged);
			// 
			// cbLabelStatus
			// 
			this.cbLabelStatus.CheckBoxSize = new System.Drawing.Size(17, 17);
			this.cbLabelStatus.Location = new System.Drawing.Point(10, 3);
			this.cbLabelStatus.Name = "cbLabelStatus";
			this.cbLabelStatus.Size = new System.Drawing.Size(150, 20);
			this.cbLabelStatus.TabIndex = 11;
			this.cbLabelStatus.Text = "Label status";
			this.cbLabelStatus.CheckChanged += new System.EventHandler(this.cbLabelStatus_CheckChanged);
			// 
			// tpLocation
			// 
			this.tpLocation.Controls.Add(this.edtLocation);
			this.tpLocation.Controls.Add(this.label4);
			this.tpLocation.Location = new System.Drawing.Point(0, 0);
			this.tpLocation.Name = "tpLocation";
			this.tpLocation.Size = new System.Drawing.Size(240, 94);
			this.tpLocation.TabItem.CustomSize = new System.Drawing.Size(0, 0);
			this.tpLocation.TabItem.Name = "";
			// 
			// edtLocation
			// 
			this.edtLocation.BackColor = System.Drawing.Color.LightGray;
			this.edtLocation.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.None;
			this.edtLocation.Buttons.Add(this.tbLocationDropdown);
			this.edtLocation.CaretColor = System.Drawing.Color.LightGray;
			this.edtLocation.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.edtLocation.Location = new System.Drawing.Point(10, 22);
			this.edtLocation.Name = "edtLocation";
			this.edtLocation.ReadOnly = true;
			this.edtLocation.Size = new System.Drawing.Size(220, 24);
			this.edtLocation.TabIndex = 12;
			this.edtLocation.ButtonClick += new Renvaren.Controls.CommonControls.TouchTextBoxButtonEventHandler(this.edtLocation_ButtonClick);
			// 
			// tbLocationDropdown
			// 
			this.tbLocationDropdown.Alignment = Renvaren.Controls.CommonControls.TouchTextBoxButtonAlignment.Right;
			this.tbLocationDropdown.AutoResize = true;
			this.tbLocationDropdown.Image = ((System.Drawing.Image)(resources.GetObject("tbLocationDropdown.Image")));
			this.tbLocationDropdown.Name = "tbLocationDropdown";
			// 
			// label4
			// 
			this.label4.ForeColor = System.Drawing.Color.DarkGray;
			this.label4.Location = new System.Drawing.Point(10, 4);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 20);
			this.label4.Text = "New location";
			// 
			// mainKeyboard
			// 
			this.mainKeyboard.PanelPlacement = Renvaren.Controls.KeyboardPro.PanelPlacementType.BottomAlignedToParent;
			this.mainKeyboard.TapNotification = "No Sound";
			this.mainKeyboard.VisibilityChanged += new System.EventHandler(this.mainKeyboard_VisibilityChanged);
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
			this.lblDialogTitle.Text = "Update 11 items";
			this.lblDialogTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// cbLabelCount
			// 
			this.cbLabelCount.CheckBoxSize = new System.Drawing.Size(17, 17);
			this.cbLabelCount.Location = new System.Drawing.Point(10, 106);
			this.cbLabelCount.Name = "cbLabelCount";
			this.cbLabelCount.Size = new System.Drawing.Size(150, 20);
			this.cbLabelCount.TabIndex = 14;
			this.cbLabelCount.Text = "No. of labels";
			this.cbLabelCount.CheckChanged += new System.EventHandler(this.cbLabelCount_CheckChanged);
			// 
			// edtLabelCount
			// 
			this.edtLabelCount.BackColor = System.Drawing.Color.LightGray;
			this.edtLabelCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.edtLabelCount.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.edtLabelCount.Location = new System.Drawing.Point(10, 132);
			this.edtLabelCount.MinusButton.AdornmentSize = 6;
			this.edtLabelCount.MinusButton.BackColor = System.Drawing.Color.LightGray;
			this.edtLabelCount.MinusButton.BorderStyle = Renvaren.Controls.NumericUpDown.RenvarenBorderStyle.FixedSingle;
			this.edtLabelCount.Name = "edtLabelCount";
			this.edtLabelCount.PlusButton.AdornmentSize = 6;
			this.edtLabelCount.PlusButton.BackColor = System.Drawing.Color.LightGray;
			this.edtLabelCount.PlusButton.BorderStyle = Renvaren.Controls.NumericUpDown.RenvarenBorderStyle.Fixed3D;
			this.edtLabelCount.Size = new System.Drawing.Size(220, 26);
			this.edtLabelCount.TabIndex = 15;
			this.edtLabelCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.edtLabelCount.UpDownAlign = Renvaren.Controls.NumericUpDown.UpDownAlignment.Both;
			this.edtLabelCount.UpDownWidth = 24;
			// 
			// rbUpdateLabelType2
			// 
			this.rbUpdateLabelType2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.rbUpdateLabelType2.Location = new System.Drawing.Point(10, 65);
			this.rbUpdateLabelType2.Name = "rbUpdateLabelType2";
			this.rbUpdateLabelType2.Size = new System.Drawing.Size(220, 20);
			this.rbUpdateLabelType2.TabIndex = 3;
			this.rbUpdateLabelType2.TabStop = false;
			this.rbUpdateLabelType2.Text = "Update label 2 information";
			this.rbUpdateLabelType2.CheckedChanged += new System.EventHandler(this.rbUpdateLabelType2_CheckedChanged);
			// 
			// dlgUpdateCollEvents
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.tcUpdate);
			this.Controls.Add(this.pnlSearch);
			this.Controls.Add(this.mainToolbar);
			this.Controls.Add(this.lblDialogTitle);
			this.KeyPreview = true;
			this.MinimizeBox = false;
			this.Name = "dlgUpdateCollEvents";
			this.Text = "IrisBG Mobile";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dlgUpdateCollEvents_KeyDown);
			this.pnlSearch.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tcUpdate)).EndInit();
			this.tcUpdate.ResumeLayout(false);
			this.tpStatus.ResumeLayout(false);
			this.edtStatusDate.ResumeElementLayout(false);
			this.tpLabelType.ResumeLayout(false);
			this.tpLocation.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.ComponentModel.IContainer components;
		private Renvaren.Controls.CommonControls.ToolbarControl mainToolbar;
		private Renvaren.Controls.CommonControls.ToolbarItem tbSave;
		private Renvaren.Controls.CommonControls.ToolbarItem tbKeyboard;
		private Renvaren.Controls.CommonControls.ToolbarItem tbBack;
		private System.Windows.Forms.Panel pnlSearch;
		protected System.Windows.Forms.RadioButton rbUpdateStatus;
		protected System.Windows.Forms.RadioButton rbUpdateLabelType1;
		protected System.Windows.Forms.RadioButton rbUpdateLocation;
		private Renvaren.Controls.CommonControls.TabControl tcUpdate;
		private Renvaren.Controls.CommonControls.TabPage tpLabelType;
		private Renvaren.Controls.CommonControls.TabPage tpStatus;
		private Renvaren.Controls.CommonControls.TabPage tpLocation;
		private Renvaren.Controls.AdvancedComboBox.TouchComboBox cboCultStatus;
		private Renvaren.UIElements.Controls.UIDateTimePickerControl edtStatusDate;
		private System.Windows.Forms.Label lblStatusDate;
		private System.Windows.Forms.Label lblStatus;
		private Renvaren.Controls.KeyboardPro.KeyboardPro mainKeyboard;
		private Renvaren.Controls.AdvancedComboBox.TouchComboBox cboLabeltype;
		private Renvaren.Controls.CommonControls.TouchCheckBox cbLabelType;
		private Renvaren.Controls.CommonControls.TouchCheckBox cbLabelStatus;
		private System.Windows.Forms.Label label4;
		private Renvaren.Controls.AdvancedComboBox.TouchComboBox cboLabelstatus;
		private Renvaren.Controls.CommonControls.TouchTextBox edtLocation;
		private Renvaren.Controls.CommonControls.TouchTextBoxButton tbLocationDropdown;
		private System.Windows.Forms.Label lblDialogTitle;
		private Renvaren.Controls.CommonControls.TouchCheckBox cbLabelCount;
		private Renvaren.Controls.NumericUpDown.NumericUpDown edtLabelCount;
		protected System.Windows.Forms.RadioButton rbUpdateLabelType2;
	}
}
