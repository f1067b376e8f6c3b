/*
 * Builds and parses accession and item number strings. ParseAccNoFormat turns a template of named
 * tokens into two composite format strings with numbered slots. AccNoFull and ItemAccNoFull fill
 * those slots with record values. The letter conversions turn item numbers into letters and back
 * when the item slot carries the A specifier.
 */
namespace IrisPda.Data
{
    public static class AccNoFormatHelper
    {
        public static bool UseAlphaItemNo(string _accNoFormat)
        {
            return _accNoFormat.Contains("{5:A}");
        }

        /// <summary>
        /// Maps 1 to 26 onto 'A' to 'Z' by an offset of 64, and toInt below reverses it.
        /// </summary>
        private static string toChar(int i)
        {
            return ((char)(i + 64)).ToString();
        }

        private static int toInt(char c)
        {
            return c - 64;
        }

        private static string Reverse(string s)
        {
            if (s == null || s.Length <= 1) return s;

            char[] charArray = s.ToCharArray();
            System.Array.Reverse(charArray);
            return new string(charArray);
        }

        public static string NumberToHexavigesimal(int i)
        {
            if (i <= 0)
                return string.Empty;

            var builder = new System.Text.StringBuilder();
            // Works like base 26 with no zero digit. For 27, r=1 writes A and leaves i=1, giving
            // AA. For 52, r=0 writes Z and takes off 26 before dividing, which leaves i=1 and
            // gives AZ. Zero or a negative number gives an empty string.
            while (i > 26)
            {
                var r = i % 26;
                if (r == 0) //Things get screwy when the remainder = 0. Need to adjust to get AA 27 instead of A27
                {
                    i -= 26;
                    builder.Insert(0, "Z");
                }
                else
                {
                    builder.Insert(0, toChar(r));
                }
                i = (int)(i / 26);
            }
            return builder.Insert(0, toChar(i)).ToString();
        }

        public static int HexavigesimalToNumber(string s)
        {
            var val = 0;
            // After reversing, index i holds the digit with weight 26^i. AZ becomes ZA, so 1*26 +
            // 26 = 52. Only uppercase A to Z map to 1 to 26, and an empty string gives 0.
            s = Reverse(s);

            for (var i = s.Length - 1; i >= 0; i--)
            {
                var a = s[i];
                val += toInt(a) * (int)System.Math.Pow(26, i);
            }
            return val;
        }

        public static string ItemAccNoFull(string _itemNoFormat, object _collCode, object _accYear, int _accNo, object _accType, object _provenance, int _itemNo, object _itemType)
        {
            var result = string.Empty;

            var useAlphaItemNo = AccNoFormatHelper.UseAlphaItemNo(_itemNoFormat);
            string itemNo;
            if (useAlphaItemNo)
            {
                // String.Format has no A specifier, so it is stripped and the letters are passed
                // as slot 5.
                _itemNoFormat = _itemNoFormat.Replace("{5:A}", "{5}");
                itemNo = AccNoFormatHelper.NumberToHexavigesimal(_itemNo);
            }
            else
            {
                itemNo = _itemNo.ToString();
            }

            try
            {
                // A negative accession number is shown as its magnitude in parentheses with a
                // plus, so -5 appears as (5+). A format that String.Format rejects leaves the
                // result empty.
                if (_accNo < 0)
                    result = string.Format(_itemNoFormat, _collCode, _accYear, string.Format("({0}+)", System.Math.Abs(_accNo)), _accType, _provenance, itemNo, _itemType);
                else
                    result = string.Format(_itemNoFormat, _collCode, _accYear, _accNo, _accType, _provenance, itemNo, _itemType);
            }
            catch
            {
            }
            return result;
        }

        public static string AccNoFull(string _accNoFormat, object _collCode, object _accYear, int _accNo, object _accType, object _provenance)
        {
            var result = string.Empty;
            try
            {
                if (_accNo < 0)
                    result = string.Format(_accNoFormat, _collCode, _accYear, string.Format("({0}+)", System.Math.Abs(_accNo)), _accType, _provenance);
                else
                    result = string.Format(_accNoFormat, _collCode, _accYear, _accNo, _accType, _provenance);
            }
            catch
            {
            }
            return result;
        }

        public static void ParseAccNoFormat(string _accNoFormat, out string _objectNoFormat, out string _itemNoFormat)
        {
                var fmt = _accNoFormat;
                fmt = fmt.Replace("{collcode}", "{0}");
                fmt = fmt.Replace("{accyear}", "{1}");
                // Only the opening brace is matched for accno and itemno, so a specifier such as
                // {itemno:A} becomes {5:A} and is kept.
                fmt = fmt.Replace("{accno", "{2");
                fmt = fmt.Replace("{acctype}", "{3}");
                fmt = fmt.Replace("{prov}", "{4}");
                fmt = fmt.Replace("{itemno", "{5");
                fmt = fmt.Replace("{itemtype}", "{6}");

                // The object number is the text between the first [ and the first ], so the
                // template needs both in that order or Substring throws. For
                // [{accyear}.{accno}]/{itemno}, the object format is {1}.{2} and the item format
                // is {1}.{2}/{5}.
                var objectNoStartIndex = fmt.IndexOf('[') + 1;
                var objectNoLength = fmt.IndexOf(']') - objectNoStartIndex;
                _objectNoFormat = fmt.Substring(objectNoStartIndex, objectNoLength);

                _itemNoFormat = fmt.Replace("[", string.Empty).Replace("]", string.Empty);         
        }
    }
}
