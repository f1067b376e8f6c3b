using System;
using Pellavo.Data.Rules;

namespace Pellavo.Data.Rules
{
    /// <summary>
    /// Class used to convert MGRS strings to Lat/Lon in a specific datum and from a specific datum and Lat/Lon.
    /// </summary>
    public sealed class MGRSConvert
    {
        /// <summary> 
        /// Class that is a utility for accessing the convert functions
        /// </summary>
        private MGRSConvert()
        {
        }

        /// <summary>
        /// Convert from MGRS in a specific datum to WGS84 Latitude and Longitude.
        /// </summary>
        /// <param name="MGRSUTM">MGRSUTM in a specific datum.</param>
        /// <param name="datum">A datum of type <see cref="GeoDatumType"/> .</param>
        /// <returns>WGS84 Latitude and Longitude</returns>
        public static double[] MGRS2DecDeg(string MGRSUTM, GeoDatumType datum)
        {
            double[] WGS84 = new double[2];

            const string letterDesignator = "ABCDEFGHJKLMNPQRSTUVWXYZ";

            double easting = 0;
            double northing = 0;

            try
            {
                //A valid MGRS: "17SNA 197549"
                string UTM = MGRSUTM.Replace(" ", string.Empty).Trim().ToUpper();
                if (UTM.Length > 1 && !char.IsDigit(UTM[1])) UTM = "0" + UTM;

                if (UTM.Length <= 5)
                    return WGS84;

                //parse out the major components of the MGRS
                int lonZone = Int32.Parse(UTM.Substring(0, 2));

                if (lonZone < 0 || lonZone > 60)
                    return WGS84;

                string latZone = UTM.Substring(2, 1);

                if (letterDesignator.IndexOf(latZone) < 0)
                    return WGS84;

                string e100k = UTM.Substring(3, 1);

                if (letterDesignator.IndexOf(e100k) < 0 || letterDesignator.IndexOf(e100k) > 23)
                    return WGS84;

                string n100k = UTM.Substring(4, 1);

                if (letterDesignator.IndexOf(n100k) < 0 || letterDesignator.IndexOf(n100k) > 19)
                    return WGS84;

                //get the digits (easting, northing) from the MGRS: whatever is left in the string
                int numDigits = (UTM.Length - 5) / 2;

                if (numDigits <= 0) return WGS84;

                string msi = UTM.Substring(5, numDigits);
                string lsi = UTM.Substring(numDigits + 5, numDigits);

                // Parse to numbers
                try
                {
                    easting = double.Parse(msi.Replace(',', '.'), System.Globalization.NumberFormatInfo.InvariantInfo);
                    northing = double.Parse(lsi.Replace(',', '.'), System.Globalization.NumberFormatInfo.InvariantInfo);

                }
                catch
                {
                    return WGS84;
                }

                // Get the actual (easting, northing) values from the lettered 
                int idx = letterDesignator.IndexOf(e100k);
                double remainder = easting * Math.Pow(10, 5 - numDigits);
                easting = (idx % 8 + 1) * 100000 + remainder;

                //Calculate northing for the zone
                idx = letterDesignator.IndexOf(n100k);
                remainder = northing * Math.Pow(10, 5 - numDigits);
                int z = (lonZone % 2 != 0) ? 0 : 1;
                northing = (idx - 5 * z) * 100000 + remainder;

                // cater for possibility of southern hemisphere
                remainder = 885000 * (((letterDesignator.IndexOf(latZone) - 11.5)));
                northing += 2000000 * Math.Round((remainder - northing) / 2000000);
                if (northing < 0) northing += 10000000;

                // Convert MGRS string to UTM
                string tmpUTM = lonZone.ToString("00") + latZone + " " + ((int)easting) + " " + ((int)northing);

                // Convert UTM to WGS
                WGS84 = UTMConvert.UTM2DecDeg(tmpUTM, datum);
            }
            catch
            {
                throw;
            }

            return WGS84;
        }

