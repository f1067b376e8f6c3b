/*
 * Sets a SmartDate from text. Empty text becomes DateTime.MinValue or MaxValue, depending on
 * EmptyIsMin, and clears the format. Any other text is parsed, and the format is chosen from the
 * precision the parser reports.
 */
using System;
using CslaCE;

namespace IrisPda.Data
{
    public static class SmartDateHelper
    {
        public static void SetDateTimeString(ref SmartDate obj, string value)
        {
            // A null value throws here on Length; only the empty string takes the min/max branch.
            if (value.Length == 0)
            {
                if (obj.EmptyIsMin)
                {
                    obj.Date = DateTime.MinValue;
                }
                else
                {
                    obj.Date = DateTime.MaxValue;
                }
                obj.FormatString = null;
            }
            else
            {
                // dp starts at Day and is passed by ref so StringToDateTime can report a coarser
                // precision. Day keeps FormatString null; any other precision takes its format
                // from PrecisionFormat.
                DatePrecision dp = DatePrecision.Day;

                obj.Date = DayMonthOrYear.StringToDateTime(value, ref dp);
                if (dp == DatePrecision.Day)
                    obj.FormatString = null;
                else
                    obj.FormatString = DayMonthOrYear.PrecisionFormat(dp);
            }
        }
    }
}
