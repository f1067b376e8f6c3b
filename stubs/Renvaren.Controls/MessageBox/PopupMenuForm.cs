// Stand-in for the Renvaren toolkit's popup menu form (Renvaren.Controls.MessageBox.PopupMenuForm), the base of
// the project's AdvancedMessageBox. A borderless form covering the form that was active when it was shown:
// a title (m_title) on top and the menu area (m_menu) below it. Each paint draws the background and calls the
// virtual Render; OnMenuButtonClicked(index) sets Result to that menu item's Result (the default result for an
// index outside the menu) and closes the form. Settings holds the colours and font.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

namespace Renvaren.Controls.MessageBox
{
	public class PopupMenuForm : Form
	{
		private static readonly Dictionary<DialogResult, string> defaultButtonLabels = new Dictionary<DialogResult, string>
		{
			{ DialogResult.OK, "OK" },
			{ DialogResult.Cancel, "Cancel" },
			{ DialogResult.Abort, "Abort" },
			{ DialogResult.Retry, "Retry" },
			{ DialogResult.Ignore, "Ignore" },
			{ DialogResult.Yes, "Yes" },
			{ DialogResult.No, "No" }
		};

		protected object m_defaultResult;
		protected TitleLabel m_title;
		protected MenuList m_menu;
		protected MessageBoxIcon m_icon;
		protected bool m_bFirstPaint;

		private object result;

		public PopupMenuForm(object defaultResult)
		{
			m_defaultResult = defaultResult;
			m_title = new TitleLabel(this);
			m_menu = new MenuList();
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.Manual;
			ShowInTaskbar = false;
			BackColor = Settings.Background;
			Size = new Size(240, 320);
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		public static Dictionary<DialogResult, string> DefaultButtonLabels
		{
			get { return defaultButtonLabels; }
		}

		public object Result
		{
			get { return result; }
		}

		public static void PlaySound(MessageBoxIcon icon)
		{
			switch (icon)
			{
				case MessageBoxIcon.Hand:
					SystemSounds.Hand.Play();
					break;
				case MessageBoxIcon.Question:
					SystemSounds.Question.Play();
					break;
				case MessageBoxIcon.Exclamation:
					SystemSounds.Exclamation.Play();
					break;
				case MessageBoxIcon.Asterisk:
					SystemSounds.Asterisk.Play();
					break;
			}
		}

		protected virtual void Render(Graphics g, Point offset)
		{
			m_title.Render(g, offset);
		}

		protected virtual void OnMenuButtonClicked(int index)
		{
			MenuItem[] items = m_menu.Items;
			result = items != null && index >= 0 && index < items.Length ? items[index].Result : m_defaultResult;
			Close();
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			if (Visible)
			{
				// a new showing: nothing picked yet, laid out over the active form
				result = m_defaultResult;
				Form cover = Owner ?? ActiveForm;
				for (int i = Application.OpenForms.Count - 1; cover == null && i >= 0; i--)
				{
					if (Application.OpenForms[i] != this && Application.OpenForms[i].Visible) cover = Application.OpenForms[i];
				}
				if (cover != null && cover != this) Bounds = cover.Bounds;
				OnResize(EventArgs.Empty);
			}
			base.OnVisibleChanged(e);
		}

		protected override void OnResize(EventArgs e)
		{
			if (m_title != null && m_menu != null) LayOut();
			base.OnResize(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Render(e.Graphics, Point.Empty);
			m_bFirstPaint = false;
		}

		/// <summary>
		/// The title over the full width at the top, the menu in the rest.
		/// </summary>
		private void LayOut()
		{
			m_title.Measure(ClientSize.Width);
			m_menu.Bounds = new Rectangle(0, m_title.Bottom, ClientSize.Width, Math.Max(0, ClientSize.Height - m_title.Bottom));
		}

		public class MenuItem
		{
			public MenuItem(string text, object result)
			{
				Text = text;
				Result = result;
			}

			public string Text { get; private set; }

			public object Result { get; private set; }
		}

		public class MenuList
		{
			public Rectangle Bounds { get; internal set; }

			public MenuItem[] Items { get; set; }
		}

		public class TitleLabel
		{
			private const int Padding = 4;

			private readonly Control owner;
			private string text = String.Empty;
			private bool multiline;
			private int height;

			internal TitleLabel(Control owner)
			{
				this.owner = owner;
				BackColor = Settings.TitleBackground;
				ForeColor = Settings.TitleForeground;
			}

			public Color BackColor { get; set; }

			public Color ForeColor { get; set; }

			public HorizontalAlignment TextAlign { get; set; }

			public int Height
			{
				get { return height; }
			}

			public int Bottom
			{
				get { return height; }
			}

			public void SetText(string text, bool multiline)
			{
				this.text = text ?? String.Empty;
				this.multiline = multiline;
				Measure(owner.ClientSize.Width);
			}

			public void Render(Graphics g, Point offset)
			{
				Rectangle r = new Rectangle(offset.X, offset.Y, owner.ClientSize.Width, height);
				using (Brush b = new SolidBrush(BackColor)) g.FillRectangle(b, r);
				r.Inflate(-Padding, -Padding);
				TextRenderer.DrawText(g, text, Settings.TextFont, r, ForeColor, Flags());
			}

			internal void Measure(int width)
			{
				Size size = TextRenderer.MeasureText(text.Length == 0 ? " " : text, Settings.TextFont, new Size(Math.Max(1, width - 2 * Padding), 0), Flags());
				height = size.Height + 2 * Padding;
			}

			private TextFormatFlags Flags()
			{
				TextFormatFlags flags = multiline ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis;
				switch (TextAlign)
				{
					case HorizontalAlignment.Center:
						return flags | TextFormatFlags.HorizontalCenter;
					case HorizontalAlignment.Right:
						return flags | TextFormatFlags.Right;
					default:
						return flags;
				}
			}
		}

		public static class Settings
		{
			static Settings()
			{
				Background = Color.White;
				Foreground = Color.Black;
				LineColor = Color.Gray;
				TitleBackground = Color.FromArgb(0, 51, 102);
				TitleForeground = Color.White;
				TextFont = new Font(FontFamily.GenericSansSerif, 10f);
			}

			public static Color Background { get; set; }

			public static Color Foreground { get; set; }

			public static Color LineColor { get; set; }

			public static Color TitleBackground { get; set; }

			public static Color TitleForeground { get; set; }

			public static Font TextFont { get; set; }
		}
	}
}
