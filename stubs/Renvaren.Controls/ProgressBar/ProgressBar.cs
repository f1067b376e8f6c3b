// Stand-in for the Renvaren toolkit's progress bar (Renvaren.Controls.ProgressBar): draws Value of Maximum as
// a bar (in blocks with BarStyle Blocks); with BarStyle Marquee, StartMarquee runs a moving block group on a
// timer until StopMarquee.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renvaren.Controls.ProgressBar
{
	public enum ProgressBarBarStyle
	{
		Block,
		Blocks,
		Marquee
	}

	public enum ProgressBarBorderStyle
	{
		None,
		Simple
	}

	public class ProgressBar : Control
	{
		private readonly Timer marqueeTimer = new Timer();
		private int value;
		private int maximum = 100;
		private int marqueePosition;

		public ProgressBar()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			BarColor = SystemColors.Highlight;
			BarBlockWidth = 6;
			BarBlockSpace = 2;
			MarqueeBlockCount = 3;
			marqueeTimer.Interval = 100;
			marqueeTimer.Tick += delegate
			{
				marqueePosition++;
				Invalidate();
			};
		}

		public ProgressBarBarStyle BarStyle { get; set; }

		public ProgressBarBorderStyle BorderStyle { get; set; }

		public ProgressBarBorderStyle BarBorderStyle { get; set; }

		public Color BarColor { get; set; }

		public Color BackgroundColor { get; set; }

		public int BarBlockWidth { get; set; }

		public int BarBlockSpace { get; set; }

		public int MarqueeBlockCount { get; set; }

		public int Value
		{
			get { return value; }
			set
			{
				this.value = Math.Max(0, Math.Min(maximum, value));
				Invalidate();
			}
		}

		public int Maximum
		{
			get { return maximum; }
			set
			{
				maximum = value;
				Invalidate();
			}
		}

		public void StartMarquee()
		{
			marqueePosition = 0;
			marqueeTimer.Start();
		}

		public void StopMarquee()
		{
			marqueeTimer.Stop();
			Invalidate();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) marqueeTimer.Dispose();
			base.Dispose(disposing);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			if (!BackgroundColor.IsEmpty)
			{
				using (Brush b = new SolidBrush(BackgroundColor)) g.FillRectangle(b, ClientRectangle);
			}
			int step = Math.Max(1, BarBlockWidth + BarBlockSpace);
			using (Brush bar = new SolidBrush(BarColor))
			{
				if (BarStyle == ProgressBarBarStyle.Marquee)
				{
					if (marqueeTimer.Enabled)
					{
						int blocks = Math.Max(1, Width / step);
						for (int i = 0; i < MarqueeBlockCount; i++)
							g.FillRectangle(bar, ((marqueePosition + i) % blocks) * step, 0, BarBlockWidth, Height);
					}
				}
				else
				{
					int filled = maximum <= 0 ? 0 : Width * value / maximum;
					if (BarStyle == ProgressBarBarStyle.Blocks)
					{
						for (int x = 0; x + BarBlockWidth <= filled; x += step)
							g.FillRectangle(bar, x, 0, BarBlockWidth, Height);
					}
					else
					{
						g.FillRectangle(bar, 0, 0, filled, Height);
					}
				}
			}
			if (BorderStyle != ProgressBarBorderStyle.None)
				ControlPaint.DrawBorder(g, ClientRectangle, ForeColor, ButtonBorderStyle.Solid);
		}
	}
}
