/*
 * Task list screen kept as one shared instance that is created on demand, re-owned by each caller,
 * and disposed only when no fmTasks code is on the call stack.
 */
using System.Windows.Forms;

namespace IrisPda.UI
{
	public class fmTasks : fmCollEvents
	{
		static fmTasks m_Instance = null;

		protected override Pellavo.Data.Rules.EventKind CurrentEventKind()
		{
			return Pellavo.Data.Rules.EventKind.Task;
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

		/// <summary>
		/// The task form is shown only when OpenEvent reports success.
		/// </summary>
		protected override void DoOpenEvent(int EventID, EventOpenMode openMode)
		{
			if (fmTask.Instance(this).OpenEvent(EventID, openMode))
				FormHelper.ShowDialogEx(fmTask.Instance(this), this);
		}

		static public void ReleaseResources()
		{
			if (!FormHelper.IsInCallStack(typeof(fmTasks)))
				DisposeInstance();
		}

		static public fmTasks Instance(System.Windows.Forms.Form _owner)
		{
			if (m_Instance == null)
			{
				Cursor.Current = Cursors.WaitCursor;
				m_Instance = new fmTasks();
				m_Instance.Owner = _owner;
				Cursor.Current = Cursors.Default;
			}
			else
				m_Instance.Owner = _owner;

			return m_Instance;
		}
	}
}
