using System;
using System.IO;
using OpenNETCF.Desktop.Communication;
using Iris.SyncProvider.Properties;

namespace Iris.SyncProvider
{
    /// <summary>
    /// Finds and copies files on the Windows Mobile device over RAPI (ActiveSync/Windows Mobile
    /// Device Center). The mobile program and its files (IrisPda.sdf, IrisPda.exe.config,
    /// TextPhrases.txt, ...) live in \Program Files\IrisMobile, or in \Program Files\IrisMobileDev
    /// for a development install.
    /// </summary>
    public static class CeFileManager
    {
        private const string ProgramFilesFolder = @"\Program Files\";

        /// <summary>
        /// Looks for the file in the mobile program folders. Returns false when no device is
        /// connected or the file is in neither folder; otherwise filePath gets its device path.
        /// </summary>
        public static bool FindFileInMobile(string fileName, ref string filePath)
        {
            using (RAPI rapi = new RAPI())
            {
                if (!rapi.DevicePresent)
                {
                    return false;
                }
                rapi.Connect();
                foreach (string folder in new string[] { Resources.IrisMobileFolder, Resources.IrisMobileDevFolder })
                {
                    string devicePath = ProgramFilesFolder + folder + @"\" + fileName;
                    if (rapi.DeviceFileExists(devicePath))
                    {
                        filePath = devicePath;
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Copies a device file to the desktop, replacing the desktop file.
        /// </summary>
        public static void CopyFileFromPdaToDesktop(string deviceFileName, string desktopFileName)
        {
            using (RAPI rapi = new RAPI())
            {
                rapi.Connect();
                rapi.CopyFileFromDevice(desktopFileName, deviceFileName, true);
            }
        }

        /// <summary>
        /// Copies a desktop file to the device, replacing the device file.
        /// </summary>
        public static void CopyFromDesktopToPda(string desktopFileName, string deviceFileName)
        {
            using (RAPI rapi = new RAPI())
            {
                rapi.Connect();
                rapi.CopyFileToDevice(desktopFileName, deviceFileName, true);
            }
        }

        /// <summary>
        /// The device's name (registry HKLM\Ident, value Name), or an empty string.
        /// </summary>
        public static string GetDeviceName()
        {
            CERegistryKey key = CERegistry.LocalMachine.OpenSubKey("Ident", false);
            if (key == null)
            {
                return string.Empty;
            }
            using (key)
            {
                return Convert.ToString(key.GetValue("Name", string.Empty));
            }
        }
    }
}
