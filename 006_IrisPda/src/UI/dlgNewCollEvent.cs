/*
 * Dialog that edits one CollEvent through a BindingSource. InitNew binds the current m_BoCollEvent
 * to the name box and, when the combo is enabled, to the entry-kind combo. Save, from the toolbar
 * or a mapped key, checks the values and closes with OK. Cancel releases the object first, so a
 * later ReleaseCollEvent returns null. Tapping the name box or the keyboard button opens a
 * separate text editor for the name.
 */
using System;
using System.Windows.Forms;

using IrisPda.Data;
using Renvaren.Controls.CommonControls;

namespace IrisPda.UI {
	public class dlgNewCollEvent : Form {

		protected CollEvent m_BoCollEvent = null;
		protected BindingSource m_BsCollEvent;

		public dlgNewCollEvent() {
			InitializeComponent();

			ControlImageHelper.AssignImage(tbSave, "Toolbar.Confirm");
			ControlImageHelper.AssignImage(tbKeyboard, "Toolbar.Keyboard");
			ControlImageHelper.AssignImage(tbCancel, "Toolbar.Cancel");

			mainKeyboard.TapNotification = Settings.Instance.KeyboardTapTapNotification;

			// Registers OnDispose in the component container, tying the DoDispose hook to the
			// form's disposal.
			components.Add(new Disposer(OnDispose));
		}

		public virtual void InitNew() {
			BindControls();
		}

		/// <summary>
		/// Bindings are cleared before the source is emptied so no control stays bound to a null
		/// object; the field is reset, so a second call returns null.
		/// </summary>
		public CollEvent ReleaseCollEvent() {
			if (m_BsCollEvent != null) {
				UnBindControls();
				m_BsCollEvent.DataSource = null;
			}
			CollEvent tempCollEvent = m_BoCollEvent;
			m_BoCollEvent = null;
			return tempCollEvent;
		}

		protected virtual void DoDispose(bool disposing) {
		}

		protected void OnDispose(bool disposing) {
			DoDispose(disposing);
		}

		/// <summary>
		/// The BindingSource is created once and reused, and the combo list is filled only while it
		/// is empty, so repeated binding does not reload it.
		/// </summary>
		private void BindControls() {
			if (m_BsCollEvent == null) {
				m_BsCollEvent = new BindingSource();
				components.Add(m_BsCollEvent);
			}
			m_BsCollEvent.DataSource = m_BoCollEvent;
			edtEventName.DataBindings.Add("Text", m_BsCollEvent, "EventName");

			if (cboEventEntryKind.Enabled) {
				if (cboEventEntryKind.Items.Count == 0) {
					cboEventEntryKind.DisplayMember = "Value";
					cboEventEntryKind.ValueMember = "Key";
					cboEventEntryKind.DataSource = new BindingSource(CollEvent.EventEntryKindListSupported, null);
				}
				cboEventEntryKind.DataBindings.Add("SelectedValue", m_BsCollEvent, "EventEntryKind");
			}
		}

		private void UnBindControls() {
			edtEventName.DataBindings.Clear();
			cboEventEntryKind.DataBindings.Clear();
		}

