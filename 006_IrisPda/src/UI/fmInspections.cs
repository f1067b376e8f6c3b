/*
 * Inspection list screen kept as one shared instance that is created on demand and re-owned by
 * each caller. It opens each chosen inspection in the shared fmInspection dialog.
 */
using System.Windows.Forms;
using IrisPda.Data;

namespace IrisPda.UI
{
	public class fmInspections : fmCollEvents
	{
		static fmInspections m_Instance = null;
		/// <summary>
		/// Renames the inherited search-all option for inspections.
		/// </summary>
		public fmInspections()
		{
			rbSearchAll.Text = "Search all inspections";
		}

		protected override Pellavo.Data.Rules.EventKind CurrentEventKind()
		{
			return Pellavo.Data.Rules.EventKind.Inspection;
		}

		/// <summary>
		/// Clears the static reference only for the shared instance, so the next Instance call
		/// builds a new form.
		/// </summary>
		protected override void DoOnDispose(bool disposing)
		{
			if (this == m_Instance)
				m_Instance = null;
		}

		public static void DisposeInstance()
		{
			if (m_Instance != null)
				m_Instance.Dispose();
		}

		protected override void DoOpenEvent(int EventID, EventOpenMode openMode)
		{
			if (fmInspection.Instance(this).OpenEvent(EventID, openMode))
				FormHelper.ShowDialogEx(fmInspection.Instance(this), this);
		}

		/// <summary>
		/// Skips disposal while fmInspections is on the call stack, so the form is not disposed
		/// while it is still in use.
		/// </summary>
		static public void ReleaseResources()
		{
			if (!FormHelper.IsInCallStack(typeof(fmInspections)))
				DisposeInstance();
		}

		static public fmInspections Instance(System.Windows.Forms.Form owner)
		{
			if (m_Instance == null)
			{
				Cursor.Current = Cursors.WaitCursor;
				m_Instance = new fmInspections();
				m_Instance.Owner = owner;
				Cursor.Current = Cursors.Default;
			}
			else
				m_Instance.Owner = owner;

			return m_Instance;
		}
	}
}
