/*
 * Tells the user about an unexpected error: a message, further information and, behind the
 * Details button, the full exception text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evrinor.Windows.Forms
{
	/// <summary>
	/// The dialog is built in code. It opens collapsed at 480×150, with the detail text box hidden
	/// below the buttons.
	/// </summary>
	public class ExceptionForm : Form
	{
		private readonly Label lblMessage = new Label();
		private readonly Label lblInfo = new Label();
		private readonly TextBox txtDetail = new TextBox();
		private readonly Button btnDetail = new Button();
		private readonly Button btnClose = new Button();

		public ExceptionForm()
		{
			Text = Application.ProductName;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(480, 150);

			lblMessage.Font = new Font(Font, FontStyle.Bold);
			lblMessage.SetBounds(12, 12, 456, 20);
			lblInfo.SetBounds(12, 38, 456, 60);
			txtDetail.Multiline = true;
			txtDetail.ReadOnly = true;
			txtDetail.ScrollBars = ScrollBars.Both;
			txtDetail.WordWrap = false;
			// The text box sits at y 140, below the buttons (108 + 28 = 136). It can only be seen
			// once ShowDetail makes the client area 352 high.
			txtDetail.SetBounds(12, 140, 456, 200);
			txtDetail.Visible = false;
			btnDetail.Text = "&Details";
			btnDetail.SetBounds(12, 108, 90, 28);
			// The Details button flips ShowDetail, which shows or hides the text box and resizes
			// the form with it.
			btnDetail.Click += delegate { ShowDetail = !ShowDetail; };
			btnClose.Text = "OK";
			btnClose.DialogResult = DialogResult.OK;
			btnClose.SetBounds(378, 108, 90, 28);
			// OK is both the accept and the cancel button, so Enter and Escape both close the
			// dialog with DialogResult.OK.
			AcceptButton = btnClose;
			CancelButton = btnClose;
			Controls.AddRange(new Control[] { lblMessage, lblInfo, btnDetail, btnClose, txtDetail });
		}

		public string Message
		{
			get { return lblMessage.Text; }
			set { lblMessage.Text = value; }
		}

		public string Info
		{
			get { return lblInfo.Text; }
			set { lblInfo.Text = value; }
		}

		public string Detail
		{
			get { return txtDetail.Text; }
			set { txtDetail.Text = value; }
		}

		public bool ShowDetail
		{
			get { return txtDetail.Visible; }
			set
			{
				txtDetail.Visible = value;
				// 352 = 140 + 200 + 12, which leaves the same 12-pixel margin under the text box
				// as at the sides. 150 cuts the form just below the buttons.
				ClientSize = new Size(480, value ? 352 : 150);
			}
		}
	}
}
