/*
 * Keeps a shared, editable list of text phrases in a plain text file, one phrase per line. The
 * first access to Instance creates the list and fills it from the file. Save writes the list back
 * in order, and MoveUp reorders entries, wrapping from the top to the bottom.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;

namespace IrisPda.Data
{
    public class TextPhrases : BindingList<TextEntry>
    {

        static string filename = "TextPhrases.txt";
        private static TextPhrases m_instance;
        public static TextPhrases Instance
        {
            get
            {
                if (m_instance == null)
                {
                    // m_instance must be set before Load runs, because Load reaches the list
                    // through Instance and would otherwise recurse.
                    m_instance = new TextPhrases();
                    Load();
                }
                return m_instance;
            }
        }

        public bool AddIfNew(string newtext)
        {
            // The comparison is exact and case-sensitive; a phrase is added at the end only when
            // no entry matches it.
            foreach (TextEntry te in this)
                if (te.Text.Equals(newtext))
                    return false; // already there

            Add(new TextEntry(newtext));

            return true;
        }

        public int MoveUp(int i)
        {
            if (Count == 0)
                return i;
            TextEntry te = this[i];

            this.RemoveAt(i);
            // i must be a valid index when the list is not empty. For [A,B,C], MoveUp(2) gives
            // [A,C,B] and returns 1, while MoveUp(0) gives [B,C,A] and returns 2.
            if (i > 0)
            {
                Insert(i - 1, te);
                return i - 1;
            }
            else
            {
                // put at end
                Insert(this.Count, te);
                return this.Count - 1;
            }
        }

        public static void Save()
        {
            string filepath = ProgramFolder.PathOf(filename);
            // File.CreateText replaces any existing file, so the file always mirrors the current
            // list.
            using (StreamWriter writer = File.CreateText(filepath))
            {
                foreach (TextEntry te in Instance)
                {
                    writer.WriteLine(te.Text);
                }
            }
        }

        private static void Load()
        {
            Instance.Clear();
            string filepath = ProgramFolder.PathOf(filename);
            if (File.Exists(filepath))
            {
                using (StreamReader reader = new StreamReader(filepath))
                {
                    // Every line, including an empty one, becomes its own entry; a missing file
                    // leaves the list empty.
                    while (!reader.EndOfStream)
                        Instance.Add(new TextEntry(reader.ReadLine()));
                }
            }
        }

    }
}
