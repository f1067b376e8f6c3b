using Pellavo.Data.Rules;
using System;
using ProjNet.CoordinateSystems;
using ProjNet.CoordinateSystems.Transformations;

namespace Pellavo.Data.Rules
{
    /// <summary>
    /// Class used to convert from a specific GeoDatumType and WGS84.
    /// 
    /// D_WGS_1984: 
    ///  -WGS84: very close to WGS84 but not exactly the same, 
    ///          we will only convert it because of compatibilty reasons 
    ///          for any conversion it will return the same value
    ///          
    /// D_European_1950:
    ///  -Original European 1950 Datum:
    ///          The original ED50 (European Datum 1950) is based on the International 1924 ellipsoid 
    ///          but does not consider the deflection of the vertical of the European Datum 1987 (ED87) that we use.
    /// 
    ///  -ED50: is based on the International (Hayford) 1924 ellipsoid, 
    ///          and is poorly defined - the network written down in the 1950s is subject to large errors and that, 
    ///          coupled with the fact that about 40 different adjustments have been carried out over time by a 
    ///          patchwork of countries, means that different users had different coordinate sets. 
    ///          It is amongst other accuracies +/- 2m accurate
    ///          
    /// D_ETRS_1989:
    ///  -ETRS89: is based on the Geodetic Reference System GRS80 Ellipsoid 
    ///           but is sometimes also called: 
    ///               -D_ETRS_1989: is ETRS89 but WKID; 
    ///               -GCS_ETRS_1989: is ETRS89 but geographic and WKID 
    ///               -WGS84 (ETRS89): is the wrong name, 
    ///                  ETRS89 is based on the GRS80 Ellipsoid and NOT WGS84
    ///  -For more information Look at: http://www.epsg-registry.org/
    /// </summary>
    public sealed class GeoDatum
    {
        private static CoordinateSystemFactory csFact = new CoordinateSystemFactory();
        private static CoordinateTransformationFactory trFact = new CoordinateTransformationFactory();

        private GeoDatum()
        {
        }

        /// <summary>
        /// Convert to WGS84 from a specific datum(GeoDatum enumeration).
        /// </summary>
        /// <param name="datum">The datum to convert from.</param>
        /// <param name="latlon">Latitude and Longitude in a specific datum.</param>
        /// <returns>WGS84 Latitude and Longitude.</returns>
        public static double[] ConvertToWGS84(GeoDatumType datum, double[] latlon)
        {
            switch (datum)
            {
                case GeoDatumType.Unknown: // a garden map without a datum is WGS84, as in UTMConvert
                case GeoDatumType.WGS84:
                case GeoDatumType.ETRS89:
                case GeoDatumType.NAD83: 
                    return latlon;
                default:
                    break;
            }
            
            string str_wkt = GetDatumWKT(datum);

            CoordinateSystem cs = csFact.CreateFromWkt(str_wkt);

            ICoordinateTransformation trans_obj = trFact
                .CreateFromCoordinateSystems(cs,
                                             GeographicCoordinateSystem.WGS84);

            // ProjNet takes and gives (long, lat)
            double[] _latlon = trans_obj.MathTransform.Transform(new double[] { latlon[1], latlon[0] });
            
            latlon[0] = Math.Round(_latlon[1], 6);
            latlon[1] = Math.Round(_latlon[0], 6);

            return latlon;
        }

        /// <summary>
        ///  Convert from WGS84 to a specific datum(GeoDatum enumeration).
        /// </summary>
        /// <param name="datum">The datum to convert to.</param> 
        /// <param name="latlon">Latitude and Longitude in WGS84.</param>
        /// <returns>Latitude and Longitude in a specific datum.</returns>
        public static double[] ConvertFromWGS84(GeoDatumType datum, double[] latlon)
        {
            switch (datum)
            {
                case GeoDatumType.Unknown: // a garden map without a datum is WGS84, as in UTMConvert
                case GeoDatumType.WGS84:
                case GeoDatumType.ETRS89:
                case GeoDatumType.NAD83:
                    return latlon;
                default:
                    break;
            }

            string str_wkt = GetDatumWKT(datum);

            CoordinateSystem cs = csFact.CreateFromWkt(str_wkt);

            ICoordinateTransformation trans_obj = trFact
                .CreateFromCoordinateSystems(GeographicCoordinateSystem.WGS84,
                                             cs);

            // (long, lat) for ProjNet, as in ConvertToWGS84
            double[] _latlon = trans_obj.MathTransform.Transform(new double[] { latlon[1], latlon[0] });

            latlon[0] = Math.Round(_latlon[1], 6);
            latlon[1] = Math.Round(_latlon[0], 6);

            return latlon;
        }

        /// <summary>
        /// Convert from WGS84 to a specific datum(WKT string).
        /// </summary>
        /// <param name="wkt">The datum to convert to in WKT format.</param>
        /// <param name="latlon">Latitude and Longitude in WGS84.</param>
        /// <returns>Latitude and Longitude in a specific datum.</returns>
        public static double[] ConvertFromWGS84(string wkt, double[] latlon)
        {
            CoordinateSystem cs = csFact.CreateFromWkt(wkt);

            return ConvertFromWGS84(cs, latlon);
        }

        /// <summary>
        /// Convert from WGS84 to a specific datum(ICoordinateSystem).
        /// </summary>
        /// <param name="csDest">The coordinate system to convert to.</param>
        /// <param name="latlon">Latitude and Longitude in WGS84.</param>
        /// <returns>Latitude and Longitude in a specific datum.</returns>
        public static double[] ConvertFromWGS84(CoordinateSystem csDest, double[] latlon)
        {
            ICoordinateTransformation trans_obj = trFact
                .CreateFromCoordinateSystems(GeographicCoordinateSystem.WGS84,
                                             csDest);

            double[] _latlon = trans_obj.MathTransform.Transform(latlon);

            latlon[0] = Math.Round(_latlon[0], 6);
            latlon[1] = Math.Round(_latlon[1], 6);

            return latlon;
        }

        /// <summary>
        /// Returns the string in WKT format that corresponds with the datum.
        /// </summary>
        /// <param name="datum">The datum</param>
        /// <returns>GeoDatum in WKT format</returns>
        public static string GetDatumWKT(GeoDatumType datum)
        {
            return CoordSystem.ResourceManager.GetObject(datum.ToString()).ToString();
        }
    }
}
