/*
 * Converts coordinates between typed text (decimal degrees, degrees-minutes,
 * degrees-minutes-seconds, UTM, MGRS) and decimal-degree WGS84 pairs, and back again. GeoCoord
 * dispatches on CoordFormatType. When the format is Unknown, it tries lat/lon parsing, then UTM,
 * then MGRS, treats a (0,0) result as a failed attempt, and reports the format that worked through
 * its ref parameter. LatLonConvert parses with a regex and writes DMS or DM text. UTMConvert
 * projects through ProjNet, taking datum WKT from the CoordSystem resources. In every double
 * array, latitude is at [0] and longitude at [1].
 */
namespace Pellavo.Data.Rules
{
    using GMap.NET;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Text.RegularExpressions;
    using ProjNet.CoordinateSystems;
    using ProjNet.CoordinateSystems.Transformations;

    public sealed class GeoCoord
    {
        /// <summary>
        /// All members are static; the private constructor stops instances from being created.
        /// </summary>
        private GeoCoord()
        {
        }

        /// <summary>
        /// The coordformat argument is both a hint on input and the detected format on output; with
        /// Unknown, every parser is tried in turn.
        /// </summary>
        public static double[] Convert2DecDeg(string x, string y, GeoDatumType datum, ref CoordFormatType coordformat)
        {
            // If no branch succeeds, the zeros here (or the last failed attempt's zeros) are
            // returned.
            double[] latlon = new double[2];

            if (coordformat == CoordFormatType.D || coordformat == CoordFormatType.DM || coordformat == CoordFormatType.DMS || coordformat == CoordFormatType.Unknown)
            {
                latlon = Pellavo.Data.Rules.LatLonConvert.LatLon2DecDeg(x, y, datum, out coordformat);

                // LatLon2DecDeg overwrites coordformat through its out parameter, so a failed
                // parse sets it to Unknown. For example, a caller passing DMS with unparsable text
                // then falls into the UTM and MGRS branches as well.
                if (coordformat != CoordFormatType.Unknown)
                {
                    return latlon;
                }
            }

            if (coordformat == CoordFormatType.UTM || coordformat == CoordFormatType.Unknown)
            {
                // The two inputs are joined with a space; UTM2DecDeg needs the joined text to
                // split into exactly three parts, zone, easting and northing.
                latlon = UTMConvert.UTM2DecDeg(x + " " + y, datum);

                // A result of exactly (0,0) counts as failure, so the next format is tried.
                if (latlon[0] != 0 || latlon[1] != 0)
                {
                    coordformat = CoordFormatType.UTM;
                    return latlon;
                }
            }

            if (coordformat == CoordFormatType.MGRS || coordformat == CoordFormatType.Unknown)
            {
                // For MGRS the two inputs are concatenated with no separator.
                latlon = MGRSConvert.MGRS2DecDeg(x + y, datum);

                if (latlon[0] != 0 || latlon[1] != 0)
                {
                    coordformat = CoordFormatType.MGRS;
                    return latlon;
                }
            }

            coordformat = CoordFormatType.Unknown;
            return latlon;
        }

        /// <summary>
        /// Stringrepresentation of latlon[0], latlon[1] using coordformat in datum.
        /// </summary>
        /// <param name="latlon">DecimalDegree</param>
        /// <param name="datum"></param>
        /// <param name="coordformat"></param>
        /// <returns></returns>
        public static string[] Convert2Coord(double[] latlon, GeoDatumType datum, CoordFormatType coordformat)
        {
            // Four slots are used because the UTM result has four entries; the lat/lon path
            // returns its own two-element array, and any other format gets these four empty
            // strings.
            string[] coord = new string[] { string.Empty, string.Empty, string.Empty, string.Empty };
            // The rounding writes back into the caller's array, not into a copy.
            latlon[0] = Math.Round(latlon[0], 6); // 0.111m
            latlon[1] = Math.Round(latlon[1], 6); // 0.111m
            // Unknown is formatted as decimal degrees by the default branch of DecDeg2LatLon.
            if (coordformat == CoordFormatType.D || coordformat == CoordFormatType.DM || coordformat == CoordFormatType.DMS || coordformat == CoordFormatType.Unknown)
            {
                coord = Pellavo.Data.Rules.LatLonConvert.DecDeg2LatLon(latlon, datum, coordformat);
                return coord;
            }
            else if (coordformat == CoordFormatType.UTM)
            {
                coord = UTMConvert.DecDeg2UTM(latlon, datum);
                return coord;
            }
            else if (coordformat == CoordFormatType.MGRS)
            {
                coord = MGRSConvert.DecDeg2MGRS(latlon, datum);
                return coord;
            }

            return coord;
        }

