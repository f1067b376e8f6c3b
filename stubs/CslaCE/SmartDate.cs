// Stand-in for CslaCE (CSLA business object framework for the Compact Framework): SmartDate, a date
// that can be empty and converts to and from text. An empty date is DateTime.MinValue and shows as "".
// Text uses FormatString, "d" (short date) when none is set.
using System;
using System.Globalization;

namespace CslaCE
{
    [Serializable]
    public struct SmartDate
    {
        private DateTime _date;
        private string _format;
        private string _formatFull;

        public SmartDate(DateTime value)
        {
            _date = value;
            _format = null;
            _formatFull = null;
        }

        public DateTime Date
        {
            get { return _date; }
            set { _date = value; }
        }

        /// <summary>Always true: the empty date is DateTime.MinValue.</summary>
        public bool EmptyIsMin
        {
            get { return true; }
        }

        public bool IsEmpty
        {
            get { return _date == DateTime.MinValue; }
        }

        /// <summary>Format for Text; null means short date.</summary>
        public string FormatString
        {
            get { return _format; }
            set { _format = value; }
        }

        public string FormatStringFull
        {
            get { return _formatFull; }
            set { _formatFull = value; }
        }

        /// <summary>
        /// The date as text ("" when empty). Setting it parses the text; null or "" makes the date
        /// empty. Text in the current FormatString (e.g. "yyyy") is read back with that format.
        /// </summary>
        public string Text
        {
            get { return DateToString(_date, _format ?? "d", true); }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    _date = DateTime.MinValue;
                    return;
                }
                DateTime parsed;
                if (_format != null && DateTime.TryParseExact(value, _format, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out parsed))
                    _date = parsed;
                else if (DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out parsed))
                    _date = parsed;
                else
                    throw new ArgumentException("String value can not be converted to a date: " + value);
            }
        }

        public static string DateToString(DateTime value, string formatString, bool emptyIsMin)
        {
            if (emptyIsMin ? value == DateTime.MinValue : value == DateTime.MaxValue)
                return string.Empty;
            return value.ToString(formatString);
        }

        /// <summary>A string is compared with Text, a DateTime or SmartDate with Date.</summary>
        public override bool Equals(object obj)
        {
            if (obj is string)
                return Text == (string)obj;
            if (obj is DateTime)
                return _date == (DateTime)obj;
            if (obj is SmartDate)
                return _date == ((SmartDate)obj)._date;
            return false;
        }

        public override int GetHashCode()
        {
            return _date.GetHashCode();
        }

        public static implicit operator SmartDate(DateTime value)
        {
            return new SmartDate(value);
        }
    }
}
