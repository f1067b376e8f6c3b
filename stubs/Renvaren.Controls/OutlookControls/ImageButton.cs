// Stand-in for the Renvaren toolkit's image button (Renvaren.Controls.OutlookControls.ImageButton): draws
// its image (pressed image while held) and text; a tap toggles Checked and then raises Click.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renvaren.Controls.OutlookControls
{
	public enum Alignment
	{
		MiddleCenter,
		BottomCenter,
		TopCenter,
		TopLeft
	}

	public class ImageMargin
	{
		public ImageMargin(int left, int top, int right, int bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		public int Left { get; set; }

		public int Top { get; set; }

		public int Right { get; set; }

		public int Bottom { get; set; }
	}

	public class ImageButton : Control, ISupportInitialize
	{
		public enum ButtonType
		{
			TextOnTop,
			ImageOnly
		}

		private Image imageDefault;
		private Image imagePressed;
		private bool pressed;
		private bool isChecked;

		public ImageButton()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			ImageMargin = new ImageMargin(0, 0, 0, 0);
		}

		public ButtonType ButtonStyle { get; set; }

		public Alignment ImageAlignment { get; set; }

		public Alignment TextAlignment { get; set; }

		public ImageMargin ImageMargin { get; set; }

		public Image ImageVgaDefault { get; set; }

		public Image ImageVgaPressed { get; set; }

		public Color BorderColor { get; set; }

		public int BorderCornerSize { get; set; }

		public RenvarenBorderStyle BorderStyle { get; set; }

		public Color PressedBackColor { get; set; }

		public bool AutoTransparent { get; set; }

		public Image ImageDefault
		{
			get { return imageDefault; }
			set
			{
				imageDefault = value;
				Invalidate();
			}
		}

		public Image ImagePressed
		{
			get { return imagePressed; }
			set
			{
				imagePressed = value;
				Invalidate();
			}
		}

		public bool Checked
		{
			get { return isChecked; }
			set
			{
				isChecked = value;
				Invalidate();
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			if (pressed && !PressedBackColor.IsEmpty)
			{
				using (Brush b = new SolidBrush(PressedBackColor)) g.FillRectangle(b, ClientRectangle);
			}
			Rectangle area = new Rectangle(ImageMargin.Left, ImageMargin.Top,
				Width - ImageMargin.Left - ImageMargin.Right, Height - ImageMargin.Top - ImageMargin.Bottom);
			Image image = pressed && imagePressed != null ? imagePressed : imageDefault;
			if (image != null)
			{
				int x = area.X + (area.Width - image.Width) / 2;
				int y = ImageAlignment == Alignment.MiddleCenter ? area.Y + (area.Height - image.Height) / 2
					: ImageAlignment == Alignment.BottomCenter ? area.Bottom - image.Height
					: area.Y;
				if (ImageAlignment == Alignment.TopLeft) x = area.X;
				g.DrawImage(image, x, y, image.Width, image.Height);
			}
			if (ButtonStyle != ButtonType.ImageOnly && !String.IsNullOrEmpty(Text))
			{
				using (Brush b = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
				using (StringFormat format = new StringFormat())
				{
					format.Alignment = TextAlignment == Alignment.TopLeft ? StringAlignment.Near : StringAlignment.Center;
					format.LineAlignment = TextAlignment == Alignment.MiddleCenter ? StringAlignment.Center
						: TextAlignment == Alignment.BottomCenter ? StringAlignment.Far
						: StringAlignment.Near;
					g.DrawString(Text, Font, b, ClientRectangle, format);
				}
			}
			if (!BorderColor.IsEmpty && BorderStyle != RenvarenBorderStyle.None)
			{
				using (Pen p = new Pen(BorderColor)) g.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			pressed = true;
			Invalidate();
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			pressed = false;
			Invalidate();
			base.OnMouseUp(e);
		}

		protected override void OnClick(EventArgs e)
		{
			Checked = !Checked;
			base.OnClick(e);
		}
	}
}
