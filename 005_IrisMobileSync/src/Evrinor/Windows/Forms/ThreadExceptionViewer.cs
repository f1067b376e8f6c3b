/*
 * Shows an exception that no code handled in an ExceptionForm.
 */
using System.Threading;
using System.Windows.Forms;

namespace Evrinor.Windows.Forms
{
	public class ThreadExceptionViewer
	{
		/// <summary>
		/// The signature fits an Application.ThreadException handler. The message goes in Info, the
		/// full ToString in the collapsed details, and the form is centred on screen. If sender is
		/// not a window, the dialog has no owner.
		/// </summary>
		public void DisplayThreadException(object sender, ThreadExceptionEventArgs e)
		{
			using (var form = new ExceptionForm())
			{
				form.Message = "An unexpected error has occurred";
				form.Info = e.Exception.Message;
				form.Detail = e.Exception.ToString();
				form.ShowDetail = false;
				form.StartPosition = FormStartPosition.CenterScreen;
				form.ShowDialog(sender as IWin32Window);
			}
		}
	}
}
