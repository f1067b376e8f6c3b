/*
 * Stand-in for GMap.NET's geographic types: a point in degrees of latitude and longitude, a
 * rectangle given by its top-left corner and its size in degrees, and a tile or pixel position.
 */
namespace GMap.NET
{
    public struct PointLatLng
    {
        public PointLatLng(double lat, double lng)
            : this()
        {
            Lat = lat;
            Lng = lng;
        }

        public double Lat { get; set; }
        public double Lng { get; set; }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{{Lat={0}, Lng={1}}}", Lat, Lng);
        }
    }

    public struct RectLatLng
    {
        public RectLatLng(double lat, double lng, double widthLng, double heightLat)
            : this()
        {
            Lat = lat;
            Lng = lng;
            WidthLng = widthLng;
            HeightLat = heightLat;
        }

        /// <summary>
        /// Latitude of the top edge.
        /// </summary>
        public double Lat { get; set; }

        /// <summary>
        /// Longitude of the left edge.
        /// </summary>
        public double Lng { get; set; }

        public double WidthLng { get; set; }
        public double HeightLat { get; set; }

        public PointLatLng LocationTopLeft
        {
            get { return new PointLatLng(Lat, Lng); }
        }

        public PointLatLng LocationRightBottom
        {
            get { return new PointLatLng(Lat - HeightLat, Lng + WidthLng); }
        }
    }

    public struct GPoint
    {
        public GPoint(long x, long y)
            : this()
        {
            X = x;
            Y = y;
        }

        public long X { get; set; }
        public long Y { get; set; }
    }
}
