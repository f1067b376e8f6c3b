/*
 * Stand-in for GMap.NET's access modes, mouse wheel modes and control event delegates.
 */
namespace GMap.NET
{
    /// <summary>
    /// Where tiles come from: the cache, the tile server, or the cache first and then the server
    /// (whose tiles are then put into the cache).
    /// </summary>
    public enum AccessMode
    {
        ServerAndCache,
        ServerOnly,
        CacheOnly
    }

    public enum MouseWheelZoomType
    {
        /// <summary>
        /// Centres the map on the point under the mouse, then zooms.
        /// </summary>
        MousePositionAndCenter,

        /// <summary>
        /// Zooms keeping the point under the mouse where it is.
        /// </summary>
        MousePositionWithoutCenter
    }

    public delegate void TileLoadStart();
    public delegate void TileLoadComplete(long ElapsedMilliseconds);
    public delegate void MapZoomChanged();
    public delegate void MapDrag();
    public delegate void MapTypeChanged(GMap.NET.MapProviders.GMapProvider type);
}