        /// <summary>
        /// How the gpscoord should be formatted in inputboxes.
        /// </summary>
        /// <param name="coordformat"></param>
        /// <returns></returns>
        public static string InputFormat(CoordFormatType coordformat)
        {
            // These are numeric format strings for the input boxes; DM, DMS and Unknown get an
            // empty string.
            if (coordformat == CoordFormatType.UTM)
                return "#,##0.00";
            else if (coordformat == CoordFormatType.MGRS)
                return "#,##0";
            else if (coordformat == CoordFormatType.D)
                return "##0.000000";
            return string.Empty;
        }
    }

    public sealed class LatLonConvert
    {
        /// <summary>
        /// The deg group takes a sign, digits, dots and commas. Minutes and seconds are optional
        /// number groups, each preceded by any run of characters that are neither digits nor E, N,
        /// S or W, and pos takes any trailing hemisphere letters.
        /// </summary>
        private static Regex Parser = new Regex(@"^(?<deg>[-+0-9.,]+)[^0-9ENSW]*(?<min>[0-9.,]+)?[^0-9ENSW]*(?<sec>[0-9.,]+)?[^0-9ENSW]*(?<pos>[ENSW]*)?$");

        private LatLonConvert()
        {
        }

        /// <summary>
        /// [0] = Latitude, [1] = Longitude
        /// </summary>
        /// <param name="lat"></param>
        /// <param name="lon"></param>
        /// <param name="datum"></param>
        /// <param name="coordformat">Inputformat of coordinates</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "ABC 20090807, DEF: row 107")]
        public static double[] LatLon2DecDeg(string lat, string lon, GeoDatumType datum, out CoordFormatType coordformat)
        {
            double[] latlon = new double[2];
            coordformat = CoordFormatType.Unknown;
            // A null or empty value on either axis gives (0,0) with format Unknown.
            if (string.IsNullOrEmpty(lat) || string.IsNullOrEmpty(lon))
                return latlon;

            try
            {
                CoordFormatType formatLat = CoordFormatType.Unknown;
                latlon[0] = ParseLatLonValue(lat, out formatLat);
                CoordFormatType formatLon = CoordFormatType.Unknown;
                latlon[1] = ParseLatLonValue(lon, out formatLon);
                // A parsed value of 0 is still accepted when its format was recognised, so a
                // coordinate on the equator or the prime meridian isn't rejected.
                if ((latlon[0] != 0 || formatLat != CoordFormatType.Unknown) &&
                    (latlon[1] != 0 || formatLon != CoordFormatType.Unknown))
                {
                    // Of the two axes' formats, the one with the lower underlying enum value is
                    // reported, and the pair, read in the given datum, is then passed to
                    // GeoDatum.ConvertToWGS84.
                    coordformat = (CoordFormatType)Math.Min((int)formatLat, (int)formatLon);
                    latlon = GeoDatum.ConvertToWGS84(datum, latlon);
                }
                else
                {
                    latlon[0] = latlon[1] = 0;
                }
            }
            catch
            {
                latlon[0] = latlon[1] = 0;
                coordformat = CoordFormatType.Unknown;
            }

            return latlon;
        }

