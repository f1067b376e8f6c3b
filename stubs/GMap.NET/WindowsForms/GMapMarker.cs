/*
 * Stand-in for GMap.NET.WindowsForms.GMapMarker, a symbol at a geographic position. The map draws
 * every visible marker of its visible overlays by calling its OnRender with LocalPosition, the
 * control pixel of Position shifted by Offset, as the top-left corner of its Size.
 */
using System.Drawing;

namespace GMap.NET.WindowsForms
{
    public class GMapMarker
    {
        public GMapMarker(PointLatLng pos)
        {
            Position = pos;
            IsVisible = true;
            ToolTipMode = MarkerTooltipMode.OnMouseOver;
        }

        public PointLatLng Position { get; set; }

        /// <summary>
        /// The control pixel of Position plus Offset; Offset alone while the marker is on no map.
        /// </summary>
        public Point LocalPosition
        {
            get
            {
                GMapControl control = Overlay == null ? null : Overlay.Control;
                Point p = control == null ? Point.Empty : control.FromLatLngToLocal(Position);
                return new Point(p.X + Offset.X, p.Y + Offset.Y);
            }
        }

        public Size Size { get; set; }
        public Point Offset { get; set; }
        public string ToolTipText { get; set; }
        public MarkerTooltipMode ToolTipMode { get; set; }
        public object Tag { get; set; }
        public bool IsVisible { get; set; }

        /// <summary>
        /// The overlay whose Markers hold this marker.
        /// </summary>
        public GMapOverlay Overlay { get; internal set; }

        public virtual void OnRender(Graphics g)
        {
        }

        protected void DrawImageUnscaled(Graphics g, Bitmap bmp, int x, int y)
        {
            g.DrawImage(bmp, x, y, bmp.Width, bmp.Height);
        }
    }
}
