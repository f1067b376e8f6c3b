/*
 * Stand-in for GMap.NET.GPS.GpsPosition, one fix of the GPS receiver. A value the receiver did
 * not report is null.
 */
namespace GMap.NET.GPS
{
    public delegate void LocationChangedEventHandler(object sender, GpsPosition args);

    public class GpsPosition
    {
        public double? Latitude { get; internal set; }
        public double? Longitude { get; internal set; }

        /// <summary>
        /// Metres above sea level.
        /// </summary>
        public float? SeaLevelAltitude { get; internal set; }

        /// <summary>
        /// Satellites used for the fix.
        /// </summary>
        public int? SatelliteCount { get; internal set; }

        public int? SatellitesInViewCount { get; internal set; }
        public float? HorizontalDilutionOfPrecision { get; internal set; }
    }
}
