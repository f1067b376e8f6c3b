/*
 * Stand-in for the map tile servers on the internet, which can't be reached here: the tile asked
 * for is drawn as a plain PNG, a pale ground coloured by provider with the tile's border and its
 * provider, zoom, x and y written on it.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using GMap.NET.MapProviders;

namespace GMap.NET.Internals
{
    internal static class StandInTileServer
    {
        internal static PureImage GetTile(GMapProvider provider, GPoint pos, int zoom)
        {
            int size = provider.Projection.TileSize;
            int shade = (provider.DbId % 36 + 36) % 36;
            using (Bitmap tile = new Bitmap(size, size))
            using (Graphics g = Graphics.FromImage(tile))
            using (SolidBrush ground = new SolidBrush(Color.FromArgb(220 + shade, 220 + shade * 7 % 36, 220 + shade * 13 % 36)))
            using (Font font = new Font(FontFamily.GenericSansSerif, 9f))
            using (MemoryStream png = new MemoryStream())
            {
                g.FillRectangle(ground, 0, 0, size, size);
                g.DrawRectangle(Pens.Gray, 0, 0, size - 1, size - 1);
                g.DrawString(string.Format("{0}\nzoom {1}\nx {2}\ny {3}", provider.Name, zoom, pos.X, pos.Y), font, Brushes.DimGray, 8, 8);
                tile.Save(png, ImageFormat.Png);
                return new PureImage(png.ToArray());
            }
        }
    }
}
