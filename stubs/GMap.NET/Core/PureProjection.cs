/*
 * Stand-in for GMap.NET's map projection: spherical (Web) Mercator on 256-pixel tiles, where zoom
 * level z is a square of 256 * 2^z pixels, x growing eastwards from longitude -180 and y
 * southwards from latitude 85.05112878.
 */
using System;
using System.Collections.Generic;

namespace GMap.NET
{
    public class PureProjection
    {
        private const double MinLatitude = -85.05112878;
        private const double MaxLatitude = 85.05112878;

        internal static readonly PureProjection Mercator = new PureProjection();

        public int TileSize
        {
            get { return 256; }
        }

        private long MapSize(int zoom)
        {
            return (long)TileSize << zoom;
        }

        private static double Clip(double value, double min, double max)
        {
            return Math.Min(Math.Max(value, min), max);
        }

        public GPoint FromLatLngToPixel(PointLatLng p, int zoom)
        {
            double lat = Clip(p.Lat, MinLatitude, MaxLatitude);
            double lng = Clip(p.Lng, -180, 180);
            double x = (lng + 180) / 360;
            double sinLat = Math.Sin(lat * Math.PI / 180);
            double y = 0.5 - Math.Log((1 + sinLat) / (1 - sinLat)) / (4 * Math.PI);
            long size = MapSize(zoom);
            return new GPoint((long)Clip(x * size + 0.5, 0, size - 1), (long)Clip(y * size + 0.5, 0, size - 1));
        }

        public PointLatLng FromPixelToLatLng(long x, long y, int zoom)
        {
            double size = MapSize(zoom);
            double mx = Clip(x, 0, size - 1) / size - 0.5;
            double my = 0.5 - Clip(y, 0, size - 1) / size;
            double lat = 90 - 360 * Math.Atan(Math.Exp(-my * 2 * Math.PI)) / Math.PI;
            return new PointLatLng(lat, 360 * mx);
        }

        /// <summary>
        /// The tiles at zoom that cover rect, widened by padding tiles on each side.
        /// </summary>
        public List<GPoint> GetAreaTileList(RectLatLng rect, int zoom, int padding)
        {
            GPoint topLeft = FromLatLngToPixel(rect.LocationTopLeft, zoom);
            GPoint rightBottom = FromLatLngToPixel(rect.LocationRightBottom, zoom);
            return TilesOf(topLeft.X, topLeft.Y, rightBottom.X, rightBottom.Y, zoom, padding);
        }

        /// <summary>
        /// The tiles at zoom that hold the pixels from (left, top) to (right, bottom).
        /// </summary>
        internal List<GPoint> TilesOf(long left, long top, long right, long bottom, int zoom, int padding)
        {
            long last = (1L << zoom) - 1;
            long x0 = Math.Max(0, Math.Min(left, right) / TileSize - padding);
            long x1 = Math.Min(last, Math.Max(left, right) / TileSize + padding);
            long y0 = Math.Max(0, Math.Min(top, bottom) / TileSize - padding);
            long y1 = Math.Min(last, Math.Max(top, bottom) / TileSize + padding);
            List<GPoint> tiles = new List<GPoint>();
            for (long x = x0; x <= x1; x++)
                for (long y = y0; y <= y1; y++)
                    tiles.Add(new GPoint(x, y));
            return tiles;
        }
    }
}
