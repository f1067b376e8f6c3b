using System;

namespace IrisPda.Data
{
    /// <summary>
    /// One text phrase of TextPhrases (one line of TextPhrases.txt).
    /// </summary>
    public class TextEntry
    {
        private string m_Text;

        public TextEntry(string text)
        {
            m_Text = text;
        }

        public string Text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }
    }
}
