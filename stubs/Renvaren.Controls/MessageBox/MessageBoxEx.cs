// Stand-in for the Renvaren toolkit's MessageBoxEx (Renvaren.Controls.MessageBox): the Windows Forms message box.
using System.Windows.Forms;

namespace Renvaren.Controls.MessageBox
{
	public static class MessageBoxEx
	{
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			return System.Windows.Forms.MessageBox.Show(text, caption, buttons, icon, defaultButton);
		}
	}
}
