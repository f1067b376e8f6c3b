// Stand-in for the Renvaren toolkit's on-screen keyboard (Renvaren.Controls.KeyboardPro). When shown, a key
// panel is laid over the bottom of the owner's form; its keys never take the focus and type into the
// focused control (see FocusTyping). Bottom is given in screen coordinates of the handheld, whose screen is
// the owner form's client area here: the panel's bottom keeps the same distance from the form's bottom as
// Bottom from the screen's bottom. One English layout serves every Language; PanelPlacement and
// TapNotification are kept only.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renvaren.Controls.KeyboardPro
{
	public enum PanelPlacementType
	{
		Bottom,
		BelowInputPanel,
		BottomAlignedToParent,
		Custom,
		DockBottom,
		DockedBottom,
		Fill,
		FixedInScreenBottom,
		InScreen,
		InplaceBottom,
		LowerCenter,
		Popup
	}

	public class KeyboardPro : Component
	{
		private const int PanelHeight = 80;

		private readonly Control owner;
		private KeyPanel panel;
		private bool visible;
		private int bottom = -1;

		public KeyboardPro(Control owner, IContainer container)
		{
			this.owner = owner;
			if (container != null) container.Add(this);
		}

		public event EventHandler VisibilityChanged;

		public string TapNotification { get; set; }

		public string Language { get; set; }

		public PanelPlacementType PanelPlacement { get; set; }

		public bool Visible
		{
			get { return visible; }
		}

		public int Bottom
		{
			get { return bottom; }
			set
			{
				bottom = value;
				PlacePanel();
			}
		}

		public Size Size
		{
			get { return new Size(Host().ClientSize.Width, PanelHeight); }
		}

		public void ToggleVisibility()
		{
			SetVisible(!visible);
		}

		public void SetVisible(bool visible)
		{
			if (this.visible == visible) return;
			this.visible = visible;
			if (visible)
			{
				if (panel == null)
				{
					panel = new KeyPanel();
					Host().Controls.Add(panel);
				}
				PlacePanel();
				panel.Visible = true;
				panel.BringToFront();
			}
			else if (panel != null)
			{
				panel.Visible = false;
			}
			if (VisibilityChanged != null) VisibilityChanged(this, EventArgs.Empty);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && panel != null)
			{
				panel.Dispose();
				panel = null;
			}
			base.Dispose(disposing);
		}

		private Control Host()
		{
			Form form = owner as Form ?? owner.FindForm();
			return form ?? owner;
		}

		private void PlacePanel()
		{
			if (panel == null) return;
			Control host = Host();
			int panelBottom = host.ClientSize.Height;
			if (bottom >= 0)
				panelBottom -= Screen.PrimaryScreen.Bounds.Height - bottom;
			panelBottom = Math.Max(PanelHeight, Math.Min(host.ClientSize.Height, panelBottom));
			panel.Bounds = new Rectangle(0, panelBottom - PanelHeight, host.ClientSize.Width, PanelHeight);
		}

		/// <summary>
		/// The keys; a tap types on release over the same key.
		/// </summary>
		private class KeyPanel : Control
		{
			private const string ShiftKey = "Shift";
			private const string BackKey = "Bksp";
			private const string EnterKey = "Enter";
			private const string SpaceKey = "Space";

			private static readonly string[][] Rows =
			{
				new[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "0", "-" },
				new[] { "q", "w", "e", "r", "t", "y", "u", "i", "o", "p", BackKey },
				new[] { "a", "s", "d", "f", "g", "h", "j", "k", "l", "'", EnterKey },
				new[] { ShiftKey, "z", "x", "c", "v", "b", "n", "m", ",", ".", "/" },
				new[] { "@", SpaceKey, ":" }
			};

			private bool shift;
			private string pressed;

			public KeyPanel()
			{
				SetStyle(ControlStyles.Selectable, false);
				SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
				BackColor = Color.FromArgb(64, 64, 64);
				ForeColor = Color.White;
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				base.OnPaint(e);
				using (Brush keyBrush = new SolidBrush(Color.FromArgb(112, 112, 112)))
				using (Brush pressedBrush = new SolidBrush(Color.FromArgb(176, 176, 176)))
				using (Brush textBrush = new SolidBrush(ForeColor))
				using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
				{
					for (int row = 0; row < Rows.Length; row++)
					{
						for (int col = 0; col < Rows[row].Length; col++)
						{
							string key = Rows[row][col];
							Rectangle r = KeyBounds(row, col);
							r.Inflate(-1, -1);
							bool down = (object)key == (object)pressed || (key == ShiftKey && shift);
							e.Graphics.FillRectangle(down ? pressedBrush : keyBrush, r);
							string label = shift && key.Length == 1 ? key.ToUpper() : key;
							e.Graphics.DrawString(label, Font, textBrush, r, format);
						}
					}
				}
			}

			protected override void OnMouseDown(MouseEventArgs e)
			{
				base.OnMouseDown(e);
				pressed = KeyAt(e.Location);
				Invalidate();
			}

			protected override void OnMouseUp(MouseEventArgs e)
			{
				base.OnMouseUp(e);
				string key = KeyAt(e.Location);
				bool hit = key != null && (object)key == (object)pressed;
				pressed = null;
				Invalidate();
				if (hit) Type(key);
			}

			private void Type(string key)
			{
				if (key == ShiftKey)
				{
					shift = !shift;
					return;
				}
				if (key == BackKey) FocusTyping.SendChar('\b');
				else if (key == EnterKey) FocusTyping.SendChar('\r');
				else if (key == SpaceKey) FocusTyping.SendChar(' ');
				else
				{
					FocusTyping.SendChar(shift ? Char.ToUpper(key[0]) : key[0]);
					shift = false;
				}
			}

			private Rectangle KeyBounds(int row, int col)
			{
				int rowHeight = Height / Rows.Length;
				int count = Rows[row].Length;
				int left = Width * col / count;
				int right = Width * (col + 1) / count;
				return new Rectangle(left, row * rowHeight, right - left, rowHeight);
			}

			private string KeyAt(Point p)
			{
				for (int row = 0; row < Rows.Length; row++)
					for (int col = 0; col < Rows[row].Length; col++)
						if (KeyBounds(row, col).Contains(p))
							return Rows[row][col];
				return null;
			}
		}
	}
}
