/*
 * Reads the appSettings key/value pairs of the mobile app's config file into an editable
 * dictionary, then writes them back. Depending on the upload mode, it uses the CE device file
 * calls or plain file I/O next to a given path. LoadConfigFile must succeed before
 * CopyConfigFileToPda or ImageSync, because both check a loaded flag. The loader fills
 * MobileSettings once, and later calls return at once. In device mode the load step also finds and
 * records the device path that the write step targets.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using Iris.SyncProvider.Properties;

namespace Iris.SyncProvider
{
    /// <summary>
    /// Manages the copy of the config file from dekstop to pda and vice versa
    /// </summary>
    public class ConfigFileManager
    {
        /// <summary>
        /// Set only after a file was parsed, so later loads return early and MobileSettings is
        /// filled at most once per instance.
        /// </summary>
        private bool m_configfileloaded = false;
        /// <summary>
        /// Keys come from the key attributes of the add elements; a duplicate key in the file makes
        /// Dictionary.Add throw during loading.
        /// </summary>
        public IDictionary<String, String> MobileSettings = new Dictionary<string,string>();

        /// <summary>
        /// In device mode this stays empty until LoadConfigFile finds the file on the device.
        /// </summary>
        private string m_PdaFilename = string.Empty;
        private UploadMode m_UploadMode;

        public ConfigFileManager(UploadMode uploadmode, string filepath)
        {
            m_UploadMode= uploadmode;
            // In any mode other than a device, the file is expected in the same folder as
            // filepath, e.g. a filepath of C:\Sync\data.db gives C:\Sync\IrisPda.exe.config.
            if (m_UploadMode!= UploadMode.WinCeDevice)
            {
                m_PdaFilename = Path.Combine(Path.GetDirectoryName(filepath), "IrisPda.exe.config");
            }
        }
        
        public bool LoadConfigFile(bool failOnNotFound)
        {
            if (m_configfileloaded)
            {
                return true;
            }

            // GetTempFileName creates an empty file; deleting it keeps only a unique path for the
            // device copy to land on.
            string localpath = Path.GetTempFileName();
            File.Delete(localpath);

            // load the config file and populate the MobileSettings dictionary

            if (m_UploadMode == UploadMode.WinCeDevice)
            {
                string configFilePath = string.Empty;
                if (CeFileManager.FindFileInMobile("IrisPda.exe.config", ref configFilePath))
                {
                    // copy the config file from pda to desktop
                    CeFileManager.CopyFileFromPdaToDesktop(configFilePath, localpath);

                    // now load the xml file in xmldocument and place those values in the mobilesettings
                    XmlDocument xmldoc = new XmlDocument();
                    // With no resolver, loading does not fetch external DTDs or entities.
                    xmldoc.XmlResolver = null;
                    xmldoc.Load(localpath);

                    // Only add elements under configuration/appSettings are read; each needs both
                    // key and value attributes, otherwise the attribute lookup gives null and
                    // .Value throws.
                    XmlNodeList nodes =  xmldoc.SelectNodes("//configuration/appSettings/add");
                    if(nodes!=null)
                    {
                        foreach (XmlNode node in nodes)
                        {
                            MobileSettings.Add(node.Attributes["key"].Value, node.Attributes["value"].Value);
                        }
                    }
                    
                    m_configfileloaded = true;
                    // Kept so that CopyConfigFileToPda writes back to where the file was found.
                    m_PdaFilename = configFilePath;
                }
                else
                {
                    // When failOnNotFound is false, a missing file is reported as false and the
                    // loaded flag stays unset.
                    if (failOnNotFound)
                    {
                        throw new System.IO.FileNotFoundException(Resources.ConfigFileNotFound);
                    }
                    return false;
                }
            }
            else
            {
                if (File.Exists(m_PdaFilename))
                {
                    // now load the xml file in xmldocument and place those values in the mobilesettings
                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.XmlResolver = null;
                    xmldoc.Load(m_PdaFilename);

                    XmlNodeList nodes = xmldoc.SelectNodes("//configuration/appSettings/add");
                    if (nodes != null)
                    {
                        foreach (XmlNode node in nodes)
                        {
                            MobileSettings.Add(node.Attributes["key"].Value, node.Attributes["value"].Value);
                        }
                    }
                    m_configfileloaded = true;
                }
                else
                {
                    if (failOnNotFound)
                    {
                        throw new System.IO.FileNotFoundException(Resources.ConfigFileNotFound);
                    }
                    return false;
                }
            }
            // Removes the desktop copy pulled from the device; in other modes nothing was written
            // to this path.
            if (File.Exists(localpath))
            {
                File.Delete(localpath);
            }
            return true;
        }

        /// <summary>
        /// Builds the file from scratch, so it holds only configuration/appSettings with one add
        /// element per dictionary entry, written in the dictionary's enumeration order; other
        /// sections of the loaded file are not carried over.
        /// </summary>
        private void SaveConfigFile(string localpath)
        {
            //create a xml file manually , so that we maintain the ordering of the keys
            XmlTextWriter xw = new XmlTextWriter(localpath,Encoding.UTF8);
            xw.WriteStartDocument();
            xw.WriteStartElement("configuration");
            xw.WriteStartElement("appSettings");
            foreach (KeyValuePair<string,string> node in MobileSettings)
            {
                xw.WriteStartElement("add");
                xw.WriteStartAttribute("key",string.Empty);
                xw.WriteString(node.Key);
                xw.WriteEndAttribute();
                xw.WriteStartAttribute("value",string.Empty);
                xw.WriteString(node.Value);
                xw.WriteEndAttribute();
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
            xw.WriteEndElement();
            xw.Close();
        }

        private void CheckLoaded()
        {
            if (!m_configfileloaded)
            {
                throw new FileNotFoundException(Resources.ConfigFileNotLoaded);
                
            }
        }
        
        public void CopyConfigFileToPda()
        {
            // Throws unless LoadConfigFile succeeded, which also ensures that a device path is
            // known in device mode.
            CheckLoaded();
            string localpath = Path.GetTempFileName();
            File.Delete(localpath);

            SaveConfigFile(localpath);
            if(m_UploadMode== UploadMode.WinCeDevice)
            {
                CeFileManager.CopyFromDesktopToPda(localpath,m_PdaFilename);
                
            }
            else
            {
                // Overwrites any existing file at the target.
                File.Copy(localpath, m_PdaFilename, true);
            }

            if (File.Exists(localpath))
            {
                File.Delete(localpath);
            }
        }

        public ImageSyncMode ImageSync
        {
            get
            {
                CheckLoaded();
                // Parsing ignores case; a missing SyncImages key throws KeyNotFoundException and
                // an unknown name throws ArgumentException.
                return (ImageSyncMode)Enum.Parse(typeof(ImageSyncMode), MobileSettings["SyncImages"],true);
            }
            set
            {
                CheckLoaded();
                // Stores the enum name, which the getter parses back; the change reaches the file
                // only through CopyConfigFileToPda.
                MobileSettings["SyncImages"] = value.ToString();
            }
        }

    }
}
