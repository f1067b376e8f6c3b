/*
 * Exposes the sync dialog through IIrisSynchronizeDialog, creating a fresh dialog for each call
 * and disposing it once the modal run returns.
 */
using System.Windows.Forms;
using Iris.SyncProvider;
using Microsoft.Synchronization.Data.SqlServerCe;
using OpenNETCF.Desktop.Communication;

namespace Iris.Synchronizer {
	public class DataSynchronizer : IIrisSynchronizeDialog {
		public bool Synchronize(IWin32Window parentWindow, string userInit, int collectionID,out int inboxJobID)	{
			using (SynchronizeDlg dlg = new SynchronizeDlg()) {
				return dlg.Synchronize(parentWindow, userInit, collectionID,out inboxJobID);
			}
		}
	}
}