        public static string[] DecDeg2LatLon(double[] latlon, GeoDatumType datum, CoordFormatType coordformat)
        {
            string[] coord = new string[] { string.Empty, string.Empty };
            try
            {
                // The WGS84 values are converted into the target datum before formatting.
                latlon = GeoDatum.ConvertFromWGS84(datum, latlon);
                switch (coordformat)
                {
                    case CoordFormatType.DMS:
                        coord[0] = LatLonConvert.DMSCoord(latlon[0], latlon[0] >= 0 ? "N" : "S");
                        coord[1] = LatLonConvert.DMSCoord(latlon[1], latlon[1] >= 0 ? "E" : "W");
                        break;
                    case CoordFormatType.DM:
                        coord[0] = LatLonConvert.DMCoord(latlon[0], latlon[0] >= 0 ? "N" : "S");
                        coord[1] = LatLonConvert.DMCoord(latlon[1], latlon[1] >= 0 ? "E" : "W");
                        break;
                    // D, Unknown and any other format give signed decimal degrees without a
                    // hemisphere letter, written in the current culture.
                    default:
                        coord[0] = Math.Round(latlon[0], 6).ToString();
                        coord[1] = Math.Round(latlon[1], 6).ToString();
                        break;
                }
            }
            catch
            {
                throw;
            }

            return coord;
        }

        /// <summary>
        /// Gets the latitude or longitude value.<br/>
        /// Accepted input formats:<br/>
        /// DD.ddddd N; D MM.mmm S; D M S E;  
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="formatExp">The inputformat-expression, DMS, DM or D.</param>
        /// <returns></returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "ABC 20090807, DEF: row 232")]
        private static double ParseLatLonValue(string value, out CoordFormatType formatExp)
        {
            // A value wrapped in double quotes is unwrapped, and doubled quotes inside it are
            // collapsed to one.
            if (value.StartsWith("\"") &&
                value.EndsWith("\""))
            {
                value = value.Substring(1, value.Length - 2).Replace("\"\"", "\"");
            }

            Match m = Parser.Match(value.Trim());

            // A value the regex rejects throws, and LatLon2DecDeg catches the exception.
            if (!m.Success)
                throw new ArgumentException(string.Format("Lat/long value of '{0}' is not recognised", value));

            if (!m.Groups["deg"].Success)
            {
                formatExp = CoordFormatType.Unknown;
                return 0;
            }


            // A comma is taken as the decimal separator, and parsing uses the invariant culture,
            // so "52,5" reads as 52.5.
            double deg = double.Parse(m.Groups["deg"].Value.Replace(',', '.'), NumberFormatInfo.InvariantInfo);

            formatExp = CoordFormatType.D;

            double min = 0;
            double sec = 0;

            if (m.Groups["min"].Success)
            {
                min = double.Parse(m.Groups["min"].Value.Replace(',', '.'), NumberFormatInfo.InvariantInfo);
                formatExp = CoordFormatType.DM;
            }

            if (m.Groups["sec"].Success)
            {
                sec = double.Parse(m.Groups["sec"].Value.Replace(',', '.'), NumberFormatInfo.InvariantInfo);
                formatExp = CoordFormatType.DMS;
            }

            // The sign comes only from a leading '-' on the degree text; minutes and seconds are
            // added to the absolute degrees. For example, "-52 30" gives -(52 + 30/60) = -52.5.
            double result = (m.Groups["deg"].Value.StartsWith("-") ? -1.0 : 1.0) * (Math.Abs(deg) + min / 60.0 + sec / 3600.0);

            if (m.Groups["pos"].Success)
            {
                // Only the first hemisphere letter is checked, and S or W negates the result. For
                // example, "52 30 N" matches deg 52 and min 30 with no seconds, giving 52.5 in
                // format DM.
                switch (m.Groups["pos"].Length > 0 ? m.Groups["pos"].Value[0] : ' ')
                {
                    case 'S':
                    case 'W':
                        result = -result;
                        break;
                }
            }

            return Math.Round(result, 6);
        }

