/*
 * Stand-in for GMap.NET.MapProviders.GMapProvider, a map source. DbId is the number the map's
 * tiles are stored under in the caches (their Type) and the one the handheld's database keeps for
 * the map. The tile servers are on the internet; GetTileImage answers from the stand-in tile
 * server, which draws a plain tile for the asked x, y and zoom.
 */
using System;
using GMap.NET.Internals;

namespace GMap.NET.MapProviders
{
    public abstract class GMapProvider
    {
        public abstract Guid Id { get; }

        public virtual string Name { get; set; }

        public int DbId { get; set; }

        public int MinZoom { get; set; }

        /// <summary>
        /// Null when the provider sets no limit.
        /// </summary>
        public int? MaxZoom { get; set; }

        public PureProjection Projection
        {
            get { return PureProjection.Mercator; }
        }

        public MapLocationPath MapLocationPath
        {
            get { return new MapLocationPath(DbId.ToString()); }
        }

        public virtual PureImage GetTileImage(GPoint pos, int zoom)
        {
            return StandInTileServer.GetTile(this, pos, zoom);
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Where a map is kept, by the map's number (its DbId).
    /// </summary>
    public class MapLocationPath
    {
        private readonly string m_IntegerMapPath;

        public MapLocationPath(string integerMapPath)
        {
            m_IntegerMapPath = integerMapPath;
        }

        public string IntegerMapPath
        {
            get { return m_IntegerMapPath; }
        }
    }
}
