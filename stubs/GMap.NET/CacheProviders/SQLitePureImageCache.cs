/*
 * Stand-in for GMap.NET.CacheProviders.SQLitePureImageCache, the desktop tile cache: the SQLite
 * file <CacheLocation>TileDBv5/en/Data.gmdb with the tables Tiles (id, X, Y, Zoom, Type = the
 * provider's DbId, CacheTime) and TilesData (id, Tile = the encoded image), as the sync provider's
 * GMapCacheSync reads them. The file and its tables are made on the first tile put or on Ping.
 */
using System;
using System.Data.SQLite;
using System.IO;

namespace GMap.NET.CacheProviders
{
    public class SQLitePureImageCache : PureImageCache
    {
        /// <summary>
        /// The cache folder; null means the folder of the map controls.
        /// </summary>
        public string CacheLocation { get; set; }

        private string DatabaseFile
        {
            get
            {
                char sep = Path.DirectorySeparatorChar;
                // The language folder is fixed to en here, whereas GMap.NET uses the map
                // providers' current language; GMap.NET also creates the database as soon as
                // CacheLocation is set, while this stub waits for the first tile put or Ping.
                return (CacheLocation ?? GMaps.Instance.CacheLocation) + "TileDBv5" + sep + "en" + sep + "Data.gmdb";
            }
        }

        /// <summary>
        /// Makes sure the primary cache's database is there, with its tables.
        /// </summary>
        public static bool Ping()
        {
            SQLitePureImageCache cache = GMaps.Instance.PrimaryCache as SQLitePureImageCache;
            if (cache == null)
                return false;
            using (cache.Open(true))
            {
            }
            return true;
        }

        /// <summary>
        /// Returns null when the file is missing and create is false.
        /// </summary>
        private SQLiteConnection Open(bool create)
        {
            string file = DatabaseFile;
            if (!create && !File.Exists(file))
                return null;
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            SQLiteConnection conn = new SQLiteConnection(String.Format("Data Source=\"{0}\";FailIfMissing=False;Page Size=32768", file));
            conn.Open();
            using (SQLiteCommand command = new SQLiteCommand(
                "CREATE TABLE IF NOT EXISTS Tiles (id INTEGER NOT NULL PRIMARY KEY, X INTEGER NOT NULL, Y INTEGER NOT NULL, Zoom INTEGER NOT NULL, Type INTEGER NOT NULL, CacheTime DATETIME);"
                + "CREATE INDEX IF NOT EXISTS IndexOfTiles ON Tiles (X, Y, Zoom, Type);"
                + "CREATE TABLE IF NOT EXISTS TilesData (id INTEGER NOT NULL PRIMARY KEY, Tile BLOB NULL);", conn))
            {
                command.ExecuteNonQuery();
            }
            return conn;
        }

        public bool PutImageToCache(byte[] tile, int type, GPoint pos, int zoom)
        {
            using (SQLiteConnection conn = Open(true))
            using (SQLiteTransaction transaction = conn.BeginTransaction())
            {
                long id;
                using (SQLiteCommand command = new SQLiteCommand(
                    "INSERT INTO Tiles (X, Y, Zoom, Type, CacheTime) VALUES (@x, @y, @zoom, @type, @time); SELECT last_insert_rowid();", conn, transaction))
                {
                    command.Parameters.AddWithValue("@x", pos.X);
                    command.Parameters.AddWithValue("@y", pos.Y);
                    command.Parameters.AddWithValue("@zoom", zoom);
                    command.Parameters.AddWithValue("@type", type);
                    command.Parameters.AddWithValue("@time", DateTime.Now);
                    id = Convert.ToInt64(command.ExecuteScalar());
                }
                using (SQLiteCommand command = new SQLiteCommand("INSERT INTO TilesData (id, Tile) VALUES (@id, @tile);", conn, transaction))
                {
                    command.Parameters.AddWithValue("@id", id);
                    command.Parameters.AddWithValue("@tile", tile);
                    command.ExecuteNonQuery();
                }
                transaction.Commit();
                return true;
            }
        }

        public PureImage GetImageFromCache(int type, GPoint pos, int zoom)
        {
            using (SQLiteConnection conn = Open(false))
            {
                if (conn == null)
                    return null;
                using (SQLiteCommand command = new SQLiteCommand(
                    "SELECT Tile FROM TilesData WHERE id = (SELECT id FROM Tiles WHERE X = @x AND Y = @y AND Zoom = @zoom AND Type = @type ORDER BY id DESC LIMIT 1);", conn))
                {
                    command.Parameters.AddWithValue("@x", pos.X);
                    command.Parameters.AddWithValue("@y", pos.Y);
                    command.Parameters.AddWithValue("@zoom", zoom);
                    command.Parameters.AddWithValue("@type", type);
                    byte[] tile = command.ExecuteScalar() as byte[];
                    return tile == null ? null : new PureImage(tile);
                }
            }
        }

        public int DeleteOlderThan(DateTime date, int? type)
        {
            using (SQLiteConnection conn = Open(false))
            {
                if (conn == null)
                    return 0;
                string filter = type == null ? "CacheTime < @date" : "CacheTime < @date AND Type = @type";
                using (SQLiteTransaction transaction = conn.BeginTransaction())
                using (SQLiteCommand command = new SQLiteCommand(
                    "DELETE FROM TilesData WHERE id IN (SELECT id FROM Tiles WHERE " + filter + ");", conn, transaction))
                {
                    command.Parameters.AddWithValue("@date", date);
                    if (type != null)
                        command.Parameters.AddWithValue("@type", type.Value);
                    command.ExecuteNonQuery();
                    command.CommandText = "DELETE FROM Tiles WHERE " + filter + ";";
                    int deleted = command.ExecuteNonQuery();
                    transaction.Commit();
                    return deleted;
                }
            }
        }
    }
}
