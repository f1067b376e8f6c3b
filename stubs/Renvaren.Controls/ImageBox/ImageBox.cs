// Stand-in for the Renvaren toolkit's image viewer/editor (Renvaren.Controls.ImageBox.ImageBox). It shows its
// CompactImage turned by Rotation and adjusted by Brightness, Contrast and Gamma (-128..127, 0 = unchanged),
// scaled by Zoom (setting Zoom.Fit fits the image into the control and Zoom then reads the scale used). With
// PenMode ImageMove a drag pans the image; with PenMode CropBounds a drag marks CropBounds (in zoomed image
// coordinates of the turned image), which Crop() cuts out of the CompactImage. SaveImage writes the turned and
// adjusted image as JPEG.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace Renvaren.Controls.ImageBox
{
	public enum PenMode
	{
		ImageMove,
		CropBounds
	}

	public enum Rotation
	{
		None,
		Rotate90CW,
		Rotate90CCW,
		Rotate180CW,
		Rotate180CCW,
		Rotate270CW
	}

	public enum ScrollBarMode
	{
		Auto
	}

	public static class Zoom
	{
		public const float Fit = -1f;
	}

	public class ImageBox : Control
	{
		private CompactImage compactImage;
		private Bitmap shown;
		private float zoom = 1f;
		private Rotation rotation;
		private sbyte brightness;
		private sbyte contrast;
		private sbyte gamma;
		private Rectangle cropBounds;
		private Point pan;
		private Point dragStart;
		private Point panStart;
		private bool dragging;

		public ImageBox()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		public PenMode PenMode { get; set; }

		public ScrollBarMode ScrollBarMode { get; set; }

		public CompactImage CompactImage
		{
			get { return compactImage; }
			set
			{
				compactImage = value;
				pan = Point.Empty;
				Changed();
			}
		}

		public float Zoom
		{
			get { return zoom; }
			set
			{
				if (value == Renvaren.Controls.ImageBox.Zoom.Fit)
				{
					Size size = TurnedSize();
					zoom = size.IsEmpty || ClientSize.Width <= 0 || ClientSize.Height <= 0 ? 1f
						: Math.Min((float)ClientSize.Width / size.Width, (float)ClientSize.Height / size.Height);
				}
				else
				{
					zoom = value;
				}
				pan = Point.Empty;
				Invalidate();
			}
		}

		public Rotation Rotation
		{
			get { return rotation; }
			set
			{
				rotation = value;
				Changed();
			}
		}

		public sbyte Brightness
		{
			get { return brightness; }
			set
			{
				brightness = value;
				Changed();
			}
		}

		public sbyte Contrast
		{
			get { return contrast; }
			set
			{
				contrast = value;
				Changed();
			}
		}

		public sbyte Gamma
		{
			get { return gamma; }
			set
			{
				gamma = value;
				Changed();
			}
		}

		public Rectangle CropBounds
		{
			get { return cropBounds; }
			set
			{
				cropBounds = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Cuts CropBounds out of the CompactImage; nothing happens without an image or crop bounds.
		/// </summary>
		public void Crop()
		{
			if (compactImage == null || compactImage.Bitmap == null || cropBounds.Width <= 0 || cropBounds.Height <= 0 || zoom <= 0) return;
			Rectangle r = Rectangle.Round(new RectangleF(cropBounds.X / zoom, cropBounds.Y / zoom, cropBounds.Width / zoom, cropBounds.Height / zoom));
			Size size = compactImage.Bitmap.Size;
			// back from the turned image to the stored one
			switch (rotation)
			{
				case Rotation.Rotate90CW:
					r = new Rectangle(r.Y, size.Height - r.X - r.Width, r.Height, r.Width);
					break;
				case Rotation.Rotate180CW:
				case Rotation.Rotate180CCW:
					r = new Rectangle(size.Width - r.X - r.Width, size.Height - r.Y - r.Height, r.Width, r.Height);
					break;
				case Rotation.Rotate90CCW:
				case Rotation.Rotate270CW:
					r = new Rectangle(size.Width - r.Y - r.Height, r.X, r.Height, r.Width);
					break;
			}
			r.Intersect(new Rectangle(Point.Empty, size));
			if (r.Width <= 0 || r.Height <= 0) return;
			compactImage.Bitmap = compactImage.Bitmap.Clone(r, compactImage.Bitmap.PixelFormat);
			pan = Point.Empty;
			Changed();
		}

		public void SaveImage(string fileName, int quality)
		{
			using (Bitmap result = Render())
			using (FileStream stream = File.Create(fileName))
			{
				CompactImage.SaveJpeg(result, stream, quality);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && shown != null)
			{
				shown.Dispose();
				shown = null;
			}
			base.Dispose(disposing);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (compactImage == null || compactImage.Bitmap == null) return;
			if (shown == null) shown = Render();
			Rectangle target = ImageRectangle();
			e.Graphics.InterpolationMode = InterpolationMode.Bilinear;
			e.Graphics.DrawImage(shown, target);
			if (!cropBounds.IsEmpty)
			{
				using (Pen pen = new Pen(Color.Red) { DashStyle = DashStyle.Dash })
				{
					e.Graphics.DrawRectangle(pen, target.X + cropBounds.X, target.Y + cropBounds.Y, cropBounds.Width, cropBounds.Height);
				}
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			dragging = true;
			dragStart = e.Location;
			panStart = pan;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (!dragging) return;
			if (PenMode == PenMode.ImageMove)
			{
				pan = new Point(panStart.X + e.X - dragStart.X, panStart.Y + e.Y - dragStart.Y);
				Invalidate();
			}
			else
			{
				Rectangle target = ImageRectangle();
				Point a = new Point(dragStart.X - target.X, dragStart.Y - target.Y);
				Point b = new Point(e.X - target.X, e.Y - target.Y);
				CropBounds = Rectangle.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			dragging = false;
		}

		/// <summary>
		/// Where the turned image is drawn: centred while smaller than the control, moved by panning.
		/// </summary>
		private Rectangle ImageRectangle()
		{
			Size size = TurnedSize();
			int w = (int)(size.Width * zoom), h = (int)(size.Height * zoom);
			int x = w < ClientSize.Width ? (ClientSize.Width - w) / 2 : 0;
			int y = h < ClientSize.Height ? (ClientSize.Height - h) / 2 : 0;
			return new Rectangle(x + pan.X, y + pan.Y, w, h);
		}

		private Size TurnedSize()
		{
			if (compactImage == null || compactImage.Bitmap == null) return Size.Empty;
			Size size = compactImage.Bitmap.Size;
			bool quarter = rotation == Rotation.Rotate90CW || rotation == Rotation.Rotate90CCW || rotation == Rotation.Rotate270CW;
			return quarter ? new Size(size.Height, size.Width) : size;
		}

		/// <summary>
		/// The CompactImage turned and adjusted, at its own size.
		/// </summary>
		private Bitmap Render()
		{
			Bitmap source = compactImage.Bitmap;
			int w = source.Width, h = source.Height;
			Size size = TurnedSize();
			// where the source's upper-left, upper-right and lower-left corners land
			Point[] corners;
			switch (rotation)
			{
				case Rotation.Rotate90CW:
					corners = new[] { new Point(h, 0), new Point(h, w), new Point(0, 0) };
					break;
				case Rotation.Rotate180CW:
				case Rotation.Rotate180CCW:
					corners = new[] { new Point(w, h), new Point(0, h), new Point(w, 0) };
					break;
				case Rotation.Rotate90CCW:
				case Rotation.Rotate270CW:
					corners = new[] { new Point(0, w), new Point(0, 0), new Point(h, w) };
					break;
				default:
					corners = new[] { new Point(0, 0), new Point(w, 0), new Point(0, h) };
					break;
			}
			Bitmap result = new Bitmap(size.Width, size.Height, PixelFormat.Format24bppRgb);
			using (Graphics g = Graphics.FromImage(result))
			using (ImageAttributes attributes = new ImageAttributes())
			{
				float factor = 1f + contrast / 128f;
				float offset = 0.5f * (1f - factor) + brightness / 256f;
				attributes.SetColorMatrix(new ColorMatrix(new[]
				{
					new[] { factor, 0f, 0f, 0f, 0f },
					new[] { 0f, factor, 0f, 0f, 0f },
					new[] { 0f, 0f, factor, 0f, 0f },
					new[] { 0f, 0f, 0f, 1f, 0f },
					new[] { offset, offset, offset, 0f, 1f }
				}));
				if (gamma != 0) attributes.SetGamma((float)Math.Pow(2, -gamma / 64.0));
				g.DrawImage(source, corners, new Rectangle(0, 0, w, h), GraphicsUnit.Pixel, attributes);
			}
			return result;
		}

		private void Changed()
		{
			if (shown != null)
			{
				shown.Dispose();
				shown = null;
			}
			Invalidate();
		}
	}
}
