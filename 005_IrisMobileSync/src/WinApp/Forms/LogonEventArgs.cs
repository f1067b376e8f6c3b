/*
 * A logon or password change the logon dialog asks for; the handler sets Success.
 */
using System;

namespace WinApp.Forms
{
	public class LogonEventArgs : EventArgs
	{
		public LogonEventArgs(string userId, string password)
		{
			UserId = userId;
			Password = password;
		}

		public string UserId { get; private set; }
		public string Password { get; private set; }
		public bool Success { get; set; }
	}
}
