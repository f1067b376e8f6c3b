/*
 * Shows a modal message box or choice list on a handheld screen: a title above an AdvancedList
 * whose rows are the menu items, picked by touch, list key navigation or configurable hardware
 * keys. One form is built on first use and reused by every later Show call, which reloads its
 * title, items, icon and OK/Cancel row indices before each ShowDialog. The standard
 * MessageBoxButtons sets are turned into labelled rows with result indices 0, 1, 2, and the chosen
 * index is mapped back to a DialogResult. A row whose result equals the default result is drawn
 * with its own colour templates, and closing with no active row resolves to that default item's
 * index.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Renvaren.Controls.MessageBox
{
	public class AdvancedMessageBox : PopupMenuForm
	{
		private const byte KEYEVENTF_SILENT = 0x4;
		private const byte KEYEVENTF_KEYUP = 0x2;

		[DllImport("coredll.dll", EntryPoint = "keybd_event", SetLastError = true)]
		private static extern void keybd_event(byte bVk, byte bScan, int dwFlags, System.UIntPtr dwExtraInfo);

		/// <summary>
		/// These key bindings are static, so one setting applies to every box; Keys.None leaves OK
		/// and Cancel unbound.
		/// </summary>
		public static Keys KeyOk { get { return m_KeyOk; } set { m_KeyOk = value; } }
		public static Keys KeyCancel { get { return m_KeyCancel; } set { m_KeyCancel = value; } }
		public static Keys KeyScrollDown { get { return m_KeyScrollDown; } set { m_KeyScrollDown = value; } }
		public static Keys KeyScrollUp { get { return m_KeyScrollUp; } set { m_KeyScrollUp = value; } }
		/// <summary>
		/// Row index that the OK key activates, or null when no row is bound to it.
		/// </summary>
		public int? ButtonOk { get; set; }
		public int? ButtonCancel { get; set; }
		/// <summary>
		/// Built once, with the default result of the first call, and reused by every later Show.
		/// </summary>
		private static AdvancedMessageBox CachedForm = null;

		private Renvaren.Controls.AdvancedList.AdvancedList m_list = new Renvaren.Controls.AdvancedList.AdvancedList();
		/// <summary>
		/// Row where the current touch started, or -1 when the touch did not start on a row or has
		/// left it.
		/// </summary>
		private int m_selectedItem = -1;
		private static Keys m_KeyOk = Keys.None;
		private static Keys m_KeyCancel = Keys.None;
		private static Keys m_KeyScrollDown = Keys.None;
		private static Keys m_KeyScrollUp = Keys.None;
		private static bool MultilineAllways = true;

		public AdvancedMessageBox(object defaultResult) : base(defaultResult)
		{
			SuspendLayout();
			m_list.GridLines = false;
			m_list.TouchScrolling = true;
			m_list.KeyNavigation = true;
			m_list.ShowScrollbar = false;
			m_list.AutoSelectRow = false;
			m_list.SelectionMode = Renvaren.Controls.AdvancedList.SelectionMode.RowSelect;
			m_list.MultiSelect = false;
			m_list.TemplateIndex = 0;
			// Templates 0 and 1 are the normal and selected looks; OnValidateData switches rows
			// holding the default result to templates 2 and 3.
			m_list.SelectedTemplateIndex = 1;
			m_list.BackColor = Settings.Background;
			m_list.ValidateData += OnValidateData;
			m_list.RowEntered += OnRowEntered;
			m_list.KeyDown += onListKeyDown;
			m_list.MouseDown += OnListMouseDown;
			m_list.MouseMove += OnListMouseMove;
			m_list.MouseUp += OnListMouseUp;
			m_list.Visible = false;

			Renvaren.Controls.AdvancedList.RowTemplate rt = new Renvaren.Controls.AdvancedList.RowTemplate();
			// Each row is 35 pixels: a 34-pixel text cell over a 1-pixel separator line at y = 34.
			rt.Height = 35;
			rt.ForeColor = Settings.Foreground;
			rt.BackColor = Settings.Background;
			{
				Renvaren.Controls.AdvancedList.TextCell tmpl = new Renvaren.Controls.AdvancedList.TextCell();
				tmpl.CellSource.ColumnName = "Text";
				tmpl.Alignment = Renvaren.Controls.AdvancedList.Alignment.MiddleLeft;
				tmpl.Bounds = new Rectangle(0, 0, -1, 34);
				tmpl.TextFont = Settings.TextFont;
				rt.CellTemplates.Add(tmpl);

				Renvaren.Controls.AdvancedList.Cell cell = new Renvaren.Controls.AdvancedList.Cell();
				cell.Bounds = new Rectangle(0, 34, -1, 1);
				cell.BackColor = Settings.LineColor;
				rt.CellTemplates.Add(cell);
			}

			m_list.Templates.Add(rt);
			// The selected template is a clone with foreground and background swapped, so the
			// active row is shown inverted.
			rt = rt.Clone();
			rt.ForeColor = Settings.Background;
			rt.BackColor = Settings.Foreground;
			m_list.Templates.Add(rt);

			//Select Default action
			rt = rt.Clone();
			rt.ForeColor = Color.Yellow;
			rt.BackColor = Color.Red;
			m_list.Templates.Add(rt);

			//Selected default
			rt = rt.Clone();
			rt.ForeColor = Color.Red;
			rt.BackColor = Color.Yellow;
			m_list.Templates.Add(rt);

			AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.Controls.Add(m_list);
			ResumeLayout();
		}

		public static void SendKeys(Keys key)
		{
			// Injects a key press into the input queue without a click sound, so a scroll key is
			// handled as an ordinary Down or Up by the list's key navigation.
			keybd_event((byte)key, 0, KEYEVENTF_SILENT, System.UIntPtr.Zero);
			keybd_event((byte)key, 0, KEYEVENTF_SILENT | KEYEVENTF_KEYUP, System.UIntPtr.Zero);
		}

		void onListKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				// With no Cancel row bound, Escape clears the active row and reports index 0,
				// which OnMenuButtonClicked turns into the default item's index when a default
				// result is set.
				if (!DoClickButtonIndex(ButtonCancel))
				{
					m_list.ActiveRowIndex = -1;
					OnMenuButtonClicked(0);
				}
			}	
			else if (KeyOk != Keys.None && e.KeyCode == KeyOk)
			{
				DoClickButtonIndex(ButtonOk);
			}
			else if (KeyCancel != Keys.None && e.KeyCode == KeyCancel)
			{
				DoClickButtonIndex(ButtonCancel);
			}
			else if (e.KeyCode == KeyScrollDown) SendKeys(Keys.Down);
			else if (e.KeyCode == KeyScrollUp) SendKeys(Keys.Up);
		}

		void OnListMouseDown(object sender, MouseEventArgs e)
		{
			// Pressing on a row highlights it at once, before the finger is lifted.
			var cell = m_list.GetCellAtPoint(new Point(e.X, e.Y));
			if (cell != null)
			{
				m_selectedItem = cell.RowIndex;
				m_list.ActiveRowIndex = cell.RowIndex;
				m_list.Refresh(); // Will select the right row
			}
		}

		void OnListMouseMove(object sender, MouseEventArgs e)
		{
			if (m_selectedItem < 0) return; // Nothing selected if we do not start at an item
			var cell = m_list.GetCellAtPoint(new Point(e.X, e.Y));
			if (cell != null)
			{
				// Dragging off the starting row drops the highlight and stops tracking, so the row
				// stays unhighlighted even if the finger comes back to it.
				if (cell.RowIndex == m_selectedItem)
					m_list.ActiveRowIndex = m_selectedItem;
				else
				{
					m_selectedItem = -1;
					m_list.ActiveRowIndex = -1;
				}
			}
		}

		void OnListMouseUp(object sender, MouseEventArgs e)
		{
			m_selectedItem = -1;
			m_list.ActiveRowIndex = -1;
		}

		private bool DoClickButtonIndex(int? buttonIndex)
		{
			// Returns false when no row is bound, so the caller can choose a fallback.
			if (buttonIndex != null)
			{
				// Makes the bound row active first, so OnMenuButtonClicked does not replace its
				// index with the default item's.
				m_list.ActiveRowIndex = buttonIndex.Value;
				OnMenuButtonClicked(buttonIndex.Value);
				return true;
			}
			return false;
		}

		void OnRowEntered(object sender, Renvaren.Controls.AdvancedList.RowEnteredEventArgs e)
		{
			if (e.Row != null) OnMenuButtonClicked(e.RowIndex);
		}

		void OnValidateData(object sender, Renvaren.Controls.AdvancedList.ValidateDataArgs e)
		{
			// Runs for each row as it is bound; only rows whose Result matches the form's default
			// result get the highlighted templates.
			if (object.Equals(e.DataRow["Result"], m_defaultResult))
			{
				e.DataRow.TemplateIndex = 2;
				e.DataRow.SelectedTemplateIndex = 3;
			}
		}

		/// <summary>
		/// Items get results 0..n-1 and the optional default text is appended with a null result;
		/// e.g. ShowList("Pick", "Back", "A", "B") returns 0 for A, 1 for B and null for Back.
		/// </summary>
		public static int? ShowList(string title, string defaultText, params string[] items)
		{

			var tempItems = new List<MenuItem>();
			for (int i = 0; i < items.Length; i++)
				tempItems.Add(new MenuItem(items[i], i));

			if (!string.IsNullOrEmpty(defaultText))
				tempItems.Add(new MenuItem(defaultText, null));
			return Show<int?>(MessageBoxIcon.None, title, null, tempItems.ToArray());
		}

		static string[] MessageBoxButtonsToString(MessageBoxButtons buttons, out int? buttonOk, out int? buttonCancel)
		{
			// OK is always row 0; Cancel is row 1 for two-button sets, the last row for
			// three-button sets and null for OK alone, so in YesNo the Cancel key picks No.
			buttonOk = 0;
			buttonCancel = 1;
			switch (buttons)
			{
				case MessageBoxButtons.AbortRetryIgnore:
					buttonCancel = 2;
					return new[] { PopupMenuForm.DefaultButtonLabels[DialogResult.Abort], PopupMenuForm.DefaultButtonLabels[DialogResult.Retry], PopupMenuForm.DefaultButtonLabels[DialogResult.Ignore] };
				case MessageBoxButtons.OK:
					buttonCancel = null;
					return new[] { PopupMenuForm.DefaultButtonLabels[DialogResult.OK] };
				case MessageBoxButtons.OKCancel:
					return new[] { PopupMenuForm.DefaultButtonLabels[DialogResult.OK], PopupMenuForm.DefaultButtonLabels[DialogResult.Cancel] };
				case MessageBoxButtons.RetryCancel:
					return new[] { PopupMenuForm.DefaultButtonLabels[DialogResult.Retry], PopupMenuForm.DefaultButtonLabels[DialogResult.Cancel] };
				case MessageBoxButtons.YesNo:
					return new[] { PopupMenuForm.DefaultButtonLabels[DialogResult.Yes], PopupMenuForm.DefaultButtonLabels[DialogResult.No] };
				case MessageBoxButtons.YesNoCancel:
					buttonCancel = 2;
					return new[] { PopupMenuForm.DefaultButtonLabels[DialogResult.Yes], PopupMenuForm.DefaultButtonLabels[DialogResult.No], PopupMenuForm.DefaultButtonLabels[DialogResult.Cancel] };
				default:
					throw new System.ArgumentException("MessageBoxButtons combination is not supported");
			}
		}

		static DialogResult IntToDialogResult(MessageBoxButtons buttons, int result)
		{
			switch (buttons)
			{
				// Any index past the known rows maps to the last button of the set, e.g. 5 in
				// AbortRetryIgnore gives Ignore.
				case MessageBoxButtons.AbortRetryIgnore:
					switch (result)
					{
						case 0: return DialogResult.Abort;
						case 1: return DialogResult.Retry;
						default: return DialogResult.Ignore;
					}
				case MessageBoxButtons.OK: return DialogResult.OK;
				case MessageBoxButtons.OKCancel: return result == 0 ? DialogResult.OK : DialogResult.Cancel;
				case MessageBoxButtons.RetryCancel: return result == 0 ? DialogResult.Retry : DialogResult.Cancel;
				case MessageBoxButtons.YesNo: return result == 0 ? DialogResult.Yes : DialogResult.No;
				case MessageBoxButtons.YesNoCancel:
					switch (result)
					{
						case 0: return DialogResult.Yes;
						case 1: return DialogResult.No;
						default: return DialogResult.Cancel;
					}
				default:
					throw new System.ArgumentException("MessageBoxButtons combination is not supported");
			}
		}

		public static DialogResult Show(string text)
		{
			return Show(text, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
		}

		public static DialogResult Show(string text, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			var tempItems = new List<MenuItem>();
			int? buttonOk, buttonCancel;
			var strings = MessageBoxButtonsToString(buttons, out buttonOk, out buttonCancel);
			for (int i = 0; i < strings.Length; i++)
				tempItems.Add(new MenuItem(strings[i], (object)(int)i));

			// Passes null as the default result; a null result falls back to the default button
			// below.
			int? res = Show<int?>(icon, text, null, buttonOk, buttonCancel, tempItems.ToArray());
			if (res != null)
				return IntToDialogResult(buttons, res.Value);

			// For example YesNo with Button2 resolves index 1 to No, and Button3 on a two-button
			// set resolves index 2 to the second button.
			switch (defaultButton)
			{
				case MessageBoxDefaultButton.Button1:
					return IntToDialogResult(buttons, 0);
				case MessageBoxDefaultButton.Button2:
					return IntToDialogResult(buttons, 1);
				default:
					return IntToDialogResult(buttons, 2);
			}
		}

		/// <summary>
		/// Hides the base Show and leaves both key bindings unset.
		/// </summary>
		public new static T Show<T>(MessageBoxIcon icon, string text, T defaultResult, params MenuItem[] items)
		{
			return Show(icon,text,defaultResult, null, null, items);
		}

		public static T Show<T>(MessageBoxIcon icon, string text, T defaultResult, int? buttonOk, int? buttonCancel, params MenuItem[] items)
		{
			if (CachedForm == null) CachedForm = new AdvancedMessageBox(defaultResult);
			CachedForm.m_defaultResult = defaultResult;

			try
			{
				if (MultilineAllways) CachedForm.m_title.SetText(text, true);
				else CachedForm.m_title.SetText(text, (text.Length > 25));
				CachedForm.m_title.BackColor = Settings.TitleBackground;
				CachedForm.m_title.ForeColor = Settings.TitleForeground;
				CachedForm.m_title.TextAlign = HorizontalAlignment.Center;

				CachedForm.m_menu.Items = items;
				CachedForm.m_icon = icon;
				CachedForm.m_bFirstPaint = true;

				// The menu and the list are bound to the same array, so a list row index is also a
				// menu item index.
				CachedForm.m_list.DataSource = items;

				CachedForm.ButtonOk = buttonOk;
				CachedForm.ButtonCancel = buttonCancel;

				CachedForm.TopMost = true;
				CachedForm.m_list.Focus();

				// Blocks until the dialog closes; the list stays hidden until Render shows it on
				// the first paint.
				CachedForm.ShowDialog();

				CachedForm.m_list.Visible = false;
				// The cast throws when the stored result is not of type T.
				return (T)CachedForm.Result;
			}
			catch
			{
				// Hides the reused form before rethrowing, since the same instance is shown again
				// by the next call.
				CachedForm.Hide();
				throw;
			}


		}

		protected override void Render(Graphics g, Point offset)
		{
			// A positive vertical offset is doubled for the title only.
			m_title.Render(g, new Point(offset.X, offset.Y > 0 ? offset.Y * 2 : offset.Y));
			m_list.Visible = true;
			m_list.Focus();

			if (m_icon != MessageBoxIcon.None)
			{
				// The icon is reset after its sound plays, so a repaint during the same showing
				// does not play it again.
				PopupMenuForm.PlaySound(m_icon);
				m_icon = MessageBoxIcon.None;
			}
		}

		protected override void OnResize(System.EventArgs e)
		{
			base.OnResize(e);
			if (m_title != null && m_menu != null)
			{
				// The list takes the menu's bounds, but when the title's bottom lies above its own
				// height the list is moved to start below the title and trimmed to the form
				// height.
				Rectangle r = m_menu.Bounds;
				if (m_title.Bottom < m_title.Height)
				{
					r.Y = m_title.Height;
					if (r.Bottom > Height)
						r.Height = Height - r.Y;
				}

				r.Height -= 1; // to see line
				m_list.Bounds = r;
			}

		}

		protected override void OnMenuButtonClicked(int obj)
		{
			// With no active row and a default result set, the reported index is replaced by the
			// position of the first item whose Result equals the default; e.g. results 0, 1, 2
			// with default 2 give index 2, and no match gives the item count.
			if (m_list.ActiveRowIndex < 0 && m_defaultResult != null)
			{
				obj = 0;
				foreach (MenuItem i in m_menu.Items)
				{
					if (m_defaultResult == null && i.Result == null
					|| m_defaultResult != null && m_defaultResult.Equals(i.Result)) break;
					obj++;
				}
			}
			base.OnMenuButtonClicked(obj);
		}
	}
}