        /// <summary>
        /// Convert a WGS84 latitude and longitude to the corresponding MGRS in a specific datum.
        /// </summary>
        /// <param name="latlon">Latitude and Longitude in WGS84</param>
        /// <param name="datum">A datum of type <see cref="GeoDatumType"/>.</param>
        /// <returns>MGRS in a specific datum, Zone, Easting, Northing</returns>
        public static string[] DecDeg2MGRS(double[] latlon, GeoDatumType datum)
        {
            string[] mgrs = { string.Empty, string.Empty, string.Empty, string.Empty };
            char[] cDelimiters = new char[] { ',', '.' };

            try
            {
                string[] UTM = UTMConvert.DecDeg2UTM(latlon, datum);

                // Split the members of the UTM e.g "31N 366588 3469065" into a
                // single character array: {31N, 366588, 3469065}
                string[] UTMsplit = UTM[0].Split(' ');

                if (UTMsplit.Length != 3) return mgrs;

                // Long zone number e.g {31}
                int lon_zone = Int32.Parse(UTMsplit[0].Substring(0, 2));

                // Latitude zone character e.g {N}
                string lat_zone = UTMsplit[0].Substring(2, 1);

                // Leading digit of the easting
                string s_east = UTMsplit[1].Split(cDelimiters)[0];
                int i_east = Int32.Parse(s_east.Substring(0, 1));

                // Northing in units of 100 km
                string s_north = UTMsplit[2].Split(cDelimiters)[0];
                int i_north = Int32.Parse(s_north) / 100000;

                // Round to the nearest integer and drop the leading digit
                string s_utmI0 = ((int)Math.Round(Double.Parse(UTMsplit[1]))).ToString();
                if (s_utmI0.Length > 2) s_utmI0 = s_utmI0.Remove(0, 1);

                // Round to the nearest integer and keep the last five digits
                string s_utmI1 = ((int)Math.Round(Double.Parse(UTMsplit[2]))).ToString();
                if (s_utmI1.Length > 5) s_utmI1 = s_utmI1.Substring(s_utmI1.Length - 5);

                // Make sure utm0 and utm1 have the same length.
                if (s_utmI0.Length < s_utmI1.Length)
                    s_utmI0 = s_utmI0.PadLeft(s_utmI1.Length, '0');
                else if (s_utmI1.Length < s_utmI0.Length)
                    s_utmI1 = s_utmI1.PadLeft(s_utmI0.Length, '0');

                // Get the first letter of the three letter designator (which indicates the 100,000 unit square).
                int n_count = 0;
                int k = lon_zone % 3;
                if (k == 1)
                    n_count = i_east - 1;
                if (k == 2)
                    n_count = i_east + 7;
                if (k == 0)
                    n_count = i_east + 15;


                // Get the second letter of the three letter code that corresponds to 
                // the north/south value of the UTM coordinate.  This lookup takes 
                // into account that the characters are repeated at 2 million meter 
                // intervals and that there are only 20 characters for the 100,000 
                // north/south values.  
                k = lon_zone % 2;
                int n_rem = 0;
                if (k != 1) n_rem = 5;

                k = i_north;
                while (k - 20 >= 0)
                    k -= 20;

                n_rem += k;

                if (n_rem > 19) n_rem -= 20;

                string s_mgrs = string.Empty + "ABCDEFGHJKLMNPQRSTUVWXYZ".Substring(n_count, 1) + "ABCDEFGHJKLMNPQRSTUV".Substring(n_rem, 1);

                mgrs[0] = lon_zone.ToString("00") + lat_zone + " " + s_mgrs + " " + s_utmI0 + " " + s_utmI1;
                mgrs[1] = lon_zone.ToString("00") + lat_zone + " " + s_mgrs;
                mgrs[2] = s_utmI0;
                mgrs[3] = s_utmI1;
            }
            catch
            {
                throw;
            }

            return mgrs;
        }
    }
}
