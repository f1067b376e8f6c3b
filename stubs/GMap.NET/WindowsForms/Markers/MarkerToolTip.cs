/*
 * Stand-in for GMap.NET's marker tool tips: a marker's ToolTipText in a framed box beside its
 * position.
 */
using System.Drawing;

namespace GMap.NET.WindowsForms.Markers
{
    internal static class MarkerToolTip
    {
        internal static void Draw(Graphics g, GMapMarker marker, Point position, Font font)
        {
            if (string.IsNullOrEmpty(marker.ToolTipText))
                return;
            SizeF size = g.MeasureString(marker.ToolTipText, font);
            Rectangle box = new Rectangle(position.X + 10, position.Y - 10 - (int)size.Height, (int)size.Width + 6, (int)size.Height + 4);
            g.FillRectangle(Brushes.LightYellow, box);
            g.DrawRectangle(Pens.DimGray, box);
            g.DrawString(marker.ToolTipText, font, Brushes.Black, box.X + 3, box.Y + 2);
        }
    }
}