        private static string DMSCoord(double coord, string letter)
        {
            coord = Math.Abs(coord);
            // The value is counted in hundredths of an arc-second, and integer division splits it.
            // For example, 52.5 gives hs 18900000, deg 18900000/360000 = 52, minutes
            // (18900000/6000) % 60 = 3150 % 60 = 30, and sec 0, so the text is "52 30 00 N".
            long hs = (long)Math.Round(coord * 360000);
            double deg = hs / 360000;
            double dec = (hs / 6000) % 60;
            double sec = (hs % 6000) / 100.0;
            // Seconds within 0.01 of a whole number are shown without decimals, otherwise with
            // two.
            string decFormatter = (Math.Abs(sec - Math.Round(sec, 0)) <= 0.01) ? "00" : "00.00";

            return deg.ToString("00") + " " + dec.ToString("00") + " " + sec.ToString(decFormatter, NumberFormatInfo.InvariantInfo) + " " + letter;
        }

        private static string DMCoord(double coord, string letter)
        {
            coord = Math.Abs(coord);
            // The value is already absolute here, so truncation simply floors it. For example,
            // 52.5 gives deg 52 and 30.0 minutes, written as "52 30 N".
            double deg = Math_Truncate(coord);
            double dec = (coord - deg) * 60;
            // Minutes within 0.001 of a whole number are shown without decimals, otherwise with
            // three.
            string decFormatter = (Math.Abs(dec - Math.Round(dec, 0)) <= 0.001) ? "00" : "00.000";

            return deg.ToString("00") + " " + dec.ToString(decFormatter, NumberFormatInfo.InvariantInfo) + " " + letter;
        }

        /// <summary>
        /// This rounds toward zero for both signs.
        /// </summary>
        private static double Math_Truncate(double d)
        {
            if (d > 0)
                return Math.Floor(d);
            return Math.Ceiling(d);
        }
    }

    public sealed class UTMConvert
    {
        #region var
        /// <summary>
        /// Both ProjNet factories are shared static instances, used by each conversion.
        /// </summary>
        private static ProjNet.CoordinateSystems.CoordinateSystemFactory csFact = new ProjNet.CoordinateSystems.CoordinateSystemFactory();
        private static ProjNet.CoordinateSystems.Transformations.CoordinateTransformationFactory trFact = new ProjNet.CoordinateSystems.Transformations.CoordinateTransformationFactory();
        #endregion
        #region constructors
        private UTMConvert()
        {
        }
        #endregion

        #region public methodes
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static double[] UTM2DecDeg(string UTM, GeoDatumType datum)
        {
            double[] latlon = new double[2]; ;

            try
            {
                // The text is upper-cased and split on single spaces; doubled spaces produce empty
                // parts, the part count is then not 3, and (0,0) is returned.
                string[] cords = UTM.Trim().ToUpper().Split(new char[] { ' ' });

                if (cords.Length != 3)
                    return latlon;

                // The zone part must be exactly two digits followed by a band letter, for example
                // "33U".
                if (cords[0].Length != 3)
                    return latlon;

                // A non-numeric zone throws here, and the outer catch turns that into (0,0); zone
                // numbers 0 to 60 pass the range check.
                int zoneNumber = int.Parse(cords[0].Substring(0, 2));
                if (zoneNumber < 0 || zoneNumber > 60)
                    return latlon;

                string latZone = cords[0].Substring(2, 1);
                double easting = 0;
                double northing = 0;
                try
                {
                    easting = double.Parse(cords[1].Replace(',', '.'), NumberFormatInfo.InvariantInfo);
                    northing = double.Parse(cords[2].Replace(',', '.'), NumberFormatInfo.InvariantInfo);
                }
                catch
                {
                    return latlon;
                }

                // GetHemisphere throws for a letter in neither of its lists, and the outer catch
                // returns (0,0).
                string hemisphere = GetHemisphere(latZone);

                // The projection below is always built as northern, so a southern northing has its
                // 10,000,000 m false northing removed and becomes negative.
                if (hemisphere.Equals("S"))
                    northing = northing - 1e+7;

                ProjNet.CoordinateSystems.ProjectedCoordinateSystem utm = ProjNet.CoordinateSystems.ProjectedCoordinateSystem.WGS84_UTM(zoneNumber, true);
                if (datum == GeoDatumType.Unknown)
                    datum = GeoDatumType.WGS84;

                // For any datum but WGS84, the projection's geographic system is replaced by one
                // built from the datum's WKT resource, so the transform goes from that datum to
                // WGS84.
                if (!datum.Equals(GeoDatumType.WGS84))
                {
                    string datumWKT = GetDatumWKT(datum);
                    ProjNet.CoordinateSystems.GeographicCoordinateSystem newDatum = (ProjNet.CoordinateSystems.GeographicCoordinateSystem)csFact.CreateFromWkt(datumWKT);
                    utm.GeographicCoordinateSystem = newDatum;
                }


                double[] s = new double[] { easting, northing };
                ProjNet.CoordinateSystems.Transformations.ICoordinateTransformation t = trFact.CreateFromCoordinateSystems(utm, ProjNet.CoordinateSystems.GeographicCoordinateSystem.WGS84);
                double[] fromPoint = t.MathTransform.Transform(s);
                // ProjNet returns x = longitude and y = latitude, so the values are swapped into
                // the latitude-first order.
                latlon[0] = System.Math.Round(fromPoint[1], 6);
                latlon[1] = System.Math.Round(fromPoint[0], 6);
            }
            catch
            {
                latlon[0] = latlon[1] = 0;
            }

            return latlon;
        }

