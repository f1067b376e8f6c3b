using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace IrisPda.Data
{
    /// <summary>
    /// The map tile settings the desktop (IrisMobileSync) wrote beside the map cache it sent to the handheld:
    /// file IrisPda.Map.Config in the map folder, a serialised List&lt;MapSetting&gt;. Read only on the handheld.
    /// </summary>
    public class MapSettings
    {
        // singleton instance
        static MapSettings m_instance;

        public static MapSettings Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = LoadFromFile(FullFileName);
                }
                return m_instance;
            }
        }

        public static void DisposeInstance()
        {
            if (m_instance != null)
            {
                m_instance = null;
            }
        }

        public List<MapSetting> Items = new List<MapSetting>();

        public MapSetting SettingByProviderId(int providerid)
        {
            foreach (MapSetting mapset in this.Items)
            {
                if (mapset.ProviderId == providerid)
                {
                    return mapset;
                }
            }

            return null;
        }

        /// <summary>
        /// A missing file gives an empty list.
        /// </summary>
        public static MapSettings LoadFromFile(string filename)
        {
            MapSettings ret = new MapSettings();
            if (File.Exists(filename))
            {
                using (FileStream myFile = new FileStream(filename, FileMode.Open, FileAccess.Read))
                {
                    XmlSerializer xmlSer = new XmlSerializer(typeof(List<MapSetting>));
                    ret.Items = (List<MapSetting>)xmlSer.Deserialize(myFile);
                }
            }
            return ret;
        }

        /// <summary>
        /// The map folder of the settings (the map cache), else the program folder.
        /// </summary>
        public static string FullFileName
        {
            get
            {
                string folder = Settings.Instance.MapFolder;
                if (String.IsNullOrEmpty(folder))
                    return ProgramFolder.PathOf(DefaultFileName);
                return Path.Combine(folder, DefaultFileName);
            }
        }

        public static string DefaultFileName
        {
            get
            {
                return "IrisPda.Map.Config";
            }
        }
    }
}
