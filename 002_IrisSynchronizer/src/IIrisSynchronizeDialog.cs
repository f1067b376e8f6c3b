/*
 * Contract for one modal sync that returns success and the inbox job number.
 */
using System.Windows.Forms;

namespace Iris.Synchronizer {
	internal interface IIrisSynchronizeDialog {
		bool Synchronize(IWin32Window parentWindow, string userInit, int collectionID, out int inboxJobID);
	}
}
