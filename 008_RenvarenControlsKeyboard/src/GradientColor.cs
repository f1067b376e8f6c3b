using System.Drawing;
using System.Drawing.Drawing2D;

namespace Renvaren.Controls.Keyboard
{
	/// <summary>
	/// A two-colour gradient that fills a key's background.
	/// </summary>
	public class GradientColor
	{
		private Color m_StartColor;
		private Color m_EndColor;
		private FillDirection m_FillDirection;

		public GradientColor(Color startColor, Color endColor, FillDirection fillDirection)
		{
			m_StartColor = startColor;
			m_EndColor = endColor;
			m_FillDirection = fillDirection;
		}

		public Color StartColor
		{
			get { return m_StartColor; }
			set { m_StartColor = value; }
		}

		public Color EndColor
		{
			get { return m_EndColor; }
			set { m_EndColor = value; }
		}

		public FillDirection FillDirection
		{
			get { return m_FillDirection; }
			set { m_FillDirection = value; }
		}

		/// <summary>
		/// Fills the rectangle from StartColor (top or left edge) to EndColor (bottom or right edge).
		/// </summary>
		public void DrawGradient(Graphics gr, Rectangle aRect)
		{
			LinearGradientMode mode = m_FillDirection == FillDirection.Vertical ? LinearGradientMode.Vertical : LinearGradientMode.Horizontal;
			using (LinearGradientBrush xBrush = new LinearGradientBrush(aRect, m_StartColor, m_EndColor, mode))
				gr.FillRectangle(xBrush, aRect);
		}
	}

	internal static class GradientFill
	{
		/// <summary>
		/// Vista-style key face: the first half runs from a light tint of the colour to the colour
		/// itself, the second half is the colour darkened a little.
		/// </summary>
		internal static void DrawVistaGradient(Graphics gr, Color aColor, Rectangle aRect, FillDirection aDirection)
		{
			Color light = Color.FromArgb(aColor.A, (aColor.R + 255 * 2) / 3, (aColor.G + 255 * 2) / 3, (aColor.B + 255 * 2) / 3);
			Color dark = Color.FromArgb(aColor.A, aColor.R * 9 / 10, aColor.G * 9 / 10, aColor.B * 9 / 10);
			Rectangle first = aRect;
			Rectangle second = aRect;
			if (aDirection == FillDirection.Vertical)
			{
				first.Height = aRect.Height / 2;
				second.Y += first.Height;
				second.Height -= first.Height;
			}
			else
			{
				first.Width = aRect.Width / 2;
				second.X += first.Width;
				second.Width -= first.Width;
			}
			new GradientColor(light, aColor, aDirection).DrawGradient(gr, first);
			using (SolidBrush xBrush = new SolidBrush(dark))
				gr.FillRectangle(xBrush, second);
		}
	}
}
