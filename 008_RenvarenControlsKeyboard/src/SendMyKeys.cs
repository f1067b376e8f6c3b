using System;
using System.Windows.Forms;

namespace Renvaren.Controls.Keyboard
{
	/// <summary>
	/// Types into the control that has the focus: characters as key and character messages,
	/// SendKeys texts such as "{BS}", and the clipboard shortcuts of a text box.
	/// </summary>
	internal static class SendMyKeys
	{
		private static bool m_Shift;

		/// <summary>
		/// On key down each character goes as WM_KEYDOWN and WM_CHAR, on key up as WM_KEYUP.
		/// While Shift is on, letters are sent in upper case.
		/// </summary>
		internal static void SendCharUint(uint[] aLetter, bool aKeyDown)
		{
			IntPtr hwnd = CustomKeyboard.GetFocus();
			for (int i = 0; i < aLetter.Length; i++)
			{
				uint letter = m_Shift ? char.ToUpper((char)aLetter[i]) : aLetter[i];
				if (aKeyDown)
				{
					CustomKeyboard.SendMessage(hwnd, CustomKeyboard.WM_KEYDOWN, letter, 0);
					CustomKeyboard.SendMessage(hwnd, CustomKeyboard.WM_CHAR, letter, 0);
				}
				else
					CustomKeyboard.SendMessage(hwnd, CustomKeyboard.WM_KEYUP, letter, 0);
			}
		}

		internal static void Send(string aText)
		{
			System.Windows.Forms.SendKeys.Send(aText);
		}

		internal static void ShiftTurnOn()
		{
			m_Shift = true;
		}

		internal static void ShiftTurnOff()
		{
			m_Shift = false;
		}

		internal static void SendControlC()
		{
			TextBoxBase tb = FocusedTextBox();
			if (tb != null)
				tb.Copy();
		}

		internal static void SendControlV()
		{
			TextBoxBase tb = FocusedTextBox();
			if (tb != null)
				tb.Paste();
		}

		internal static void SendControlX()
		{
			TextBoxBase tb = FocusedTextBox();
			if (tb != null)
				tb.Cut();
		}

		private static TextBoxBase FocusedTextBox()
		{
			return Control.FromHandle(CustomKeyboard.GetFocus()) as TextBoxBase;
		}
	}
}
