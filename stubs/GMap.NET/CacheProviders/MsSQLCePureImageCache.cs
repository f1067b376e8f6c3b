/*
 * Stand-in for GMap.NET.CacheProviders.MsSQLCePureImageCache, the handheld's tile cache: the SQL
 * Server Compact file <CacheLocation>Data.sdf with the table GMapNETcache (Type = the provider's
 * DbId, Zoom, X, Y, Tile = the encoded image) that the desktop program fills (GMapCacheSync). The
 * table keeps no time, so no tile counts as older than a date.
 */
using System;
using System.Data.SqlServerCe;

namespace GMap.NET.CacheProviders
{
    public class MsSQLCePureImageCache : PureImageCache
    {
        private static string DatabaseFile
        {
            get { return GMaps.Instance.CacheLocation + "Data.sdf"; }
        }

        public bool PutImageToCache(byte[] tile, int type, GPoint pos, int zoom)
        {
            using (SqlCeConnection conn = new SqlCeConnection("Data Source=" + DatabaseFile))
            using (SqlCeCommand command = new SqlCeCommand(
                "INSERT INTO [GMapNETcache] ([X], [Y], [Zoom], [Type], [Tile]) VALUES (@x, @y, @zoom, @type, @tile)", conn))
            {
                conn.Open();
                command.Parameters.AddWithValue("@x", (int)pos.X);
                command.Parameters.AddWithValue("@y", (int)pos.Y);
                command.Parameters.AddWithValue("@zoom", zoom);
                command.Parameters.AddWithValue("@type", type);
                command.Parameters.AddWithValue("@tile", tile);
                command.ExecuteNonQuery();
                return true;
            }
        }

        public PureImage GetImageFromCache(int type, GPoint pos, int zoom)
        {
            using (SqlCeConnection conn = new SqlCeConnection("Data Source=" + DatabaseFile))
            using (SqlCeCommand command = new SqlCeCommand(
                "SELECT [Tile] FROM [GMapNETcache] WHERE [X] = @x AND [Y] = @y AND [Zoom] = @zoom AND [Type] = @type", conn))
            {
                conn.Open();
                command.Parameters.AddWithValue("@x", (int)pos.X);
                command.Parameters.AddWithValue("@y", (int)pos.Y);
                command.Parameters.AddWithValue("@zoom", zoom);
                command.Parameters.AddWithValue("@type", type);
                byte[] tile = command.ExecuteScalar() as byte[];
                return tile == null ? null : new PureImage(tile);
            }
        }

        public int DeleteOlderThan(DateTime date, int? type)
        {
            return 0;
        }
    }
}
