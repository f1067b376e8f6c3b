/*
 * Keeps a most-recent-first history of opened cultivations as one shared list, stored as XML in
 * the program folder. Load replaces the shared instance when the file exists and parses. Save
 * writes whatever Instance holds at that moment. AddItem keeps entries unique by AccId and trims
 * the list to MaxCount.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

namespace IrisPda.Data
{
	public class OpenedCultivations : System.ComponentModel.BindingList<OpenedCultivation>
	{
		static string filename = "OpenedCultivations.xml";
		public static int MaxCount = 40; 

        private static OpenedCultivations m_instance;
        public static OpenedCultivations Instance
        {
            get
            {
                // The instance is created here lazily and empty. Load assigns m_instance directly,
                // so calling Save before Load overwrites the file with an empty list.
                if ( m_instance == null)
                {
                    m_instance = new OpenedCultivations();
                }
                return m_instance;
            }
        }

        public static void Save()
        {
			XmlSerializer xs = new XmlSerializer( typeof( OpenedCultivations ) ,"http://tempuri.org");
			TextWriter tw = new StreamWriter(ProgramFolder.PathOf(filename), false);
			xs.Serialize( tw, Instance );
			tw.Close();

		}

		public static void Load()
		{
			if (File.Exists(ProgramFolder.PathOf(filename)))
			{
                XmlSerializer xs = new XmlSerializer(typeof(OpenedCultivations), "http://tempuri.org");
				using ( TextReader tr = new StreamReader( ProgramFolder.PathOf(filename) ) )
				{
					try 
					{ 
						OpenedCultivations list = (OpenedCultivations)xs.Deserialize(tr);
						m_instance = list; 
					}
					catch ( InvalidOperationException ioe )
					{
						// After this message the previous instance stays in place.
						MessageBox.Show("Error reading cultivation history file:" + ioe.Message);			
					}
				}
			}

		}

        public void AddItem( OpenedCultivation ANewItem )
        {
            int i = IndexOfAccId( ANewItem.AccId );

            if ( i != -1 ) // already there
                this.RemoveAt(i);

            // With 40 items, adding a new AccId gives 41 at this point and the last item is then
            // dropped. Re-adding an existing AccId removes the old entry first, so the count is
            // unchanged.
            this.Insert( 0, ANewItem ); // put at top

            // keep the list short
            if (this.Count > MaxCount )
                this.RemoveAt( this.Count - 1);
        }

        public int IndexOfAccId( int _AccId )
        {
            for(int i=0; i < this.Count; i++)
            {
                // The first match wins; AddItem keeps AccIds unique, so there is at most one.
                if ( this.Items[i].AccId == _AccId )
                    return i;
            }
            return -1;
        }
	}
}