        public static string[] DecDeg2UTM(double[] latlon, GeoDatumType datum)
        {
            string[] coord = new string[] { string.Empty, string.Empty, string.Empty, string.Empty };

            try
            {
                double lat = latlon[0];
                double lon = latlon[1];

                // The standard zone is floor((lon + 180) / 6) + 1. For example, lon 13.4 gives
                // floor(193.4 / 6) + 1 = 33.
                int zoneNumber = (int)System.Math.Floor((lon + 180d) / 6d) + 1;
                // Between 56 and 64 degrees north, longitudes 3 to 12 are put in zone 32 instead
                // of 31 or 32.
                if (lat >= 56d && lat < 64d && lon >= 3d && lon < 12d)
                    zoneNumber = 32;
                if (lat >= 72d && lat < 84d)
                {
                    // Special zones for Svalbard
                    if (lon >= 0d && lon < 9d)
                        zoneNumber = 31;
                    else if (lon >= 9d && lon < 21d)
                        zoneNumber = 33;
                    else if (lon >= 21d && lon < 33d)
                        zoneNumber = 35;
                    else if (lon >= 33d && lon < 42d)
                        zoneNumber = 37;
                }

                string zoneLetter = GetZoneLetter(lat);

                // The hemisphere flag is lat >= 0, so southern points get the southern projection.
                ProjNet.CoordinateSystems.ProjectedCoordinateSystem utm = ProjNet.CoordinateSystems.ProjectedCoordinateSystem.WGS84_UTM(zoneNumber, lat >= 0);
                if (datum == GeoDatumType.Unknown)
                    datum = GeoDatumType.WGS84;

                if (!datum.Equals(GeoDatumType.WGS84))
                {
                    string datumWKT = GetDatumWKT(datum);
                    ProjNet.CoordinateSystems.GeographicCoordinateSystem newDatum = (ProjNet.CoordinateSystems.GeographicCoordinateSystem)csFact.CreateFromWkt(datumWKT);
                    utm.GeographicCoordinateSystem = newDatum;
                }

                // Input order for the transform is longitude then latitude.
                double[] s = new double[] { latlon[1], latlon[0] };
                ProjNet.CoordinateSystems.Transformations.ICoordinateTransformation t = trFact.CreateFromCoordinateSystems(ProjNet.CoordinateSystems.GeographicCoordinateSystem.WGS84, utm);
                double[] fromPoint = t.MathTransform.Transform(s);

                // [0] holds the full text, zone, band letter, then easting and northing rounded
                // half up to whole metres. [1] holds the zone and letter, and [2] and [3] hold the
                // unrounded easting and northing in the current culture. For example, lat 52.5 at
                // lon 13.4 starts with "33U".
                coord[0] = zoneNumber.ToString("00") + zoneLetter + " " + System.Math.Floor(fromPoint[0] + 0.5d) + " " + System.Math.Floor(fromPoint[1] + 0.5d);
                coord[1] = zoneNumber.ToString("00") + zoneLetter;
                coord[2] = fromPoint[0].ToString();
                coord[3] = fromPoint[1].ToString();
            }
            catch
            {
                // Errors are rethrown, unlike UTM2DecDeg, which returns (0,0).
                throw;
            }

            return coord;
        }
        #endregion

