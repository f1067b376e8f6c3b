// Part of the stand-in for the Renvaren toolkit's on-screen keyboard (Renvaren.Controls.KeyboardPro): types a key
// into the control that has the focus in this process. Instead of the device's system key queue, the key goes as
// WM_KEYDOWN / WM_CHAR / WM_KEYUP messages straight into that control's window procedure, so a focused text box
// types it and raises its KeyDown/KeyPress/KeyUp events (the same on Windows and under Mono on Linux).
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Renvaren.Controls.KeyboardPro
{
	internal static class FocusTyping
	{
		private const int WM_KEYDOWN = 0x100;
		private const int WM_KEYUP = 0x101;
		private const int WM_CHAR = 0x102;

		private static readonly MethodInfo WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);

		/// <summary>
		/// One full key stroke (down, character, up) of ch into the focused control.
		/// </summary>
		internal static void SendChar(char ch)
		{
			Control target = FocusedControl();
			if (target == null) return;
			int vk = VirtualKey(ch);
			Post(target, WM_KEYDOWN, vk);
			Post(target, WM_CHAR, ch);
			Post(target, WM_KEYUP, vk);
		}

		/// <summary>
		/// The control holding the input focus in one of this application's forms, or null.
		/// </summary>
		private static Control FocusedControl()
		{
			Control root = Form.ActiveForm;
			if (root == null)
			{
				for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
				{
					if (Application.OpenForms[i].ContainsFocus)
					{
						root = Application.OpenForms[i];
						break;
					}
				}
			}
			while (root != null && !root.Focused)
			{
				Control next = null;
				foreach (Control child in root.Controls)
				{
					if (child.ContainsFocus)
					{
						next = child;
						break;
					}
				}
				root = next;
			}
			return root;
		}

		private static int VirtualKey(char ch)
		{
			if (Char.IsLetterOrDigit(ch) && ch < 128) return Char.ToUpperInvariant(ch);
			switch (ch)
			{
				case '\b': return (int)Keys.Back;
				case '\r': return (int)Keys.Return;
				case ' ': return (int)Keys.Space;
				case '-': return (int)Keys.OemMinus;
				case ',': return (int)Keys.Oemcomma;
				case '.': return (int)Keys.OemPeriod;
				default: return 0;
			}
		}

		private static void Post(Control target, int msg, int wParam)
		{
			Message m = Message.Create(target.Handle, msg, (IntPtr)wParam, IntPtr.Zero);
			WndProc.Invoke(target, new object[] { m });
		}
	}
}
