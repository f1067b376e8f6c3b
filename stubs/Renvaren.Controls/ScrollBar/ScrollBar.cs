// Stand-in for the Renvaren toolkit's scroll bars (Renvaren.Controls.ScrollBar.VScrollBar/HScrollBar): Value runs
// from Minimum to Maximum; the arrow buttons step by SmallChange, a tap on the track beside the thumb by
// LargeChange, and dragging the thumb sets the value; every change raises ValueChanged. A VScrollBar with a
// LetterBar Extension shows the letters on its track instead (see LetterBar). Track and thumb appearance
// objects are kept; only their Color is drawn.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renvaren.Controls.ScrollBar
{
	public enum FillDirection
	{
		Horizontal,
		BottomToTop
	}

	public enum ScrollBarArrowButtonsLayout
	{
		Outer,
		AllOnSamePlace,
		NextOnRightPrevOnLeft,
		TopLeftBottomRight
	}

	public enum ScrollBarBorderStyle
	{
		None,
		Simple,
		Solid,
		Thin
	}

	public class GradientColor
	{
		public GradientColor(Color startColor, Color middleColor1, Color middleColor2, Color endColor, int startOffset, int endOffset, FillDirection fillDirection)
		{
		}
	}

	public class ScrollBarTrack
	{
		public ScrollBarBorderStyle BorderStyle { get; set; }

		public Color Color { get; set; }
	}

	public class ScrollBarThumb
	{
		public enum ScrollBarThumbGripStyle
		{
			None,
			Continous,
			Lines,
			ThreeLinesVertical
		}

		public ScrollBarBorderStyle BorderStyle { get; set; }

		public Color Color { get; set; }

		public Color BorderColor { get; set; }

		public Color GripColor { get; set; }

		public ScrollBarThumbGripStyle GripStyle { get; set; }

		public GradientColor GradientColor { get; set; }
	}

	/// <summary>
	/// What the vertical and horizontal scroll bars share; the orientation decides the axis.
	/// </summary>
	public abstract class ScrollBarBase : Control
	{
		private readonly bool vertical;
		private int minimum;
		private int maximum = 100;
		private int value;
		private bool dragging;
		private int dragOffset;

		protected ScrollBarBase(bool vertical)
		{
			this.vertical = vertical;
			SmallChange = 1;
			LargeChange = 10;
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		public event EventHandler ValueChanged;

		public int Minimum
		{
			get { return minimum; }
			set
			{
				minimum = value;
				if (maximum < minimum) maximum = minimum;
				Value = this.value;
			}
		}

		public int Maximum
		{
			get { return maximum; }
			set
			{
				maximum = value;
				if (minimum > maximum) minimum = maximum;
				Value = this.value;
			}
		}

		public int Value
		{
			get { return value; }
			set
			{
				int v = Math.Max(minimum, Math.Min(maximum, value));
				if (v == this.value) return;
				this.value = v;
				Invalidate();
				OnValueChanged(EventArgs.Empty);
			}
		}

		public int SmallChange { get; set; }

		public int LargeChange { get; set; }

		public ScrollBarArrowButtonsLayout ArrowButtonsLayout { get; set; }

		public ScrollBarTrack LowTrack { get; set; }

		public ScrollBarTrack HighTrack { get; set; }

		public ScrollBarThumb Thumb { get; set; }

		protected virtual void OnValueChanged(EventArgs e)
		{
			if (ValueChanged != null) ValueChanged(this, e);
		}

		protected int Length
		{
			get { return vertical ? Height : Width; }
		}

		protected int Thickness
		{
			get { return vertical ? Width : Height; }
		}

		/// <summary>
		/// The track between the two arrow buttons, along the axis.
		/// </summary>
		protected int TrackStart
		{
			get { return Thickness; }
		}

		protected int TrackLength
		{
			get { return Math.Max(0, Length - 2 * Thickness); }
		}

		protected virtual int ThumbLength
		{
			get
			{
				int range = maximum - minimum + LargeChange;
				if (range <= 0) return TrackLength;
				return Math.Max(Math.Min(TrackLength, 8), TrackLength * LargeChange / range);
			}
		}

		protected int ThumbStart
		{
			get
			{
				int free = TrackLength - ThumbLength;
				int range = maximum - minimum;
				return TrackStart + (range <= 0 ? 0 : free * (value - minimum) / range);
			}
		}

		protected Rectangle AxisRect(int start, int length)
		{
			return vertical ? new Rectangle(0, start, Width, length) : new Rectangle(start, 0, length, Height);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			Color trackColor = LowTrack != null && !LowTrack.Color.IsEmpty ? LowTrack.Color : BackColor;
			using (Brush b = new SolidBrush(trackColor)) g.FillRectangle(b, AxisRect(TrackStart, TrackLength));
			PaintTrack(g);
			Color thumbColor = Thumb != null && !Thumb.Color.IsEmpty ? Thumb.Color : SystemColors.ControlDark;
			using (Brush b = new SolidBrush(thumbColor)) g.FillRectangle(b, AxisRect(ThumbStart, ThumbLength));
			using (Brush b = new SolidBrush(ForeColor))
			{
				PaintArrow(g, b, AxisRect(0, Thickness), false);
				PaintArrow(g, b, AxisRect(Length - Thickness, Thickness), true);
			}
		}

		/// <summary>
		/// Drawn over the track before the thumb.
		/// </summary>
		protected virtual void PaintTrack(Graphics g)
		{
		}

		private void PaintArrow(Graphics g, Brush b, Rectangle r, bool forward)
		{
			int cx = r.X + r.Width / 2, cy = r.Y + r.Height / 2, s = Math.Max(2, Math.Min(r.Width, r.Height) / 4);
			Point[] points;
			if (vertical)
				points = forward ? new[] { new Point(cx - s, cy - s / 2), new Point(cx + s, cy - s / 2), new Point(cx, cy + s / 2) }
					: new[] { new Point(cx - s, cy + s / 2), new Point(cx + s, cy + s / 2), new Point(cx, cy - s / 2) };
			else
				points = forward ? new[] { new Point(cx - s / 2, cy - s), new Point(cx - s / 2, cy + s), new Point(cx + s / 2, cy) }
					: new[] { new Point(cx + s / 2, cy - s), new Point(cx + s / 2, cy + s), new Point(cx - s / 2, cy) };
			g.FillPolygon(b, points);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			int pos = vertical ? e.Y : e.X;
			if (pos < TrackStart) Value -= SmallChange;
			else if (pos >= TrackStart + TrackLength) Value += SmallChange;
			else TrackTapped(pos);
		}

		/// <summary>
		/// A tap on the track at pos (along the axis): grabs the thumb, or pages towards pos.
		/// </summary>
		protected virtual void TrackTapped(int pos)
		{
			if (pos >= ThumbStart && pos < ThumbStart + ThumbLength)
			{
				dragging = true;
				dragOffset = pos - ThumbStart;
			}
			else if (pos < ThumbStart) Value -= LargeChange;
			else Value += LargeChange;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (!dragging) return;
			int free = TrackLength - ThumbLength;
			if (free <= 0) return;
			int pos = (vertical ? e.Y : e.X) - dragOffset - TrackStart;
			Value = minimum + (int)Math.Round((double)pos * (maximum - minimum) / free);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			dragging = false;
		}
	}

	public class HScrollBar : ScrollBarBase
	{
		public HScrollBar() : base(false)
		{
		}

		public int MinimumThumbWidth { get; set; }
	}

	public class VScrollBar : ScrollBarBase
	{
		private ScrollBarExtensionBase extension;

		public VScrollBar() : base(true)
		{
		}

		public ScrollBarExtensionBase Extension
		{
			get { return extension; }
			set
			{
				if (extension != null) extension.Owner = null;
				extension = value;
				if (extension != null) extension.Owner = this;
				Invalidate();
			}
		}

		public ScrollBarTrack LowTrackDisabled { get; set; }

		public ScrollBarTrack LowTrackHighlight { get; set; }

		public ScrollBarTrack HighTrackDisabled { get; set; }

		public ScrollBarTrack HighTrackHighlight { get; set; }

		public ScrollBarThumb ThumbDisabled { get; set; }

		public ScrollBarThumb ThumbHighlight { get; set; }

		internal Rectangle TrackBounds
		{
			get { return AxisRect(TrackStart, TrackLength); }
		}

		protected override int ThumbLength
		{
			get { return extension != null ? Math.Min(TrackLength, 4) : base.ThumbLength; }
		}

		protected override void PaintTrack(Graphics g)
		{
			if (extension != null) extension.Paint(g, TrackBounds);
		}

		protected override void TrackTapped(int pos)
		{
			if (extension != null) extension.Tapped(pos - TrackStart, TrackLength);
			else base.TrackTapped(pos);
		}

		protected override void OnValueChanged(EventArgs e)
		{
			base.OnValueChanged(e);
			if (extension != null) extension.ScrollValueChanged(Value);
		}
	}
}
