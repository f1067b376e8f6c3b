/*
 * Holds small value objects for field records: two caption-plus-value pairs for choice lists, a
 * date of partial precision, and a taxon identity. DayMonthOrYear keeps a DateTime and a
 * DatePrecision side by side. DateString reads and writes the eight-digit year-month-day form,
 * where zero month or day digits mark unknown parts, and the static helpers turn a stored string
 * or a DateTime into display text using a format chosen by precision. Because setting Date resets
 * precision to Day, a caller wanting Month or Year precision must set Precision after Date.
 */
using System;
using System.Globalization;

namespace IrisPda.Data
{
    /// <summary>
    /// Pairs a true/false value with its caption; the parameterless constructor leaves Value false
    /// and Caption null.
    /// </summary>
    public class BoolValue
    {
        bool m_Value;
        string m_Caption;

        public BoolValue() { }

        public BoolValue (bool AValue, string ACaption)
        {
            Value = AValue;
            Caption = ACaption;
        }

        public bool Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        public string Caption
        {
            get { return m_Caption; }
            set { m_Caption = value; }
        }
    }


    /// <summary>
    /// Pairs a short value with its caption; the parameterless constructor leaves Value 0 and
    /// Caption null.
    /// </summary>
    public class ShortValue
    {
        short m_Value;
        string m_Caption;

        public ShortValue() { }

        public ShortValue (short AValue, string ACaption)
        {
            Value = AValue;
            Caption = ACaption;
        }

        public short Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        public string Caption
        {
            get { return m_Caption; }
            set { m_Caption = value; }
        }
    }

    /// <summary>
    ///  This class attempts to solve the problem with dates where the date may only be
    ///  required to the year or to the month or to the day.  The database supports this
    ///  via storing ints of YYYYMMDD with 0 representing a don't care in terms of month 
    ///  or day.  A string is used to hide these details, and since we also have the issue
    ///  of the precision, you also need to pass this when you convert on to a string.
    /// 
    /// </summary>
    public class DayMonthOrYear
    {
        private DateTime m_Date;
        private DatePrecision m_Precision;

        public DayMonthOrYear() { Clear(); }

        public void Clear()
        {
            // DateTime.MinValue is the empty marker that IsEmpty and ToDateString test for.
            m_Precision = DatePrecision.Day;
            m_Date = DateTime.MinValue;
        }

        public bool IsEmpty()
        {
            // An empty string or "00000000" assigned through DateString also yields MinValue, so
            // both count as empty.
            return m_Date == DateTime.MinValue;
        }

        /// <summary>
        /// Parses the stored form, then formats it for display; for example "19900500" gives 1 May
        /// 1990 with Month precision, shown with the culture's year-month pattern. Lengths other
        /// than 0 or 8 throw InvalidCastException.
        /// </summary>
        public static string ToDateTimeString(string ADate)
        {
            DatePrecision vPrecision = DatePrecision.Day;
            DateTime vDate = StringToDateTime(ADate, ref vPrecision);
            return ToDateTimeString(vDate, vPrecision);
        }

        public static string DeduceYear(string text)
        {
            return DeduceYear(text, "2000");
        }

        /// <summary>
        /// Pads a short year with leading digits of century; if that year is later than the current
        /// year, it retries a century earlier. For example "95" with "2000" gives "2095", which is
        /// in the future, so it retries with "1900" and returns "1995". "7" takes "200" and gives
        /// "2007". Text of four or more characters is returned unchanged.
        /// </summary>
        public static string DeduceYear(string text, string century)
        {
            if (text.Length < 4)
            {
                string newText = century.Substring(0, 4 - text.Length) + text;
                string newCentury;
                if (Convert.ToInt32(newText) > DateTime.Now.Year)
                {
                    newCentury = (Convert.ToInt32(century) - 100).ToString();
                    return DeduceYear(text, newCentury);
                }
                else
                    return newText;
            }
            else
                return text;
        }

        public DateTime Date
        {
            get { return m_Date; }
            set
            {
                // Assigning the same date returns early, so an existing Month or Year precision is
                // kept.
                if (m_Date == value)
                    return;
                m_Date = value;
                m_Precision = DatePrecision.Day;
            }
        }

        /// <summary>
        /// Converts from a string of the format "yyyyMMdd" to a DateTime.  The day may
        /// be 00, in which case the DatePrecision is returned as DatePrecision.Month.
        /// Similarly if the month and day are both 0 then it is DatePrecsion.Year. 
        /// If no day no, month or year information is know, then the date requested
        /// is returned as DateTime.MinValue and the DatePrecision is returned as 
        /// DatePrecision.Undefined.
        /// </summary>
        /// <param name="ADate">String containing the date</param>
        /// <param name="APrecision">returned precision of date information</param>
        /// <returns></returns>
        public static DateTime StringToDateTime(string ADate, ref DatePrecision APrecision)
        {
            // Null or empty gives Day precision, not Undefined.
            if ((ADate == null) || (ADate.Length == 0))
            {
                APrecision = DatePrecision.Day;
                return DateTime.MinValue;
            }
            else if (ADate.Length == 8)
            {
                if (ADate == "00000000")
                {
                    APrecision = DatePrecision.Undefined;
                    return DateTime.MinValue;
                }

                CultureInfo vProvider = CultureInfo.InvariantCulture;
                // The four-zero test must come before the two-zero test, since any string ending
                // in "0000" also ends in "00"; "19900000" gives 1 January 1990 with Year
                // precision.
                if (ADate.EndsWith("0000"))
                {
                    APrecision = DatePrecision.Year;
                    return DateTime.ParseExact(ADate.Substring(0, 4) + "0101", "yyyyMMdd", vProvider);
                }
                else if (ADate.EndsWith("00"))
                {
                    APrecision = DatePrecision.Month;
                    // "19900500" gives 1 May 1990; the missing day is stored as the first of the
                    // month.
                    return DateTime.ParseExact(ADate.Substring(0, 6) + "01", "yyyyMMdd", vProvider);
                }

                APrecision = DatePrecision.Day;
                // ParseExact throws FormatException for digits that form no real date, such as
                // month 13.
                return DateTime.ParseExact(ADate, "yyyyMMdd", vProvider);
            }

            throw (new InvalidCastException("Unknown DayOfYear" + ADate));
        }

