/*
 * Keeps one shared, per-collection set of map provider settings in memory and stores it as XML
 * under the user's application data folder. Instance caches one object together with the
 * collection ID it was loaded for, and reloads from that collection's file whenever a different ID
 * is requested. The file path is built from the static collection ID, so Instance must run first,
 * and Save always writes to the most recently requested collection. Lookups walk the item list and
 * return the first match or null.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;


namespace IrisPda.Data
{
    [XmlRoot("MapSettings")]
    [XmlInclude(typeof(MapSetting))]
    public class MapSettings
    {
        #region - Private Members -

        // singleton instance
        static MapSettings m_instance;

        /// <summary>
        /// Collection whose file backs m_instance; it also drives FullFileName and stays 0 until
        /// Instance is first called.
        /// </summary>
        static int m_InstanceCollectionId;

        #endregion

        #region - Public Properties -

        public static int CollectionId
        {
            get
            {
                return m_InstanceCollectionId;
            }
        }
        #endregion

        #region - Construktor -

        /// <summary>
        /// Switching to another ID drops the old object without saving it, so its unsaved changes
        /// are not seen by later Instance calls.
        /// </summary>
        public static MapSettings Instance(int collectionID)
        {
            if (m_instance == null || m_InstanceCollectionId != collectionID)
            {
                m_InstanceCollectionId = collectionID;
                m_instance = LoadFromFile();
            }

            return m_instance;
        }

        /// <summary>
        /// Only the object is cleared and the ID stays, so the next Instance call reloads from disk
        /// even for the same ID.
        /// </summary>
        public static void DisposeInstance()
        {
            if (m_instance != null)
            {
                m_instance = null;
            }
        }

        #endregion

        #region - Class Zeugs -

        /// <summary>
        /// The only state written to disk: SaveToFile and LoadFromFile write and read just this
        /// list.
        /// </summary>
        [XmlArrayItem("MapSettingItem")]
        [XmlArray("MapSettingItems")]
        public List<MapSetting> Items = new List<MapSetting>();

        public MapSettings()
        {
        }
        public void Save()
        {
            SaveToFile(FullFileName);
        }

        /// <summary>
        /// Creates any missing folders first, then FileMode.Create replaces an existing file, so
        /// the file holds exactly the current items.
        /// </summary>
        public void SaveToFile(string filename)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(filename));

            using (FileStream myFile = new FileStream(filename, FileMode.Create))
            {
                XmlSerializer xmlSer = new XmlSerializer(typeof(List<MapSetting>));

                xmlSer.Serialize(myFile, this.Items);

                myFile.Flush();
                myFile.Close();
            }
        }



        /// <summary>
        /// Returns the first item with that ID, so when IDs repeat, later duplicates are never
        /// returned.
        /// </summary>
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
        /// Uses culture-sensitive CompareTo and returns the first item whose name compares equal; a
        /// null argument never matches.
        /// </summary>
        public MapSetting SettingByProviderName(string providername)
        {
            foreach (MapSetting mapset in this.Items)
            {
                if (mapset.ProviderName.CompareTo(providername) == 0)
                {
                    return mapset;
                }
            }

            return null;
        }
        // Loads the MapSettings from the file. If the file does not exist
        // a new, empty MapSettings instance is returned
        public static MapSettings LoadFromFile(string filename)
        {
            if (File.Exists(filename))
            {
                MapSettings ret = new MapSettings();
                using (FileStream myFile = new FileStream(filename, FileMode.Open))
                {
                    XmlSerializer xmlSer = new XmlSerializer(typeof(List<MapSetting>));
                    // The file's root must match a serialized List<MapSetting>; malformed XML
                    // makes Deserialize throw, and this method does not catch it.
                    ret.Items = (List<MapSetting>)xmlSer.Deserialize(myFile);
                }

                return ret;
            }
            else
                return new MapSettings();
        }

        // Loads the MapSettings from the file. If the file does not exist
        // a new, empty MapSettings instance is returned
        public static MapSettings LoadFromFile()
        {
            return LoadFromFile(FullFileName);
        }

        /// <summary>
        /// Example: with collection 7, the path is the ApplicationData folder, then the fixed
        /// vendor folders, MobileSync, 7 and IrisPda.Map.Config, each joined by the platform
        /// separator.
        /// </summary>
        public static string FullFileName
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + String.Format(@"{0}Fabrikam{0}Iris3{0}MobileSync{0}{1}{0}", Path.DirectorySeparatorChar, m_InstanceCollectionId) + DefaultFileName;
            }
        }

        public static string DefaultFileName
        {
            get
            {
                return "IrisPda.Map.Config";
            }
        }
        #endregion
    }
}
