/*
 * Pairs a language code with a text value, either given directly or parsed from one stored string
 * split on LangConfig.LangPropSep.
 */
using System;

namespace Evrinor.Data.Rules
{
    public class LangItem
    {
        private string m_code;
        private string m_value;

        public LangItem(string code, string value)
        {
            Code = code;
            Value = value;
        }

        public LangItem(string itemvalue)
        {
            // For "de" + LangPropSep + "Hallo", Code is "de" and Value is "Hallo". Text without
            // the separator becomes Value, with the default language as Code, which is null while
            // multi-language mode is off. Parts after the second are ignored.
            string[] items = itemvalue.Split(new string[] { LangConfig.LangPropSep }, StringSplitOptions.None);
            Code = items.Length > 1 ? items[0] : LangConfig.DefaultLanguage;
            Value = items.Length > 1 ? items[1] : items[0];
        }

        public string Code
        {
            get
            {
                return m_code;
            }
            set
            {
                m_code = value;
            }
        }

        public string Value
        {
            get
            {
                return m_value;
            }
            set
            {
                m_value = value;
            }
        }
    }
}
