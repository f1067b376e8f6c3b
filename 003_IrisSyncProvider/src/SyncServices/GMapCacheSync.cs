using System;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Microsoft.Synchronization.Data;
using System.Data.SqlTypes;
using System.Data.SQLite;


namespace Iris.SyncProvider.SyncServices
{
    public static class GMapCacheSync
    {
        /// <summary>
        /// Specifies the directory where the cached MOBILE map portion will be saved.
        /// </summary>
        public static string MobileMapCacheLocation(int collectionid)
        {
            return (Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
                + String.Format(@"{0}Evrinor{0}Iris3{0}MobileSync{0}{1}{0}", Path.DirectorySeparatorChar, collectionid));
        }


        #region Current GMap.Net Desktop configuration

        private static string m_DesktopCacheLocation;

        /// <summary>
        /// Specifies the GMap.Net desktop cache location
        /// </summary>
        public static string DesktopCacheLocation
        {
            get
            {
                return m_DesktopCacheLocation;
            }
            set
            {
                m_DesktopCacheLocation = value;
            }
        }
        /// <summary>
        /// Access to the full path of the gmap tile DB
        /// </summary>
        public static string FullDesktopCachePath
        {
            get
            {
                return m_DesktopCacheLocation + "TileDBv5" + Path.DirectorySeparatorChar + "en" + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// Returns the GMap desktop DB file name
        /// </summary>
        public static string DesktopCacheFileName
        {
            get
            {
                return FullDesktopCachePath + "Data.gmdb";
            }
        }
        /// <summary>
        /// Returns the Mobile Gmap db file name
        /// </summary>
        public static string MobileCacheFileName(int collectionid)
        {
            return MobileMapCacheLocation(collectionid) + "Data.sdf";
        }

        /// <summary>
        /// Returns the GMap mobile DB file info
        /// </summary>
        public static FileInfo MobileCacheFileInfo(int collectionid)
        {
            if (!File.Exists(MobileCacheFileName(collectionid)))
            {
                return null;
            }
            return new FileInfo(MobileCacheFileName(collectionid));
        }
        #endregion

        #region Desktop GMap.Net dataquery functions

        /// <summary>
        /// Count all cachetiles available
        /// </summary>
        /// <returns>the number of tiles in the DB</returns>
        public static ulong CacheTileCount()
        {
            return CacheTileCount(0, 0, 0);
        }

        /// <summary>
        /// Count the amount of cachetiles available of a specific type, zoom
        /// </summary>
        /// <param name="providerId">identifier of the provider; 0 = count all</param>
        /// <param name="fromZoom">minimal zoom level; 0 = count all</param>
        /// <param name="toZoom">upper zoom level; 0 = count all</param>
        /// <returns>the number of tiles in the DB</returns>
        public static ulong CacheTileCount(int providerId, int fromZoom, int toZoom)
        {

            string SqlLiteconnectionstring = String.Format("Data Source=\"{0}\";FailIfMissing=False;Page Size=32768", DesktopCacheFileName);
            using (SQLiteConnection conn = new SQLiteConnection())
            {
                conn.ConnectionString = SqlLiteconnectionstring;
                conn.Open();
                string sqlCommand;
                if (providerId == 0)
                {
                    sqlCommand = "SELECT COUNT(*) FROM Tiles;";
                }
                else
                {
                    sqlCommand = "SELECT COUNT(*) FROM Tiles WHERE Type = @type AND Zoom BETWEEN @fromZoom AND @toZoom;";
                }
                using (SQLiteCommand command = new SQLiteCommand(sqlCommand, conn))
                {
                    if (providerId != 0)
                    {
                        command.Parameters.AddWithValue("@type", providerId);
                        command.Parameters.AddWithValue("@fromZoom", fromZoom);
                        command.Parameters.AddWithValue("@toZoom", toZoom);
                    }
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        reader.Read();
                        ulong result = (ulong)reader.GetInt64(0);
                        return result;
                    }
                }
            }
        }


        public static bool RemoveGMapWhiteSpace()
        {
            // Remove whitespace images from the desktop cache
            String SqlCeConnectionsting = String.Format("Data Source=\"{0}\";FailIfMissing=False;Page Size=32768",
                DesktopCacheFileName);

            using (SQLiteConnection conn = new SQLiteConnection(SqlCeConnectionsting))
            {
                conn.Open();
                // First remove the parent rows..
                using (DbCommand command = SqlDbHelper.CreateCommand(conn,
                "DELETE FROM Tiles WHERE id IN (SELECT id from TilesData WHERE Length(tile)<300);"))
                {
                    command.ExecuteNonQuery();
                }

                //.. then remove the data rows
                using (DbCommand command = SqlDbHelper.CreateCommand(conn,
                "DELETE FROM TilesData WHERE Length(tile)<300;"))
                {
                    command.ExecuteNonQuery();
                }
                return true;
            }

        }

        /// <summary>
        /// Copy the bulk of tiledata from GMap.Net Desktop Cache to GMap.Net Mobile Cache
        /// </summary>
        /// <param name="DesktopDatasourcepath">not used; the tiles are always read from DesktopCacheFileName</param>
        /// <param name="providerId">the identifier of the maintype</param>
        /// <param name="baseproviderId">the ID of the alternative type</param>
        /// <param name="fromZoom">minimal zoom level of the type for which the mobile db will be filled</param>
        /// <param name="toZoom">upper zoom level of the type for which the mobile db will be filled</param>
        public static void TransferDataToMobileCache(string DesktopDatasourcepath,
            int providerId, int baseproviderId, int fromZoom, int toZoom, int collectionId)
        {

            // Check the DB exist or not
            if (!File.Exists(DesktopCacheFileName))
            {
                throw new FileNotFoundException("GMap Cache database could not be found");
            }

            string SqlCeconnectionstring = String.Format("Data Source ={0};Max Database Size=4090;", MobileCacheFileName(collectionId));
            string SqlLiteconnectionstring = String.Format("Data Source=\"{0}\";FailIfMissing=False;Page Size=32768",
                DesktopCacheFileName);

            // Establish mobile database connection
            if (File.Exists(MobileCacheFileName(collectionId)))
            {
                //Delete existing data of given family that is going to be replaced.
                DeleteSqlCeProviderdata(SqlCeconnectionstring, providerId);
                DeleteSqlCeProviderdata(SqlCeconnectionstring, baseproviderId);
            }
            else
            {
                //If the Mobilecache folder doesn't exist creat it.
                if (!Directory.Exists(MobileMapCacheLocation(collectionId)))
                {
                    Directory.CreateDirectory(MobileMapCacheLocation(collectionId));
                }
                //This method constructs the sql ce db create the gmap cache mobile table.
                CreateSqlCeCreateCacheDb(SqlCeconnectionstring, collectionId);
            }
            //Perform the actual transfer of the gmap data.
            TransferCacheData(SqlLiteconnectionstring, SqlCeconnectionstring, providerId, baseproviderId, fromZoom, toZoom);

        }



        /// <summary>
        /// Delete data for a given family from the GMap Cache mobile db.
        /// </summary>
        /// <param name="providerId"></param>
        /// <param name="collectionId"></param>
        public static void DeleteFromMobileCache(int providerId, int collectionId)
        {
            string SqlCeconnectionstring = String.Format("Data Source ={0};Max Database Size=4090;", MobileCacheFileName(collectionId));
            // Establish mobile database connection
            if (File.Exists(MobileCacheFileName(collectionId)))
            {
                DeleteSqlCeProviderdata(SqlCeconnectionstring, providerId);
            }
        }

        #endregion

        #region Desktop GMap.Net queryhelper functions
        // Compare OSversion to prior knowledge about
        // whether it can load PNG images natively or not.
        private static readonly bool VistaOrLater =
            IsRunningOnVistaOrLater();

        private static bool IsRunningOnVistaOrLater()
        {
            OperatingSystem os = Environment.OSVersion;
            Version vs = os.Version;
            // Vista is Windows NT 6.0, ergo this test.
            if (os.Platform == PlatformID.Win32NT &&
                 vs.Major >= 6 && vs.Minor >= 0)
            {
                return true;
            }
            return false;
        }

        private static void TransferCacheData(string fromSqLiteConnection, string ToSqlCeConnection, int providerid, int baseproviderId, int fromZoom, int toZoom)
        {
            using (SQLiteConnection SqlLiteConnection = new SQLiteConnection())
            {
                SqlLiteConnection.ConnectionString = fromSqLiteConnection;
                SqlLiteConnection.Open();
                using (SqlCeConnection SqlCeConnection = new SqlCeConnection(ToSqlCeConnection))
                {
                    SqlCeConnection.Open();
                    using (SqlCeCommand insertcommand = new SqlCeCommand(
                        "INSERT INTO [GMapNETcache] ( [X], [Y], [Zoom], [Type], [Tile] ) VALUES ( @x, @y, @zoom, @type, @tile )", SqlCeConnection))
                    {
                        //Create parameters
                        insertcommand.Parameters.Add("@x", SqlDbType.Int);
                        insertcommand.Parameters.Add("@y", SqlDbType.Int);
                        insertcommand.Parameters.Add("@zoom", SqlDbType.Int);
                        insertcommand.Parameters.Add("@type", SqlDbType.Int);
                        insertcommand.Parameters.Add("@tile", SqlDbType.Image);

                        // Get our tile data from the Desktop DB.
                        using (SQLiteCommand SelectCommand = new SQLiteCommand(
                            @"SELECT t0.X, t0.Y, t0.Zoom, t0.Type, t1.Tile FROM Tiles t0 JOIN TilesData t1 ON t0.Id = t1.Id WHERE t0.Type = @type AND Zoom BETWEEN @fromZoom AND @toZoom"
                            + @" ORDER BY t0.X, t0.Y, t0.Zoom, t0.Type "
                            , SqlLiteConnection))
                        {
                            SelectCommand.Parameters.AddWithValue("@type", providerid);
                            SelectCommand.Parameters.AddWithValue("@fromZoom", fromZoom);
                            SelectCommand.Parameters.AddWithValue("@toZoom", toZoom);

                            using (SQLiteCommand SelectBaseProviderTile =
                                new SQLiteCommand("SELECT Tile FROM TilesData WHERE id = (SELECT id FROM Tiles WHERE X=:X AND Y=:Y AND Zoom=:Zoom AND Type=:Type)", SqlLiteConnection))
                            {
                                // Create the params we need for the lookupcommand
                                SelectBaseProviderTile.Parameters.Add("X", System.Data.DbType.Int32);
                                SelectBaseProviderTile.Parameters.Add("Y", System.Data.DbType.Int32);
                                SelectBaseProviderTile.Parameters.Add("Zoom", System.Data.DbType.Int32);
                                SelectBaseProviderTile.Parameters.Add("Type", System.Data.DbType.Int32);

                                using (SQLiteDataReader DataReader = SelectCommand.ExecuteReader())
                                {

                                    //Initial values to compare against
                                    int prevX = 0;
                                    int prevY = 0;
                                    int prevZoom = 0;
                                    int prevType = 0;

                                    while (DataReader.Read())
                                    {
                                        //Check if we already processed a tile of the below identifiers
                                        if ((prevX != DataReader.GetInt32(0) || prevY != DataReader.GetInt32(1)) ||
                                            (prevZoom != DataReader.GetInt32(2) || prevType != DataReader.GetInt32(3))
                                            )
                                        {

                                            prevX = DataReader.GetInt32(0);
                                            prevY = DataReader.GetInt32(1);
                                            prevZoom = DataReader.GetInt32(2);
                                            prevType = DataReader.GetInt32(3);

                                            //Translate data object to params
                                            insertcommand.Parameters[0].Value = DataReader.GetValue(0);
                                            insertcommand.Parameters[1].Value = DataReader.GetValue(1);
                                            insertcommand.Parameters[2].Value = DataReader.GetValue(2);
                                            insertcommand.Parameters[3].Value = DataReader.GetValue(3);
                                            // Get the tile
                                            long blobSize = DataReader.GetBytes(4, 0, null, 0, 0);
                                            byte[] tile = new byte[blobSize];
                                            DataReader.GetBytes(4, 0, tile, 0, tile.Length);

                                            //Check if there is alternative data to merge with the actual tile
                                            if (baseproviderId == 0)
                                            {
                                                insertcommand.Parameters[4].Value = tile;
                                                insertcommand.ExecuteNonQuery();
                                                continue;
                                            }
                                            else
                                            {
                                                //try to merge
                                                SelectBaseProviderTile.Parameters["X"].Value = prevX;
                                                SelectBaseProviderTile.Parameters["Y"].Value = prevY;
                                                SelectBaseProviderTile.Parameters["Zoom"].Value = prevZoom;
                                                SelectBaseProviderTile.Parameters["Type"].Value = baseproviderId;
                                                byte[] alttile = null;
                                                using (System.Data.SQLite.SQLiteDataReader ATDataReader = SelectBaseProviderTile.ExecuteReader(System.Data.CommandBehavior.SequentialAccess))
                                                {
                                                    if (ATDataReader.Read())
                                                    {
                                                        long blobSize1 = ATDataReader.GetBytes(0, 0, null, 0, 0);
                                                        alttile = new byte[blobSize1];
                                                        ATDataReader.GetBytes(0, 0, alttile, 0, alttile.Length);
                                                    }
                                                    ATDataReader.Close();
                                                }
                                                // Determine if there is a tile in the DB,
                                                // if, not proceed as usual, else do the image processing bit.
                                                if (alttile == null)
                                                {
                                                    insertcommand.Parameters[4].Value = tile;
                                                    insertcommand.ExecuteNonQuery();
                                                    continue;
                                                }
                                                using (MemoryStream maintilestream = new MemoryStream(alttile), alttilestream = new MemoryStream(tile),
                                                    newtilestream = new MemoryStream())
                                                {
                                                    // This will fail if the tile is corrupted 
                                                    // Which may happen for the cached data. if it does, just try to store the maintile instead.
                                                    try
                                                    {
                                                        // Try to put both images into memory
                                                        using (Image maintileimage = Image.FromStream(maintilestream, true, !VistaOrLater))
                                                        using (Image alttileimage = Image.FromStream(alttilestream, true, !VistaOrLater))

                                                        // Now paste alternative image on the maintileimage
                                                        using (Bitmap finaltile = new Bitmap(maintileimage))
                                                        {
                                                            using (Graphics graph = Graphics.FromImage(finaltile))
                                                            {
                                                                graph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                                                                graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                                                                graph.DrawImage(alttileimage, 0, 0); //Preserve old content
                                                            }

                                                            try
                                                            {
                                                                // Save as png
                                                                finaltile.Save(newtilestream, ImageFormat.Png);
                                                            }
                                                            catch
                                                            {
                                                                // Save as Jpeg
                                                                newtilestream.Seek(0, SeekOrigin.Begin);
                                                                newtilestream.SetLength(0);
                                                                finaltile.Save(newtilestream, ImageFormat.Jpeg);
                                                            }

                                                            insertcommand.Parameters[4].Value = newtilestream.ToArray();
                                                            insertcommand.ExecuteNonQuery();
                                                        }
                                                    }
                                                    catch (Exception)
                                                    {
                                                        insertcommand.Parameters[4].Value = tile;
                                                        insertcommand.ExecuteNonQuery();
                                                    }

                                                }
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            }
        }
        private static int DeleteSqlCeProviderdata(string connectionString, int ProviderId)
        {

            int result = 0;
            if (ProviderId ==
                0)
            {
                return result;
            }
            //Delete Data from MobileCache:
            // Because GMap tends to store whitespace for maps we just tend to remove all the cached map data. so we don't have bloated whitespace images..
            try
            {
                using (SqlCeConnection conn = new SqlCeConnection(connectionString))
                {
                    conn.Open();
                    using (SqlCeCommand command = conn.CreateCommand())
                    {
                        command.CommandText = "DELETE GMapNETcache WHERE Type = @type";
                        command.Parameters.AddWithValue("@type", ProviderId);
                        result = command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception)
            {

                throw;
            }
            return result;
        }


        private static void CreateSqlCeCreateCacheDb(string connectionString, int collectionId)
        {
            // Create Database If it doesn't exist
            using (SqlCeEngine engine = new SqlCeEngine(connectionString))
            {
                engine.CreateDatabase();
            }
            try
            {
                //Create a new Table this will be used to store the GMap data for mobile..
                using (SqlCeConnection conn = new SqlCeConnection(connectionString))
                {
                    conn.Open();
                    using (SqlCeCommand command = new SqlCeCommand(
                        @"CREATE TABLE [GMapNETcache] ( 
   [Type] [int]   NOT NULL, 
   [Zoom] [int]   NOT NULL, 
   [X]    [int]   NOT NULL, 
   [Y]    [int]   NOT NULL, 
   [Tile] [image] NOT NULL, 
   CONSTRAINT [PK_GMapNETcache] PRIMARY KEY (Type, Zoom, X, Y) 
)", conn))
                    {
                        command.ExecuteNonQuery();
                    }

                }
            }
            catch (Exception ex)
            {
                try
                {
                    File.Delete(MobileCacheFileName(collectionId));
                }
                catch
                {
                }

                throw ex;
            }
        }
        #endregion


    }
}
