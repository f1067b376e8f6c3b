/*
 * Asks for user and password. OK raises LogonAction; when the handler reports success the dialog
 * closes with DialogResult.Yes, else it says so and asks again. With AllowPasswordChange the user
 * may also give a new password (twice): after a successful logon ChangePasswordAction is raised
 * with it, and the dialog closes with Yes only if that succeeds too.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WinApp.Forms
{
	public class LogonForm : Form
	{
		public delegate void LogonEventHandler(object sender, LogonEventArgs e);
		public delegate void ChangePasswordEventHandler(object sender, LogonEventArgs e);

		public event LogonEventHandler LogonAction;
		public event ChangePasswordEventHandler ChangePasswordAction;

		private readonly TextBox txtUser = new TextBox();
		private readonly TextBox txtPassword = new TextBox();
		private readonly CheckBox chkChangePassword = new CheckBox();
		private readonly TextBox txtNewPassword = new TextBox();
		private readonly TextBox txtConfirmPassword = new TextBox();
		private readonly Label lblState = new Label();
		private readonly Button btnOk = new Button();
		private readonly Button btnCancel = new Button();

		/// <summary>
		/// Builds the layout in code. The change-password check box stays hidden until
		/// AllowPasswordChange is set, and the new-password boxes stay disabled until it is
		/// checked.
		/// </summary>
		public LogonForm()
		{
			Text = "Logon";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(320, 232);

			AddRow("&User", txtUser, 12);
			AddRow("&Password", txtPassword, 42);
			chkChangePassword.Text = "&Change password";
			chkChangePassword.SetBounds(110, 72, 200, 22);
			chkChangePassword.Visible = false;
			// Checking or unchecking the box enables or disables both new-password boxes together,
			// so they are editable only while a change is asked for.
			chkChangePassword.CheckedChanged += delegate { txtNewPassword.Enabled = txtConfirmPassword.Enabled = chkChangePassword.Checked; };
			AddRow("&New password", txtNewPassword, 100);
			AddRow("C&onfirm", txtConfirmPassword, 130);
			txtPassword.UseSystemPasswordChar = txtNewPassword.UseSystemPasswordChar = txtConfirmPassword.UseSystemPasswordChar = true;
			txtNewPassword.Enabled = txtConfirmPassword.Enabled = false;
			lblState.ForeColor = Color.Firebrick;
			lblState.SetBounds(12, 162, 296, 20);
			btnOk.Text = "OK";
			btnOk.SetBounds(138, 192, 80, 28);
			btnOk.Click += btnOk_Click;
			btnCancel.Text = "Cancel";
			// Only Cancel carries a DialogResult. OK has none, so the dialog stays open until
			// btnOk_Click sets Yes at its end.
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.SetBounds(228, 192, 80, 28);
			AcceptButton = btnOk;
			CancelButton = btnCancel;
			Controls.AddRange(new Control[] { chkChangePassword, lblState, btnOk, btnCancel });
		}

		public string LastUser
		{
			get { return txtUser.Text; }
			set { txtUser.Text = value; }
		}

		/// <summary>
		/// Hiding the box also unchecks it. This disables the new-password boxes and keeps
		/// btnOk_Click from trying a change the user cannot see.
		/// </summary>
		public bool AllowPasswordChange
		{
			get { return chkChangePassword.Visible; }
			set
			{
				chkChangePassword.Visible = value;
				if (!value) chkChangePassword.Checked = false;
			}
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// When LastUser filled the user box before the dialog was shown, focus goes straight
			// to the password.
			if (txtUser.Text.Length > 0) txtPassword.Focus();
		}

		/// <summary>
		/// The label sits 3 pixels lower than its box so the texts line up. For example, top 42
		/// puts the label at 45.
		/// </summary>
		private void AddRow(string caption, TextBox box, int top)
		{
			var label = new Label();
			label.Text = caption;
			label.SetBounds(12, top + 3, 96, 20);
			box.SetBounds(110, top, 198, 22);
			Controls.Add(label);
			Controls.Add(box);
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			// The user id is trimmed but the password is passed exactly as typed.
			var logon = new LogonEventArgs(txtUser.Text.Trim(), txtPassword.Text);
			// Without a LogonAction handler, Success keeps its default false, so every logon is
			// refused.
			if (LogonAction != null) LogonAction(this, logon);
			if (!logon.Success)
			{
				Refuse("User or password is wrong.", txtPassword);
				return;
			}
			if (chkChangePassword.Checked)
			{
				// The two new passwords are compared as exact strings, case included.
				if (txtNewPassword.Text != txtConfirmPassword.Text)
				{
					Refuse("The new passwords differ.", txtNewPassword);
					return;
				}
				// The change request carries the trimmed user id and the new password, not the old
				// one.
				var change = new LogonEventArgs(logon.UserId, txtNewPassword.Text);
				if (ChangePasswordAction != null) ChangePasswordAction(this, change);
				if (!change.Success)
				{
					Refuse("The password could not be changed.", txtNewPassword);
					return;
				}
			}
			DialogResult = DialogResult.Yes;
		}

		/// <summary>
		/// Selecting the text lets the next keystrokes replace the rejected entry.
		/// </summary>
		private void Refuse(string text, TextBox box)
		{
			lblState.Text = text;
			box.SelectAll();
			box.Focus();
		}
	}
}
