/*
 * Converts between decimal degrees and degrees, minutes and seconds. The result can be an object
 * that keeps the three parts or a one-off string. The decimal constructor and
 * DecimalDegreesToString split a value in the same way, and ToDecimalDegrees joins the parts back
 * together.
 */
using System;

namespace IrisPda.Data
{
    /// <summary>
    /// Converts decimal degrees to Degrees, Minutes and Seconds and vice versa...
    /// </summary>
    /// <example>
    /// 
    /// //Convert decimal degrees into a DegreesMinutesSeconds object, and retrieve Degrees, Minutes and Seconds
    ///    DegreesMinutesSeconds mydms = new DegreesMinutesSeconds(0.123456);
    ///    txtDegrees.Text = mydms.Degrees.ToString();
    ///    txtMinutes.Text = mydms.Minutes.ToString();
    ///    txtSeconds.Text = mydms.Seconds.ToString();
    /// 
    /// //Convert DMS into decimal degrees
    ///    DegreesMinutesSeconds mydms = new DegreesMinutesSeconds(20,50,10);
    ///    txtDecDegrees.Text = mydms.ToDecimalDegrees().ToString();
    /// </example>
    public class DegreesMinutesSeconds
    {
        private int degrees;
        private int minutes;
        private double seconds;

        public int Degrees { get { return degrees; } }
        public int Minutes { get { return minutes; } }
        public double Seconds { get { return seconds; } }

        /// <summary>
        /// Takes a value of decimal degrees as input, converts to DMS values 
        /// and creates an instance of the DegreesMinutesSeconds class
        /// </summary>
        /// <param name="decimalDegrees"></param>
        public DegreesMinutesSeconds(double decimalDegrees)
        {
            // The absolute value is used, so the parts are never negative and -30.5 splits the
            // same as 30.5. The fractional degree times 60 gives minutes, and the fractional
            // minute times 60 gives seconds. For 0.123456 that is 0 degrees, then 7.40736 so 7
            // minutes, then 0.40736 times 60, which is 24.4416 seconds. Degrees and minutes are
            // truncated toward zero, never rounded.
            degrees = (int)Math.Abs(decimalDegrees);
            double dSec = (Math.Abs(decimalDegrees) - Math.Abs(degrees)) * 60;
            minutes = (int)dSec;

            seconds = (dSec - minutes) * 60;
        }

        /// <summary>
        /// Takes three values (int degrees, int minutes, double seconds) as input 
        /// and creates an instance of the DegreesMinutesSeconds class
        /// </summary>
        /// <param name="degrees"></param>
        /// <param name="minutes"></param>
        /// <param name="seconds"></param>
        public DegreesMinutesSeconds(int degrees, int minutes, double seconds)
        {
            this.degrees = degrees;
            this.minutes = minutes;
            this.seconds = seconds;
        }

        /// <summary>
        /// Converts DMS values to a value in decimal degrees 
        /// </summary>
        /// <returns>double decimalDegrees</returns>
        public double ToDecimalDegrees()
        {
            // The casts to double keep the fractions. For 20, 50 and 10, the sum is 20 + 0.8333 +
            // 0.00278, about 20.8361. Any sign must be carried by degrees, since the other parts
            // are simply added.
            double decimalDegrees = degrees + ((double)minutes / 60) + ((double)seconds / 3600);
            return decimalDegrees;
        }

        /// <summary>
        /// Returns a string representation of the DMS value, e.g. 30d 16' 41.258"
        /// </summary>
        /// <returns>string such as 30d 16' 41.258"</returns>
        public override string ToString()
        {
            // Seconds use default double formatting, so the number of digits and the decimal
            // separator follow the current culture.
            return ("" + degrees + "d " + minutes + "' " + seconds + "\"");
        }

        /// <summary>
        /// Converts decimal degrees to a Degrees Minutes Seconds string
        /// </summary>
        /// <returns>Example: 0.123456 > 0d 7' 24.4416"</returns>
        public static string DecimalDegreesToString(double decimalDegrees)
        {
            // Exactly zero gives an empty string instead of 0d 0' 0". Every other value is split
            // with the same steps as the decimal constructor and formatted like ToString.
            if (decimalDegrees == 0)
                return string.Empty;

            var degrees = (int)Math.Abs(decimalDegrees);
            double dSec = (Math.Abs(decimalDegrees) - Math.Abs(degrees)) * 60;
            var minutes = (int)dSec;

            var seconds = (dSec - minutes) * 60;
            return ("" + degrees + "d " + minutes + "' " + seconds + "\"");
        }
    }
    //************************end of class

}//end of namespace
