using IrisPda.Data;

namespace IrisPda.UI
{
  public class fmTask : fmCollEvent
  {
    private static fmTask m_Instance;

    protected override Pellavo.Data.Rules.EventKind CurrentEventKind()
    {
      return Pellavo.Data.Rules.EventKind.Task;
    }

    protected override void BindControls()
    {
      base.BindControls();
    }

    protected override bool CanUpdate()
    {
      if (Data.UserDetails.Instance.IsGuest) return false;
      if (m_boCollEvent == null)
        return Data.UserDetails.Instance.HasTaskPermission(Data.RoleAccess.Write);

      return m_boCollEvent.CanModifyObject();
    }

    public fmTask()
    {
      tbcMain.TabPages[2].Visible = false;

      ControlImageHelper.AssignImage(tbcMain.TabPages[0].TabItem, "Tabs.TasksDefault", "Tabs.TasksPressed");
      ControlImageHelper.AssignImage(tbcMain.TabPages[1].TabItem, "Tabs.ListDefault", "Tabs.ListPressed");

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

    public static fmTask Instance(System.Windows.Forms.Form _owner)
    {
      if (m_Instance == null)
      {
        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
        m_Instance = new fmTask();
        m_Instance.Owner = _owner;
        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
      }
      else
        m_Instance.Owner = _owner;
      return m_Instance;
    }

    public static void ReleaseResources()
    {
      if (FormHelper.IsInCallStack(typeof(fmTask))) return;

      DisposeInstance();
    }

    protected override void m_bsCollEventEntries_CurrentItemChanged(object sender, System.EventArgs e)
    {
      if (((CollEventEntry)m_bsCollEventEntries.Current) == null)
      {
        SetDeleteEnabled(false);
        return;
      }

      SetDeleteEnabled(((CollEventEntry)m_bsCollEventEntries.Current).CanBeDeleted);
    }

    protected override void DoOpenSelectedItem()
    {
      if (alEntries.DataRows.Count == 0) return;
      if (((CollEventEntry)m_bsCollEventEntries.Current) == null) return;

      CollEventEntry item = (CollEventEntry)m_bsCollEventEntries.Current;

      if (item.EntryKind == (int)Pellavo.Data.Rules.EventEntryKind.Accession |
        item.EntryKind == (int)Pellavo.Data.Rules.EventEntryKind.Item)
      {
        if (fmCultivation.Instance(this).OpenAccession(item.ObjectID, item.ItemID, AccessionLookupMode.Default))
          FormHelper.ShowDialogEx(fmCultivation.Instance(this), this);
      }

      else
        if (item.EntryKind == (int)Pellavo.Data.Rules.EventEntryKind.Location)
        {
          fmBrowse.Instance(this).SearchByLocation(this, item.PlaceID.Value);
        }
        else
          if (item.EntryKind == (int)Pellavo.Data.Rules.EventEntryKind.Taxon)
          {
            fmBrowse.Instance(this).SearchByTaxon(this, item.TaxonID.Value);
          }
    }

    protected override void DoRemove()
    {
      if (((CollEventEntry)m_bsCollEventEntries.Current) == null) return;

      CollEventEntry boItem = (CollEventEntry)m_bsCollEventEntries.Current;

      if (!boItem.CanBeDeleted)
      {
        Renvaren.Controls.MessageBox.AdvancedMessageBox.Show(Properties.Resources.DeleteNotSupportOnDevice, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button2);
        return;
      }

      if (Renvaren.Controls.MessageBox.AdvancedMessageBox.Show(Properties.Resources.ConfirmDeleteRecord, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) != System.Windows.Forms.DialogResult.Yes)
        return;

      try
      {
        m_boCollEvent.EventEntries.Remove(boItem);
        boItem.Delete();
      }
      catch (CslaCE.Validation.ValidationException vex)
      {
        FormHelper.ShowExceptionMessage(this, vex, "Error while Deleting!");
      }
      catch (System.Exception ex)
      {
        FormHelper.ShowExceptionMessage(this, ex, "Error while Deleting!");
        Program.LoggException("Delete", ex);
      }
    }

    protected override void DoAdd()
    {
      switch (m_boCollEvent.EventEntryKind)
      {
        case (int)Pellavo.Data.Rules.EventEntryKind.Accession:
          fmBrowse.Instance(this).AddAccessionEntries(this, m_boCollEvent,
            fmBrowse.SearchBehaviour.AddAccessionEntries);
          break;
        case (int)Pellavo.Data.Rules.EventEntryKind.Item:
          fmBrowse.Instance(this).AddAccessionEntries(this, m_boCollEvent,
            fmBrowse.SearchBehaviour.AddAccessionItemEntries);
          break;
        case (int)Pellavo.Data.Rules.EventEntryKind.Location:
          dlgLocation.Instance(this).AddLocationEntries(this, m_boCollEvent);
          break;
        case (int)Pellavo.Data.Rules.EventEntryKind.Taxon:
          dlgTaxon.Instance(this).AddTaxonEntries(this, m_boCollEvent);
          break;
        default:
          Renvaren.Controls.MessageBox.AdvancedMessageBox.Show(
            string.Format(Properties.Resources.AddingEntryNotSupported, m_boCollEvent.EventEntryKindText),
            System.Windows.Forms.MessageBoxButtons.OK,
            System.Windows.Forms.MessageBoxIcon.Hand,
            System.Windows.Forms.MessageBoxDefaultButton.Button1);
          break;
          
      }
    }

  }
}
