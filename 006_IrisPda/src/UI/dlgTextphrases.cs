/*
 * Shows the shared TextPhrases collection in a one-column grid and returns the chosen phrase with
 * its placeholders filled in. A single cached dialog is reused: Instance creates it on demand and
 * keeps it until it is disposed, and the grid is bound only on its first Load. GetTextPhrase shows
 * it modally and, on OK with a row selected, formats that row's text with the user's initials and
 * the current time. The Edit item flips between a view toolbar and an edit toolbar. Every close,
 * whether OK or Cancel, commits the grid edit and saves the collection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Renvaren.Controls.CommonControls;
using Renvaren.Controls.KeyboardPro;
using Renvaren.Controls.SmartGrid;
using Renvaren.Controls.MessageBox;
using IrisPda.Data;
using IrisPda.Properties;
using IrisPda.UI.Extentions;

namespace IrisPda.UI
{
  public class dlgTextphrases : Form
  {
    private IContainer components;
    private ToolbarControl mainToolbar;
    private ToolbarItem tbSave;
    private ToolbarItem tbCancel;
    private ToolbarItem tbKeyboard;
    private ToolbarItem tbEdit;
    private KeyboardPro mainKeyboard;
    private SmartGrid sgText;
    private Column colText;
    private ToolbarItem tbAdd;
    private ToolbarItem tbRemove;
    private ToolbarItem tbMoveUp;
    private TouchTextBox edtEditor;
    private BindingSource m_bsText;

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.mainToolbar = new Renvaren.Controls.CommonControls.ToolbarControl();
      this.tbAdd = new Renvaren.Controls.CommonControls.ToolbarItem();
      this.tbMoveUp = new Renvaren.Controls.CommonControls.ToolbarItem();
      this.tbSave = new Renvaren.Controls.CommonControls.ToolbarItem();
      this.tbKeyboard = new Renvaren.Controls.CommonControls.ToolbarItem();
      this.tbCancel = new Renvaren.Controls.CommonControls.ToolbarItem();
      this.tbRemove = new Renvaren.Controls.CommonControls.ToolbarItem();
      this.tbEdit = new Renvaren.Controls.CommonControls.ToolbarItem();
      this.mainKeyboard = new Renvaren.Controls.KeyboardPro.KeyboardPro(this, this.components);
      this.sgText = new Renvaren.Controls.SmartGrid.SmartGrid();
      this.colText = new Renvaren.Controls.SmartGrid.Column();
      this.edtEditor = new Renvaren.Controls.CommonControls.TouchTextBox();
      this.sgText.SuspendLayout();
      this.SuspendLayout();
      // 
      // mainToolbar
      // 
      this.mainToolbar.BackColor = System.Drawing.Color.Black;
      this.mainToolbar.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.mainToolbar.ForeColor = System.Drawing.SystemColors.WindowText;
      this.mainToolbar.Items.Add(this.tbAdd);
      this.mainToolbar.Items.Add(this.tbMoveUp);
      this.mainToolbar.Items.Add(this.tbSave);
      this.mainToolbar.Items.Add(this.tbKeyboard);
      this.mainToolbar.Items.Add(this.tbCancel);
      this.mainToolbar.Items.Add(this.tbRemove);
      this.mainToolbar.Items.Add(this.tbEdit);
      this.mainToolbar.ItemSpacing = 16;
      this.mainToolbar.Location = new System.Drawing.Point(0, 262);
      this.mainToolbar.Name = "mainToolbar";
      this.mainToolbar.Size = new System.Drawing.Size(240, 32);
      this.mainToolbar.TabIndex = 6;
      this.mainToolbar.ItemEntered += new System.EventHandler(this.mainToolbar_ItemEntered);
      // 
      // tbAdd
      // 
      this.tbAdd.CustomSize = new System.Drawing.Size(32, 32);
      this.tbAdd.ForeColor = System.Drawing.SystemColors.ControlText;
      this.tbAdd.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Medium;
      this.tbAdd.Name = "tbAdd";
      this.tbAdd.StretchImage = true;
      this.tbAdd.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.LightUp;
      this.tbAdd.Visible = false;
      // 
      // tbMoveUp
      // 
      this.tbMoveUp.CustomSize = new System.Drawing.Size(32, 32);
      this.tbMoveUp.ForeColor = System.Drawing.SystemColors.ControlText;
      this.tbMoveUp.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Medium;
      this.tbMoveUp.Name = "tbMoveUp";
      this.tbMoveUp.StretchImage = true;
      this.tbMoveUp.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.LightUp;
      this.tbMoveUp.Visible = false;
      // 
      // tbSave
      // 
      this.tbSave.CustomSize = new System.Drawing.Size(32, 32);
      this.tbSave.ForeColor = System.Drawing.SystemColors.ControlText;
      this.tbSave.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Medium;
      this.tbSave.Name = "tbSave";
      this.tbSave.StretchImage = true;
      this.tbSave.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.LightUp;
      // 
      // tbKeyboard
      // 
      this.tbKeyboard.CustomSize = new System.Drawing.Size(32, 32);
      this.tbKeyboard.ForeColor = System.Drawing.SystemColors.ControlText;
      this.tbKeyboard.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Medium;
      this.tbKeyboard.Name = "tbKeyboard";
      this.tbKeyboard.StretchImage = true;
      this.tbKeyboard.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.LightUp;
      // 
      // tbCancel
      // 
      this.tbCancel.CustomSize = new System.Drawing.Size(32, 32);
      this.tbCancel.ForeColor = System.Drawing.SystemColors.ControlText;
      this.tbCancel.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Medium;
      this.tbCancel.Name = "tbCancel";
      this.tbCancel.StretchImage = true;
      this.tbCancel.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.LightUp;
      // 
      // tbRemove
      // 
      this.tbRemove.CustomSize = new System.Drawing.Size(32, 32);
      this.tbRemove.ForeColor = System.Drawing.SystemColors.ControlText;
      this.tbRemove.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Medium;
      this.tbRemove.Name = "tbRemove";
      this.tbRemove.StretchImage = true;
      this.tbRemove.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.LightUp;
      this.tbRemove.Visible = false;
      // 
      // tbEdit
      // 
      this.tbEdit.CustomSize = new System.Drawing.Size(32, 32);
      this.tbEdit.ForeColor = System.Drawing.SystemColors.ControlText;
      this.tbEdit.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Medium;
      this.tbEdit.Name = "tbEdit";
      this.tbEdit.StretchImage = true;
      this.tbEdit.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.LightUp;
      // 
      // mainKeyboard
      // 
      this.mainKeyboard.PanelPlacement = Renvaren.Controls.KeyboardPro.PanelPlacementType.Fill;
      this.mainKeyboard.TapNotification = "No Sound";
      this.mainKeyboard.VisibilityChanged += new System.EventHandler(this.mainKeyboard_VisibilityChanged);
      // 
      // sgText
      // 
      this.sgText.AutoSizeColumnsMode = Renvaren.Controls.SmartGrid.AutoSizeColumnsMode.Fill;
      this.sgText.ColumnHeaderHeight = 26;
      this.sgText.ColumnHeadersVisible = false;
      this.sgText.Columns.Add(this.colText);
      this.sgText.Controls.Add(this.edtEditor);
      this.sgText.Dock = System.Windows.Forms.DockStyle.Fill;
      this.sgText.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
      this.sgText.Location = new System.Drawing.Point(0, 0);
      this.sgText.Name = "sgText";
      this.sgText.RowHeight = 26;
      this.sgText.Size = new System.Drawing.Size(240, 262);
      this.sgText.TabIndex = 7;
      this.sgText.Text = "sgText";
      // 
      // colText
      // 
      this.colText.AutoSizeColumnMode = Renvaren.Controls.SmartGrid.AutoSizeColumnMode.Fill;
      this.colText.CellEdit = Renvaren.Controls.SmartGrid.CellEditType.Custom;
      this.colText.CellEditCustomControl = this.edtEditor;
      this.colText.DataMember = "Text";
      this.colText.Name = "colText";
      this.colText.Width = 240;
      // 
      // edtEditor
      // 
      this.edtEditor.BorderShadow = false;
      this.edtEditor.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
      this.edtEditor.Location = new System.Drawing.Point(3, 33);
      this.edtEditor.Multiline = true;
      this.edtEditor.Name = "edtEditor";
      this.edtEditor.Size = new System.Drawing.Size(234, 49);
      this.edtEditor.TabIndex = 8;
      this.edtEditor.Text = "edtEditor";
      this.edtEditor.Visible = false;
      // 
      // dlgTextphrases
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoScroll = true;
      this.BackColor = System.Drawing.Color.Black;
      this.ClientSize = new System.Drawing.Size(240, 294);
      this.ControlBox = false;
      this.Controls.Add(this.sgText);
      this.Controls.Add(this.mainToolbar);
      this.KeyPreview = true;
      this.MinimizeBox = false;
      this.Name = "dlgTextphrases";
      this.Text = "IrisBG Mobile";
      this.Load += new System.EventHandler(this.dlgTextphrases_Load);
      this.Closed += new System.EventHandler(this.dlgTextphrases_Closed);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dlgTextphrases_KeyDown);
      this.sgText.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #region Singleton

    /// <summary>
    /// The one cached dialog, cleared by OnDispose so that Instance builds a fresh form after
    /// disposal.
    /// </summary>
    private static dlgTextphrases m_Instance = null;

    public dlgTextphrases()
    {
      InitializeComponent();
      ControlImageHelper.AssignImage(tbSave, "Toolbar.Confirm");
      ControlImageHelper.AssignImage(tbKeyboard, "Toolbar.Keyboard");
      ControlImageHelper.AssignImage(tbCancel, "Toolbar.Cancel");
      ControlImageHelper.AssignImage(tbEdit, "Toolbar.Edit");
      ControlImageHelper.AssignImage(tbAdd, "Toolbar.Plus");
      ControlImageHelper.AssignImage(tbRemove, "Toolbar.Delete");
      ControlImageHelper.AssignImage(tbMoveUp, "Toolbar.Up");
      mainKeyboard.TapNotification = Settings.Instance.KeyboardTapTapNotification;
      this.sgText.EditingTextBox.Multiline = true;
      // The editing box is two rows tall: 26 * 2 = 52 pixels at the designed 96 dpi.
      this.sgText.EditingTextBox.Height = sgText.RowHeight * 2;
      // Dispose disposes components when disposing is true, so whatever is added here goes away
      // with the form.
      components.Add(new Disposer(OnDispose));
    }

    protected void OnDispose(bool disposing)
    {
      // The static field is cleared only if it still refers to this form, so disposing some other
      // instance leaves the cached one in place.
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

    /// <summary>
    /// A cached instance is reused and only its Owner is updated; the wait cursor is shown only
    /// while a new form is built.
    /// </summary>
    public static dlgTextphrases Instance(Form _owner)
    {
      if (m_Instance == null)
      {
        Cursor.Current = Cursors.WaitCursor;
        m_Instance = new dlgTextphrases();
        m_Instance.Owner = _owner;
        Cursor.Current = Cursors.Default;
      }
      else
      {
        m_Instance.Owner = _owner;
      }
      return m_Instance;
    }

    public static void ReleaseResources()
    {
      // Disposal is skipped when FormHelper.IsInCallStack reports this type.
      if (!(FormHelper.IsInCallStack(typeof(dlgTextphrases))))
      {
        DisposeInstance();
      }
    }

    #endregion

    private void BindControls()
    {
      // Returns early after the first bind, so later Loads of the cached form keep the existing
      // source and row position.
      if (sgText.DataSource != null) return;
      m_bsText = new BindingSource();
      m_bsText.DataSource = TextPhrases.Instance;
      this.sgText.DataSource = m_bsText;
      sgText.ActiveColumnIndex = 0;
    }

    private void CancelAndClose()
    {
      // Close raises Closed, which saves the phrases even on Cancel; the keyboard is hidden
      // afterwards.
      this.DialogResult = DialogResult.Cancel;
      this.Close();
      KeyboardHelper.SetVisible(mainKeyboard, false);
    }

    private void SaveAndClose()
    {
      this.DialogResult = DialogResult.OK;
      this.Close();
      KeyboardHelper.SetVisible(mainKeyboard, false);
    }

    /// <summary>
    /// Every item is flipped, so the two sets never show together: view mode shows Save and Cancel,
    /// edit mode shows Add, Move Up and Remove, and Edit stays visible in both.
    /// </summary>
    private void ToggleEditMode()
    {
      tbAdd.Visible = !tbAdd.Visible;
      tbSave.Visible = !tbSave.Visible;
      tbCancel.Visible = !tbCancel.Visible;
      tbRemove.Visible = !tbRemove.Visible;
      tbMoveUp.Visible = !tbMoveUp.Visible;
      if (tbAdd.Visible)
      {
        ControlImageHelper.AssignDefaultImage(tbEdit, "Toolbar.Save");
        this.colText.EditMode = EditMode.OnDemand;
        if (sgText.ActiveRowIndex >= 0)
        {
          sgText.EditSelectedCell();
        }
      }
      else
      {
        ControlImageHelper.AssignDefaultImage(tbEdit, "Toolbar.Edit");
        this.colText.EditMode = EditMode.Never;
        sgText.EndEdit();
      }
    }

    private void AddTextEntry()
    {
      // Ends the grid edit first so text still being typed is committed before the list changes
      // under the suspended binding.
      this.sgText.EndEdit();
      m_bsText.SuspendBinding();
      TextPhrases.Instance.AddIfNew("<new entry>");
      m_bsText.ResumeBinding();
    }

    private void RemoveTextEntry()
    {
      sgText.EndEdit();
      m_bsText.SuspendBinding();
      int ix = sgText.ActiveRowIndex;
      // With no active row (-1) no question is asked; the question defaults to No, and binding
      // resumes in every case.
      if (ix >= 0 && Renvaren.Controls.MessageBox.AdvancedMessageBox.Show(Resources.ConfirmDeleteRecord, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
      {
        TextPhrases.Instance.RemoveAt(ix);
      }
      m_bsText.ResumeBinding();
    }

    private void MoveUp()
    {
      sgText.EndEdit();
      m_bsText.SuspendBinding();
      int ix = sgText.ActiveRowIndex;
      int newix = TextPhrases.Instance.MoveUp(ix);
      m_bsText.ResumeBinding();
      // A result of -1 leaves the selection as it was; otherwise the selection follows the moved
      // entry.
      if (newix > -1)
      {
        sgText.ActiveRowIndex = newix;
      }
    }

    private string FormatTextPhrase(string _source)
    {
      // "By (userid) at (time)" becomes "By {0} at {1:t}", which is then filled with the initials
      // and the current short time.
      string tempText = _source.Replace("(userid)", "{0}").Replace("(date)", "{1:d}").Replace("(time)", "{1:t}");
      try
      {
        return string.Format(tempText, UserDetails.Instance.UserInit, System.DateTime.Now);
      }
      catch (FormatException)
      {
        return _source;
      }
    }

    public DialogResult GetTextPhrase(Form sender, out string resulttext)
    {
      // The warning is only informational; the dialog still opens with an empty list.
      if (TextPhrases.Instance.Count == 0)
      {
        Renvaren.Controls.MessageBox.AdvancedMessageBox.Show(Resources.TestPhrasesNotPresent, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
      }
      DialogResult tempDR = FormHelper.ShowDialogEx(this, sender);
      // An OK with no active row still yields an empty string.
      if (tempDR == DialogResult.OK && sgText.ActiveRowIndex >= 0)
      {
        TextEntry text = (TextEntry)sgText.Rows[sgText.ActiveRowIndex].Data;
        resulttext = FormatTextPhrase(text.Text);
      }
      else
      {
        resulttext = string.Empty;
      }
      return tempDR;
    }

    private void mainKeyboard_VisibilityChanged(object sender, EventArgs e)
    {
      if (this.mainKeyboard.Visible)
      {
        this.mainKeyboard.Language = Settings.Instance.AlternativeKeyboardLanguage;
        // The keyboard is placed just above the toolbar, and the grid is docked to the top with
        // the height that is left: 294 - 32 - the keyboard height.
        this.mainKeyboard.Bottom = Screen.PrimaryScreen.Bounds.Height - this.mainToolbar.Height;
        this.sgText.Dock = DockStyle.Top;
        this.sgText.Height = this.ClientSize.Height - this.mainToolbar.Height - mainKeyboard.Size.Height;
      }
      else
      {
        this.sgText.Dock = DockStyle.Fill;
      }
    }

    private void mainToolbar_ItemEntered(object sender, EventArgs e)
    {
      // Chooses the action by comparing the selected toolbar item with each known item.
      if (mainToolbar.Items[mainToolbar.SelectedIndex] == this.tbKeyboard)
      {
        KeyboardHelper.ToggleVisibility(mainKeyboard);
      }
      else if (mainToolbar.Items[mainToolbar.SelectedIndex] == this.tbSave)
      {
        SaveAndClose();
      }
      else if (mainToolbar.Items[mainToolbar.SelectedIndex] == this.tbCancel)
      {
        CancelAndClose();
      }
      else if (mainToolbar.Items[mainToolbar.SelectedIndex] == this.tbEdit)
      {
        ToggleEditMode();
      }
      else if (mainToolbar.Items[mainToolbar.SelectedIndex] == this.tbAdd)
      {
        AddTextEntry();
      }
      else if (mainToolbar.Items[mainToolbar.SelectedIndex] == this.tbRemove)
      {
        RemoveTextEntry();
      }
      else if (mainToolbar.Items[mainToolbar.SelectedIndex] == this.tbMoveUp)
      {
        this.MoveUp();
      }
    }

    private void dlgTextphrases_Load(object sender, EventArgs e)
    {
      BindControls();
    }

    private void dlgTextphrases_Closed(object sender, EventArgs e)
    {
      // Ending the edit before saving keeps the cell being typed in.
      this.sgText.EndEdit();
      TextPhrases.Save();
    }

    private Boolean IsInEditMode()
    {
      // Edit mode has no separate flag and is read from the visibility of the Add item.
      return tbAdd.Visible;
    }

    private void DoDefaultOperation()
    {
      // In edit mode the default key only leaves edit mode and does not close the dialog.
      if (IsInEditMode())
      {
        ToggleEditMode();
      }
      else
      {
        SaveAndClose();
      }
    }

    private void dlgTextphrases_KeyDown(object sender, KeyEventArgs e)
    {
      // Keys are mapped to operations by the settings; keys with any other operation are not
      // marked handled.
      var operation = Settings.Instance.KeyCodeOperation(e.KeyCode);
      switch (operation)
      { 
        case CustomKeyOperation.Back:
          CancelAndClose();
          e.Handled = true;
          break;
        case CustomKeyOperation.Ok:
          DoDefaultOperation();
          e.Handled = true;
          break;
        case CustomKeyOperation.ScrollDown:
          SmartGridControlHelper.SelectNextRow(sgText, true);
          e.Handled = true;
          break;
        case CustomKeyOperation.ScrollUp:
          SmartGridControlHelper.SelectNextRow(sgText, false);
          e.Handled = true;
          break;
      }
    }
  }
}