        /// <summary>
        /// Builds the stored eight-digit form that StringToDateTime reads; a MinValue date gives an
        /// empty string whatever the precision.
        /// </summary>
        public static string ToDateString(DateTime ADate, DatePrecision APrecision)
        {
            if (ADate == DateTime.MinValue)
                return string.Empty;

            switch (APrecision)
            {
                case DatePrecision.Day:
                    return ADate.ToString("yyyyMMdd");

                case DatePrecision.Month:
                    // 15 May 1990 at Month precision gives "19900500", so the day is dropped.
                    return ADate.ToString("yyyyMM") + "00";

                case DatePrecision.Undefined:
                    return "00000000";

                default:
                    // Year and any other precision keep only the year, so 15 May 1990 gives
                    // "19900000".
                    return ADate.ToString("yyyy") + "0000";
            }
        }

        /// <summary>
        /// Converts from a DateTime and a precision to a string.
        /// The format the string is in may depend on the precision.
        /// A Dateime of January 1st 1990 with DatePrecision of DatePrecision.Day
        /// will be returned as a short date string while the same date if the 
        /// DatePrecision is only DatePrecision.Year will return 1990.  If
        /// DatePrecision is nor DatePrecision.Day, DatePrecision.Month or 
        /// DatePrecision.Undefined then DatePrecision.Year will be used.
        /// </summary>
        /// <param name="ADate">The DateTime containing the date.</param>
        /// <param name="APrecision">Varible containing the precision of the infomration 
        /// about the date.</param>
        /// <returns></returns>
        private static string ToDateTimeString(DateTime ADate, DatePrecision APrecision)
        {
            // "d" gives the culture's short date, "y" its year-month pattern, and "yyyy" the year
            // alone.
            return ADate.ToString(PrecisionFormat(APrecision));
        }

        public string DateString
        {
            get { return ToDateString(m_Date, m_Precision); }
            // The precision is written through ref straight into m_Precision, so both fields
            // change together and the Date setter's reset is bypassed.
            set { m_Date = StringToDateTime(value, ref m_Precision); }
        }

        public DatePrecision Precision
        {
            get { return m_Precision; }
            // Changing precision leaves m_Date as it is; only the text produced from it changes.
            set { m_Precision = value; }
        }

        public static string PrecisionFormat(DatePrecision APrecision)
        {
            switch (APrecision)
            {
                case DatePrecision.Day:
                    return "d";

                case DatePrecision.Month:
                    return "y";

                case DatePrecision.Undefined:
                    return "yyyy";

                default:
                    return "yyyy";
            }
        }

        /// <summary>
        /// Unlike PrecisionFormat, Day gives an empty format string and Month uses the custom "MMM
        /// yy" pattern.
        /// </summary>
        public static string PrecisionFormatFull(DatePrecision APrecision)
        {
            switch (APrecision)
            {
                case DatePrecision.Day:
                    return string.Empty;

                case DatePrecision.Month:
                    return "MMM yy";

                case DatePrecision.Undefined:
                    return "yyyy";

                default:
                    return "yyyy";
            }
        }

        public string Format
        {
            get { return PrecisionFormat(m_Precision); }
        }
    }

    /// <summary>
    /// The identifiers are nullable, so null means not set; the constructor taking ints always sets
    /// all three.
    /// </summary>
    public class TaxonDetails
    {
        public int? TaxonID { get; set; }
        public string TaxonName { get; set; }
        public int? GenusID { get; set; }
        public int? FamilyID { get; set; }

        public TaxonDetails()
        {
            Clear();
        }

        /// <summary>
        /// The argument order (taxon, genus, family, name) differs from the property order, so
        /// positional calls must follow the parameters.
        /// </summary>
        public TaxonDetails(int _TaxonId, int _GenusId, int _FamilyId, string _TaxonName)
        {
            TaxonID = _TaxonId;
            GenusID = _GenusId;
            FamilyID = _FamilyId;
            TaxonName = _TaxonName;
        }

        public void Clear()
        {
            TaxonID = null;
            // The name resets to an empty string rather than null, while the identifiers become
            // null.
            TaxonName = String.Empty;
            GenusID = null;
            FamilyID = null;
        }
    }
}
