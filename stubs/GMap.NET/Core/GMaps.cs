/*
 * Stand-in for GMap.NET.GMaps, the map manager shared by every map control: access mode, cache
 * settings, the primary tile cache and the tile source. GetImageFrom follows the access mode: the
 * primary cache is asked first (unless ServerOnly), then the provider's tile server (unless
 * CacheOnly), whose tile goes into the primary cache in ServerAndCache mode.
 */
using System;
using System.IO;
using GMap.NET.CacheProviders;
using GMap.NET.MapProviders;

namespace GMap.NET
{
    public class GMaps : Singleton<GMaps>
    {
        private readonly MemoryCache m_MemoryCache = new MemoryCache();
        private readonly SQLitePureImageCache m_DesktopCache = new SQLitePureImageCache();
        private readonly MsSQLCePureImageCache m_HandheldCache = new MsSQLCePureImageCache();
        private PureImageCache m_PrimaryCache;

        public GMaps()
        {
            Mode = AccessMode.ServerAndCache;
            CacheLocation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GMap.NET") + Path.DirectorySeparatorChar;
        }

        public AccessMode Mode { get; set; }

        public MemoryCache MemoryCache
        {
            get { return m_MemoryCache; }
        }

        /// <summary>
        /// The cache tiles are read from and put into. Unless one is set, it is the handheld's
        /// (Data.sdf) when CacheLocation holds that file, as on the handheld, else the desktop's
        /// (TileDBv5/en/Data.gmdb).
        /// </summary>
        public PureImageCache PrimaryCache
        {
            get
            {
                if (m_PrimaryCache != null)
                    return m_PrimaryCache;
                return File.Exists(CacheLocation + "Data.sdf") ? (PureImageCache)m_HandheldCache : m_DesktopCache;
            }
            set { m_PrimaryCache = value; }
        }

        public bool UseMemoryCache { get; set; }
        public bool UseRouteCache { get; set; }
        public bool UseGeocoderCache { get; set; }
        public bool UsePlacemarkCache { get; set; }

        /// <summary>
        /// Folder of the tile caches, ending with a directory separator; the map controls' CacheLocation.
        /// </summary>
        internal string CacheLocation { get; set; }

        /// <summary>
        /// Returns the tile at pos of the provider's map at zoom, or null when there is none; an
        /// error is returned in result.
        /// </summary>
        public PureImage GetImageFrom(GMapProvider provider, GPoint pos, int zoom, out Exception result)
        {
            result = null;
            try
            {
                if (Mode != AccessMode.ServerOnly && PrimaryCache != null)
                {
                    PureImage cached = PrimaryCache.GetImageFromCache(provider.DbId, pos, zoom);
                    if (cached != null)
                        return cached;
                }
                if (Mode != AccessMode.CacheOnly)
                {
                    PureImage tile = provider.GetTileImage(pos, zoom);
                    if (tile != null && Mode == AccessMode.ServerAndCache && PrimaryCache != null)
                        PrimaryCache.PutImageToCache(tile.Data.ToArray(), provider.DbId, pos, zoom);
                    return tile;
                }
            }
            catch (Exception ex)
            {
                result = ex;
            }
            return null;
        }
    }

    public class MemoryCache
    {
        /// <summary>
        /// Kept as set; tiles are kept only while the map shows them.
        /// </summary>
        public int Capacity { get; set; }
    }

    /// <summary>
    /// The encoded image (PNG or JPEG) of one map tile.
    /// </summary>
    public class PureImage
    {
        private readonly MemoryStream m_Data;

        public PureImage(byte[] data)
        {
            m_Data = new MemoryStream(data);
        }

        public MemoryStream Data
        {
            get { return m_Data; }
        }
    }

    public interface PureImageCache
    {
        bool PutImageToCache(byte[] tile, int type, GPoint pos, int zoom);
        PureImage GetImageFromCache(int type, GPoint pos, int zoom);

        /// <summary>
        /// Deletes the tiles cached before date, of every provider or of the provider whose DbId is
        /// type; returns how many.
        /// </summary>
        int DeleteOlderThan(DateTime date, int? type);
    }
}
