using Renvaren.Controls.AdvancedList;
using Renvaren.Controls.AdvancedComboBox;
using Renvaren.UIElements.Controls;
using System;
using System.Windows.Forms;
using IrisPda.Data;

namespace IrisPda.UI
{
  public class fmInspection : fmCollEvent
  {
    private static fmInspection m_Instance;
    private fmInspectionItem m_frmInspectionItem;

    protected override Pellavo.Data.Rules.EventKind CurrentEventKind()
    {
      return Pellavo.Data.Rules.EventKind.Inspection;
    }

    public fmInspection()
    {
      tbcMain.TabPages[1].Visible = false;

      ControlImageHelper.AssignImage(tbcMain.TabPages[0].TabItem, "Tabs.InspectionDefault", "Tabs.InspectionPressed");
      ControlImageHelper.AssignImage(tbcMain.TabPages[2].TabItem, "Tabs.ListDefault", "Tabs.ListPressed");

      tbcMain.SelectedTab = tbcMain.TabPages[0];
    }

    protected override void DoDispose(bool disposing)
    {
      if (m_Instance == this) m_Instance = null;
    }

    public static void DisposeInstance()
    {
      if (m_Instance != null) m_Instance.Dispose();
    }

    public static void ReconnectInstance()
    {
      if (m_Instance != null) m_Instance.BindDataSources();
    }

    public static fmInspection Instance(System.Windows.Forms.Form _owner)
    {
      if (m_Instance == null)
      {
        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
        m_Instance = new fmInspection();
        m_Instance.Owner = _owner;
        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
      }
      else
        m_Instance.Owner = _owner;
      return m_Instance;
    }

    public static void ReleaseResources()
    {
      if (FormHelper.IsInCallStack(typeof(fmInspection))) return;

      DisposeInstance();
    }

    private void CheckFrmInspectionItem()
    {
      if (m_frmInspectionItem == null)
      {
        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
        m_frmInspectionItem = new fmInspectionItem();
        m_frmInspectionItem.Owner = this;
        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
      }
    }

    protected override bool CanUpdate()
    {
      if (Data.UserDetails.Instance.IsGuest) return false;
      if (m_boCollEvent == null)
        return Data.UserDetails.Instance.HasInspectionPermission(Data.RoleAccess.Write);

      return m_boCollEvent.CanModifyObject();
    }

    protected override void DoOpenSelectedItem()
    {
      CheckFrmInspectionItem();
      m_frmInspectionItem.ShowInspection(this, m_bsCollEventEntries, m_boCollEvent);
    }
    protected override void DoButtonClick(Renvaren.Controls.AdvancedList.CellEventArgs e)
    {
      CheckFrmInspectionItem();
      m_frmInspectionItem.ShowInspection(this, m_bsCollEventEntries, m_boCollEvent);
    }

    protected override void DoRemove()
    {
      if (((CollInspection)m_bsCollEventEntries.Current) == null) return;

      CollInspection boItem = (CollInspection)m_bsCollEventEntries.Current;

      if (!boItem.CanBeDeleted)
      {
        Renvaren.Controls.MessageBox.AdvancedMessageBox.Show(Properties.Resources.DeleteNotSupportOnDevice, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button2);
        return;
      }

      if (Renvaren.Controls.MessageBox.AdvancedMessageBox.Show(Properties.Resources.ConfirmDeleteRecord, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) != System.Windows.Forms.DialogResult.Yes)
        return;

      try
      {
        m_boCollEvent.Inspections.Remove(boItem);
        boItem.Delete();
      }
      catch (CslaCE.Validation.ValidationException vex)
      {
        FormHelper.ShowExceptionMessage(this, vex, "Error while Deleting!");
      }
      catch (Exception ex)
      {
        FormHelper.ShowExceptionMessage(this, ex, "Error while Deleting!");
        Program.LoggException("Delete", ex);
      }
    }

    protected override void DoAdd()
    {
      fmBrowse.Instance(this).AddAccessionEntries(this, m_boCollEvent,
        fmBrowse.SearchBehaviour.AddInspections);
    }

    protected override void m_bsCollEventEntries_CurrentItemChanged(object sender, System.EventArgs e)
    {
      if (((CollInspection)m_bsCollEventEntries.Current) == null)
      {
        SetDeleteEnabled(false);
        return;
      }

      SetDeleteEnabled(((CollInspection)m_bsCollEventEntries.Current).CanBeDeleted);
    }
  }

}