		/// <summary>
		/// EndEdit first pushes pending edits into the object. A visible combo with no selection,
		/// or with value 0 selected, blocks saving, as does an empty name: a name "A" with value 0
		/// shows the warning and returns false.
		/// </summary>
		private bool CanSaveAndClose() {
			m_BsCollEvent.EndEdit();

			bool canSave = true;
			if (cboEventEntryKind.Visible) {
				if (cboEventEntryKind.SelectedIndex == -1) {
					canSave = false;
				} else if ((int)cboEventEntryKind.SelectedValue == 0) {
					canSave = false;
				}
			}

			if (edtEventName.Text.Length == 0) {
				canSave = false;
			}

			if (!canSave) {
				Renvaren.Controls.MessageBox.MessageBoxEx.Show(Properties.Resources.RequiredValuesMissing,
																		"", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
			}

			return canSave;
		}

		/// <summary>
		/// Releasing here means the caller gets null from ReleaseCollEvent after a cancel.
		/// </summary>
		private void CancelAndClose() {
			m_BsCollEvent.EndEdit();
			this.DialogResult = DialogResult.Cancel;
			ReleaseCollEvent();
			this.Close();
			KeyboardHelper.SetVisible(mainKeyboard, false);
		}

		private bool SaveAndClose() {
			if (CanSaveAndClose()) {
				this.DialogResult = DialogResult.OK;
				this.Close();

				KeyboardHelper.SetVisible(mainKeyboard, false);

				return true;
			}
			return false;
		}
		#region Event handling
		/// <summary>
		/// The keyboard button opens the text editor while the keyboard is hidden; otherwise it
		/// toggles the keyboard.
		/// </summary>
		private void mainToolbar_ItemEntered(object sender, EventArgs e) {
			if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbKeyboard) {
				if (!mainKeyboard.Visible) {
					EditEventName();
				} else {
					KeyboardHelper.ToggleVisibility(mainKeyboard);
				}
			} else if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbSave) {
				SaveAndClose();

			} else if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbCancel) {
				CancelAndClose();
			}
		}

		private void mainKeyboard_VisibilityChanged(object sender, EventArgs e) {
			if (mainKeyboard.Visible) {
				mainKeyboard.Language = Settings.Instance.AlternativeKeyboardLanguage;
				// Keeps the keyboard's bottom edge above the toolbar so the buttons stay
				// reachable.
				mainKeyboard.Bottom = Screen.PrimaryScreen.Bounds.Height - mainToolbar.Height;
			}
		}

		private void EditEventName() {
			string text = edtEventName.Text;
			// Title joins both labels, e.g. "New Event : Name:".
			string title = string.Format("{0} : {1}", lblEventTitle.Text, lblEventName.Text);
			// The name box is only changed when the editor returns OK.
			if (dlgTexteditor.Show(this, title, ref text) == DialogResult.OK) {
				edtEventName.Text = text;
			}

		}

		private void edtEventName_Click(object sender, EventArgs e) {
			EditEventName();
		}

		/// <summary>
		/// KeyPreview routes keys here first; Save marks the key handled only if saving succeeded.
		/// </summary>
		private void dlgNewCollEvent_KeyDown(object sender, KeyEventArgs e) {
			switch (Settings.Instance.KeyCodeOperation(e.KeyCode)) {
				case CustomKeyOperation.Ok:
					e.Handled = SaveAndClose();
					break;

				case CustomKeyOperation.Back:
					CancelAndClose();
					e.Handled = true;
					break;
			}
		}
		#endregion
		#region Windows Form Designer generated code


		/// <summary>
		/// Disposing the container also disposes the BindingSource and the registered disposer.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;

		Renvaren.Controls.KeyboardPro.KeyboardPro mainKeyboard;
		ToolbarControl mainToolbar;
		System.Windows.Forms.Panel pnlEdit;
		protected Renvaren.Controls.CommonControls.TouchTextBox edtEventName;
		protected System.Windows.Forms.Label lblEventName;
		protected Renvaren.Controls.AdvancedComboBox.TouchComboBox cboEventEntryKind;
		protected System.Windows.Forms.Label lblEventEntryKind;
		protected System.Windows.Forms.Label lblEventTitle;
		ToolbarItem tbSave;
		ToolbarItem tbKeyboard;
		ToolbarItem tbCancel;

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.mainKeyboard = new Renvaren.Controls.KeyboardPro.KeyboardPro(this, components);
			this.mainToolbar = new Renvaren.Controls.CommonControls.ToolbarControl();
			this.tbSave = new Renvaren.Controls.CommonControls.ToolbarItem();
			this.tbKeyboard = new Renvaren.Controls.CommonControls.ToolbarItem();
			this.tbCancel = new Renvaren.Controls.CommonControls.ToolbarItem();
			this.lblEventTitle = new System.Windows.Forms.Label();
			this.pnlEdit = new System.Windows.Forms.Panel();
			this.cboEventEntryKind = new Renvaren.Controls.AdvancedComboBox.TouchComboBox();
			this.lblEventEntryKind = new System.Windows.Forms.Label();
			this.edtEventName = new Renvaren.Controls.CommonControls.TouchTextBox();
			this.lblEventName = new System.Windows.Forms.Label();
			this.pnlEdit.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainKeyboard
			// 
			this.mainKeyboard.PanelPlacement = Renvaren.Controls.KeyboardPro.PanelPlacementType.DockBottom;
			this.mainKeyboard.TapNotification = "No Sound";
			this.mainKeyboard.VisibilityChanged += new System.EventHandler(this.mainKeyboard_VisibilityChanged);
			// 
			// mainToolbar
			// 
			this.mainToolbar.BackColor = System.Drawing.Color.Black;
			this.mainToolbar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.mainToolbar.ForeColor = System.Drawing.SystemColors.WindowText;
			this.mainToolbar.Items.Add(this.tbSave);
			this.mainToolbar.Items.Add(this.tbKeyboard);
			this.mainToolbar.Items.Add(this.tbCancel);
			this.mainToolbar.ItemSpacing = 16;
			this.mainToolbar.Location = new System.Drawing.Point(0, 262);
			this.mainToolbar.Name = "mainToolbar";
			this.mainToolbar.Size = new System.Drawing.Size(240, 32);
			this.mainToolbar.TabIndex = 6;
			this.mainToolbar.ItemEntered += new System.EventHandler(this.mainToolbar_ItemEntered);
			// 
			// tbSave
			// 
			this.tbSave.CustomSize = new System.Drawing.Size(32, 32);
			this.tbSave.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbSave.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.CustomSize;
			this.tbSave.Name = "tbSave";
			this.tbSave.StretchImage = true;
			this.tbSave.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.Button;
			// 
			// tbKeyboard
			// 
			this.tbKeyboard.CustomSize = new System.Drawing.Size(32, 32);
			this.tbKeyboard.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbKeyboard.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.CustomSize;
			this.tbKeyboard.Name = "tbKeyboard";
			this.tbKeyboard.StretchImage = true;
			this.tbKeyboard.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.Button;
			// 
			// tbCancel
			// 
			this.tbCancel.CustomSize = new System.Drawing.Size(32, 32);
			this.tbCancel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbCancel.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.CustomSize;
			this.tbCancel.Name = "tbCancel";
			this.tbCancel.StretchImage = true;
			this.tbCancel.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.Button;
			// 
			// lblEventTitle
			// 
			this.lblEventTitle.BackColor = System.Drawing.Color.Black;
			this.lblEventTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblEventTitle.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
			this.lblEventTitle.ForeColor = System.Drawing.Color.White;
			this.lblEventTitle.Location = new System.Drawing.Point(0, 0);
			this.lblEventTitle.Name = "lblEventTitle";
			this.lblEventTitle.Size = new System.Drawing.Size(240, 28);
			this.lblEventTitle.Text = "New Event";
			this.lblEventTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// pnlEdit
			// 
			this.pnlEdit.Controls.Add(this.cboEventEntryKind);
			this.pnlEdit.Controls.Add(this.lblEventEntryKind);
			this.pnlEdit.Controls.Add(this.edtEventName);
			this.pnlEdit.Controls.Add(this.lblEventName);
			this.pnlEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlEdit.Location = new System.Drawing.Point(0, 28);
			this.pnlEdit.Name = "pnlEdit";
			this.pnlEdit.Size = new System.Drawing.Size(240, 234);
			// 
			// cboEventEntryKind
			// 
			this.cboEventEntryKind.BackColor = System.Drawing.Color.LightGray;
			this.cboEventEntryKind.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.None;
			this.cboEventEntryKind.DisplayMember = "Value";
			this.cboEventEntryKind.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
			this.cboEventEntryKind.FontDropDownList = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
			this.cboEventEntryKind.ItemHeight = 24;
			this.cboEventEntryKind.Location = new System.Drawing.Point(8, 72);
			this.cboEventEntryKind.Name = "cboEventEntryKind";
			this.cboEventEntryKind.Size = new System.Drawing.Size(224, 24);
			this.cboEventEntryKind.TabIndex = 4;
			this.cboEventEntryKind.ValueMember = "Key";
			// 
			// lblEventEntryKind
			// 
			this.lblEventEntryKind.ForeColor = System.Drawing.Color.Gray;
			this.lblEventEntryKind.Location = new System.Drawing.Point(8, 54);
			this.lblEventEntryKind.Name = "lblEventEntryKind";
			this.lblEventEntryKind.Size = new System.Drawing.Size(100, 20);
			this.lblEventEntryKind.Text = "Entry kind:";
			// 
			// edtEventName
			// 
			this.edtEventName.BackColor = System.Drawing.Color.LightGray;
			this.edtEventName.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.None;
			this.edtEventName.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
			this.edtEventName.Location = new System.Drawing.Point(8, 26);
			this.edtEventName.Multiline = true;
			this.edtEventName.Name = "edtEventName";
			this.edtEventName.Size = new System.Drawing.Size(224, 24);
			this.edtEventName.TabIndex = 1;
			this.edtEventName.Click += new System.EventHandler(this.edtEventName_Click);
			// 
			// lblEventName
			// 
			this.lblEventName.ForeColor = System.Drawing.Color.Gray;
			this.lblEventName.Location = new System.Drawing.Point(8, 8);
			this.lblEventName.Name = "lblEventName";
			this.lblEventName.Size = new System.Drawing.Size(100, 20);
			this.lblEventName.Text = "Name:";
			// 
			// dlgNewCollEvent
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.pnlEdit);
			this.Controls.Add(this.lblEventTitle);
			this.Controls.Add(this.mainToolbar);
			this.KeyPreview = true;
			this.Name = "dlgNewCollEvent";
			this.Text = "IrisBG Mobile";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dlgNewCollEvent_KeyDown);
			this.pnlEdit.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