        #region private methodes
        /// <summary>
        /// Get the WKT-string for the given datum.
        /// A datum can be added by these simple steps.
        /// 1. Add a row to "CoordSystem.resx" with the datum-name and WKT-string.
        /// 2. Add this datum-name to the enum GeoDatumType.
        /// </summary>
        /// <param name="datum"></param>
        /// <returns></returns>
        private static string GetDatumWKT(GeoDatumType datum)
        {
            // The resource key is the enum member's name, such as ED50. A name with no resource
            // entry makes GetObject return null, and the ToString call then throws.
            return Pellavo.Data.Rules.CoordSystem.ResourceManager.GetObject(datum.ToString()).ToString();
        }

        /// <summary>
        /// Gets the hemisphere of a UTM latitude band.
        /// </summary>
        /// <param name="latZone"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1055:UriReturnValuesShouldNotBeStrings")]
        private static string GetHemisphere(string latZone)
        {
            // Only the letters listed here are accepted; N and the letters after it in the list
            // count as northern, and the listed letters before N as southern.
            string souths = "ACDEFGHJKLM";
            string norths = "NPQRSTUVWXZ";

            if (norths.IndexOf(latZone) > -1)
            {
                return "N";
            }
            else if (souths.IndexOf(latZone) > -1)
            {
                return "S";
            }

            throw new ArgumentException("Invalid UTM zone: " + latZone);
        }

        /// <summary>
        /// The bands are 8 degrees wide, except X, which spans 72 to 84. Any latitude outside the
        /// listed bands, above 84 or below -80, falls through to "Z". For example, 52.5 falls in 48
        /// to 56 and gives "U".
        /// </summary>
        private static string GetZoneLetter(double lat)
        {
            string zone;

            if (84 >= lat && lat >= 72)
                zone = "X";
            else if (72 > lat && lat >= 64)
                zone = "W";
            else if (64 > lat && lat >= 56)
                zone = "V";
            else if (56 > lat && lat >= 48)
                zone = "U";
            else if (48 > lat && lat >= 40)
                zone = "T";
            else if (40 > lat && lat >= 32)
                zone = "S";
            else if (32 > lat && lat >= 24)
                zone = "R";
            else if (24 > lat && lat >= 16)
                zone = "Q";
            else if (16 > lat && lat >= 8)
                zone = "P";
            else if (8 > lat && lat >= 0)
                zone = "N";
            else if (0 > lat && lat >= -8)
                zone = "M";
            else if (-8 > lat && lat >= -16)
                zone = "L";
            else if (-16 > lat && lat >= -24)
                zone = "K";
            else if (-24 > lat && lat >= -32)
                zone = "J";
            else if (-32 > lat && lat >= -40)
                zone = "H";
            else if (-40 > lat && lat >= -48)
                zone = "G";
            else if (-48 > lat && lat >= -56)
                zone = "F";
            else if (-56 > lat && lat >= -64)
                zone = "E";
            else if (-64 > lat && lat >= -72)
                zone = "D";
            else if (-72 > lat && lat >= -80)
                zone = "C";
            else
                zone = "Z";

            return zone;
        }
        #endregion
    }
}
