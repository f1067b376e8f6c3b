/*
 * A panel that draws a three-dimensional border on the sides chosen, inset by BorderPadding
 * (X = left, Y = top, Width = right, Height = bottom).
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Evrinor.Windows.Forms
{
	/// <summary>
	/// This class takes the WinForms Panel name. Its BorderStyle hides the base property with a
	/// Border3DStyle, so the base border setting is no longer reached through this type.
	/// </summary>
	public class Panel : System.Windows.Forms.Panel
	{
		private Rectangle m_BorderPadding = Rectangle.Empty;
		private Border3DSide m_BorderSide = Border3DSide.All;
		private Border3DStyle m_BorderStyle = Border3DStyle.Etched;

		public Panel()
		{
			// The border depends on ClientSize, so a resize has to repaint the whole panel.
			SetStyle(ControlStyles.ResizeRedraw, true);
		}

		public Rectangle BorderPadding
		{
			get { return m_BorderPadding; }
			// Each setter invalidates the panel, so a change shows on the next paint.
			set { m_BorderPadding = value; Invalidate(); }
		}

		[DefaultValue(Border3DSide.All)]
		public Border3DSide BorderSide
		{
			get { return m_BorderSide; }
			set { m_BorderSide = value; Invalidate(); }
		}

		[DefaultValue(Border3DStyle.Etched)]
		public new Border3DStyle BorderStyle
		{
			get { return m_BorderStyle; }
			set { m_BorderStyle = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// Example: a 200×100 client area with padding (4, 2, 6, 8) gives a border at (4, 2)
			// sized 190×90.
			var border = new Rectangle(m_BorderPadding.X, m_BorderPadding.Y,
				ClientSize.Width - m_BorderPadding.X - m_BorderPadding.Width,
				ClientSize.Height - m_BorderPadding.Y - m_BorderPadding.Height);
			// When the padding leaves no positive width or height, no border is drawn.
			if (border.Width > 0 && border.Height > 0)
				ControlPaint.DrawBorder3D(e.Graphics, border, m_BorderStyle, m_BorderSide);
		}
	}
}
