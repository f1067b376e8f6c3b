/*
 * Two GMap.NET markers drawn at their screen position: one paints a bitmap, shared by every
 * instance, centred on its point; the other strokes a red cross with its own pen.
 */
using GMap.NET.WindowsForms;
using GMap.NET;
using System.Drawing;
using IrisPda.Properties;

namespace IrisPda.UI.Markers
{
	public class MarkerGPS : GMapMarker
	{
		static Size size = new Size(33, 33);
		/// <summary>
		/// Half of the 33-pixel size, rounded up, so the image drawn at LocalPosition is centred on
		/// the point.
		/// </summary>
		static Point offset = new Point(-17, -17);
		static Bitmap bmMarker = new Bitmap(Resources.gps);

		public MarkerGPS(PointLatLng p) : base(p)
		{
			Size = size;
			Offset = offset;
		}

		protected void DrawMarker(Graphics g, Bitmap marker)
		{
			DrawImageUnscaled(g, marker, LocalPosition.X, LocalPosition.Y);
		}

		public override void OnRender(Graphics g)
		{
			DrawMarker(g, bmMarker);
		}
	}

	public class MarkerBigCross : GMapMarker
	{
		public Pen Pen;

		public MarkerBigCross(PointLatLng p)
			: base(p)
		{
			Pen = new Pen(Color.Red, 3);
		}

		public override void OnRender(Graphics g)
		{
			Point top = new Point(LocalPosition.X, LocalPosition.Y);
			// Each arm reaches 15 pixels from the point, so the two 30-pixel lines cross at it.
			top.Offset(0, -15);

			Point bottom = new Point(LocalPosition.X, LocalPosition.Y);
			bottom.Offset(0, 15);

			Point left = new Point(LocalPosition.X, LocalPosition.Y);
			left.Offset(-15, 0);

			Point right = new Point(LocalPosition.X, LocalPosition.Y);
			right.Offset(15, 0);

			g.DrawLine(Pen, top.X, top.Y, bottom.X, bottom.Y);
			g.DrawLine(Pen, left.X, left.Y, right.X, right.Y);
		}
	}
}
