/*
 * Holds process-wide language settings in static fields. These are a pipe-separated language list
 * whose first entry is the default, a flag that turns multi-language mode on, and the separators
 * LangItem uses to split stored text. Setting Languages rebuilds every derived field in one step,
 * and HasLanguage reads the padded copy built there.
 */
using System;

namespace Evrinor.Data.Rules
{
    /// <summary>
    /// Multilanguage System,
    /// use '|' to split Languages, first will be default lang...
    /// use LangItemSep to split language items and LangPropSep to split an item's code and value.
    /// </summary>
    public sealed class LangConfig
    {
        private static string m_Languages;
        private static bool m_UseMultiLanguage;
        private static string m_DefaultLanguage;
        private static string m_HasLanguages;
        private static string m_LangItemSep;
        private static string m_LangPropSep;

        /// <summary>
        /// Private constructor, so only the static members are used.
        /// </summary>
        private LangConfig() { }

        /// <summary>
        /// '|' splited languages first will be default.
        /// set to null or String.Empty will reset LangSvc.
        /// </summary>
        public static string Languages
        {
            get
            {
                return m_Languages;
            }
            set
            {
                // Everything is reset first, so a value that fails the checks below leaves
                // multi-language mode off.
                m_Languages = null;
                m_UseMultiLanguage = false;
                m_DefaultLanguage = null;
                m_HasLanguages = null;

                // Null becomes empty, and the text is lowercased and trimmed before splitting.
                String langs = (value ?? String.Empty).ToLower().Trim();
                if (!String.IsNullOrEmpty(langs))
                {
                    string[] sArray = langs.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < sArray.Length; i++)
                        sArray[i] = sArray[i].Trim();
                    // At least two languages are required; a single entry such as "en" leaves
                    // everything reset.
                    if (sArray.Length > 1 && sArray[0].Length > 0)
                    {
                        // Example: " EN | de" becomes "en|de", with default "en" and padded form
                        // "|en|de|".
                        m_Languages = String.Join("|", sArray);
                        m_UseMultiLanguage = true;
                        m_DefaultLanguage = sArray[0];
                        // Padding with '|' on both ends makes HasLanguage match whole entries
                        // only, so "e" is not found inside "en".
                        m_HasLanguages = "|" + m_Languages + "|";
                    }
                }
            }
        }

        /// <summary>
        /// boolean of an enabled multilanguage system.
        /// </summary>
        public static bool UseMultiLanguage
        {
            get { return m_UseMultiLanguage; }
        }

        /// <summary>
        /// default language if UseMultiLanguage is true.
        /// </summary>
        public static string DefaultLanguage
        {
            get { return m_DefaultLanguage; }
        }

        /// <summary>
        /// if languages contains given language;
        /// </summary>
        /// <param name="language">language</param>
        /// <returns>true|false</returns>
        public static bool HasLanguage(string language)
        {
            // Matching is case-sensitive against the lowercased list, so "EN" is not found. The
            // flag is checked first, so m_HasLanguages is never read while null.
            return (m_UseMultiLanguage && m_HasLanguages.Contains("|" + language + "|"));
        }

        /// <summary>
        /// the word use to split available language items
        /// </summary>
        public static string LangItemSep
        {
            get { return m_LangItemSep; }
            set { m_LangItemSep = value; }
        }

        /// <summary>
        /// the word use to split language item's code and value
        /// </summary>
        public static string LangPropSep
        {
            get { return m_LangPropSep; }
            set { m_LangPropSep = value; }
        }

        static LangConfig()
        {
            // The defaults are the control characters with codes 30 and 31, each held as a
            // one-character string.
            m_LangItemSep = (char)30 + "";
            m_LangPropSep = (char)31 + "";
        }
    }
}
