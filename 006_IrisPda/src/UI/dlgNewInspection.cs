/*
 * Keeps one shared new-inspection dialog: Instance builds it on first request and otherwise
 * reassigns its owner to the calling form, and InitNew seeds a fresh inspection event before the
 * base setup. ReleaseResources disposes the dialog once this type is not on the call stack.
 * DoDispose then clears the shared field, so the next Instance call builds a new dialog.
 */
using Renvaren.Controls.AdvancedList;
using IrisPda.Data;
using Pellavo.Data.Rules;

namespace IrisPda.UI
{
	/// <summary>
	/// NewInspection.
	/// </summary>
	public class dlgNewInspection : dlgNewCollEvent
	{
		// Singleton
		private static dlgNewInspection m_Instance;		
		
		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		public dlgNewInspection()
		{
			lblEventTitle.Text = Properties.Resources.NewInspectionTitle;
			// The entry-kind label and combo are hidden and the combo disabled, so inspections
			// never offer an entry-kind choice.
			lblEventEntryKind.Visible = false;
			cboEventEntryKind.Visible = false;
			cboEventEntryKind.Enabled = false;
		}
		#endregion
		
		#region Overridden methods
		/// <summary>
		/// Initialize New
		/// </summary>
		public override void InitNew()
		{
			// Get a new item
			m_BoCollEvent = CollEvent.NewEvent(EventKind.Inspection);
			// Runs after m_BoCollEvent holds the new inspection event.
			base.InitNew();
		}

		protected override void DoDispose(bool disposing)
		{
			// Only the shared instance clears the field.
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
		public static dlgNewInspection Instance(System.Windows.Forms.Form _owner)
		{
			if (m_Instance == null)
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				// Instanciate
				m_Instance = new dlgNewInspection();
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
			if (FormHelper.IsInCallStack(typeof(dlgNewInspection)) == false)
			{
				// Dispose instance
				DisposeInstance();
			}
		}
		#endregion
	}
}
