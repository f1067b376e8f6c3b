/*
 * Keeps one shared new-task dialog: Instance builds it once and reassigns its owner on later
 * calls. InitNew creates a task event in edit entry kind before the base setup. ReleaseResources
 * disposes the dialog only when this type is not on the call stack.
 */
using Renvaren.Controls.AdvancedList;
using IrisPda.Data;
using Pellavo.Data.Rules;

namespace IrisPda.UI
{
	public class dlgNewTask : dlgNewCollEvent
	{
		// Singleton
		private static dlgNewTask m_Instance;		
		
		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		public dlgNewTask()
		{
			lblEventTitle.Text = Properties.Resources.NewTaskTitle;
		}
		#endregion
		
		#region Overridden methods
		/// <summary>
		/// Initialize New
		/// </summary>
		public override void InitNew()
		{
			// Get a new item
			m_BoCollEvent = CollEvent.NewEvent(EventKind.Task);

			// The task starts with the Undefined entry kind, and its entry-kind combo stays visible.
			m_BoCollEvent.EventEntryKind = (int)EventEntryKind.Undefined;

			base.InitNew();
		}

		protected override void DoDispose(bool disposing)
		{
			if (m_Instance == this)
				m_Instance = null;
		}
		#endregion
		
		#region Singleton
		/// <summary>
		/// Dispose Instance
		/// </summary>
		public static void DisposeInstance()
		{
			if (m_Instance != null)
				m_Instance.Dispose();
		}

		/// <summary>
		/// Instance
		/// </summary>
		public static dlgNewTask Instance(System.Windows.Forms.Form _owner)
		{
			// Null means no dialog exists yet or the last one was disposed.
			if (m_Instance == null)
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				// Instanciate
				m_Instance = new dlgNewTask();
				m_Instance.Owner = _owner;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
			// Note:  Because we are a common form, let owner be the object that calls things.
			else
				m_Instance.Owner = _owner;
			return m_Instance;		
		}
		
		/// <summary>
		/// Release Resources
		/// </summary>
		public static void ReleaseResources()
		{
			// While a dialog of this type is still on the call stack, disposal is skipped and the
			// instance is kept.
			if (FormHelper.IsInCallStack(typeof(dlgNewTask)) == false)
			{
				// Dispose instance
				DisposeInstance();
			}
		}
		#endregion	
	}
}
