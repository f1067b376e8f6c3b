/*
 * Brings a connected handheld up to the runtime, database engine and field application it needs by
 * copying installer cabinets from the desktop onto the device and launching the device's installer
 * on each. InstallAllOnDevice opens one RAPI connection and reads the device registry. It installs
 * the runtime and the database engine only when their checks fail, then installs the application
 * cab, stopping at the first failure. Each install waits until the copied cab is gone from the
 * device or the timeout passes, and the connection is closed in every case.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using OpenNETCF.Desktop.Communication;


using Evrinor.Common;
namespace IrisMobileSync
{
    public static class CabInstaller
    {
        private const string CAB_CF35 = "NETCFv35.wm.armv4i.cab";
        private const string CAB_SQL35 = "sqlce.ppc.wce5.armv4i.cab";
        private const string CAB_IRISMOBILE = "IrisMobile.cab";
        private const string SETUP_IRISBGMOBILE = "IrisBGMobileSetup.exe";

        public static bool InstallAllOnDevice(out String errorMessage)
        {
            // Gives each call to the install helper a 60-second limit, and each such call carries
            // one cab.
            return InstallAllOnDevice(out errorMessage, 60);
        }

        public static bool InstallAllOnDevice(out String errorMessage, int timeoutSeconds)
        {
            RAPI cr = new RAPI();

            bool retVal;

            try
            {
                DateTime connectDeadline = DateTime.Now.AddSeconds(timeoutSeconds);
                while (!cr.Connected)
                {
                    if (connectDeadline < DateTime.Now)
                    {
                        errorMessage = "Could not connect to the device (timeout)!";
                        return false;
                    }

                    try
                    {
                        cr.Connect(true, timeoutSeconds);
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError(ex);
                    }
                }

                // errorMessage must be set before any exit; the install calls overwrite it, and it
                // stays empty when every step succeeds.
                errorMessage = String.Empty;
                retVal = true;

                // Order matters: the runtime goes on before the database engine and the
                // application. A failed step returns false at once, carrying that step's message.
                if (!DotNet35_IsInstalled())
                {
                    retVal = InstallOnDevice(cr, new string[] {CAB_CF35}, out errorMessage, false, timeoutSeconds);

                    if (retVal == false)
                        return false;

                }

                if (!SqlCE35_SP2_IsInstalled())
                {
                    retVal = InstallOnDevice(cr, new string[] {CAB_SQL35}, out errorMessage, false, timeoutSeconds);

                    if (retVal == false)
                        return false;

                }

                // The application cab is installed on every run, even when it is already present,
                // and its result becomes the return value.
                retVal = InstallOnDevice(cr, new string[] {CAB_IRISMOBILE}, out errorMessage, false, timeoutSeconds);
            }
            finally
            {
                // Runs on early returns and on exceptions alike, so the device is not left
                // connected.
                if (cr != null && cr.Connected)
                    cr.Disconnect();
            }

            return retVal;
        }



        /// <summary>
        /// Only a BuildMajor of exactly 8080 counts as installed; a missing key gives false, and a
        /// missing value defaults to 0, which also gives false.
        /// </summary>
        public static bool SqlCE35_SP2_IsInstalled()
        {
            CERegistryKey key = CERegistry.LocalMachine.OpenSubKey("Software\\Microsoft\\Microsoft SQL Server Compact Edition\\v3.5", false);

            if (key == null)
                return false;

            uint major = (uint)key.GetValue("BuildMajor", 0u);
            key.Close();

            return (major == 8080);
        }

        /// <summary>
        /// Counts the runtime as present when any value name under the key begins with "3.5"; keys
        /// holding only other versions give false.
        /// </summary>
        public static bool DotNet35_IsInstalled()
        {
            CERegistryKey key = CERegistry.LocalMachine.OpenSubKey("Software\\Microsoft\\.NETCompactFramework", false);

            if (key == null)
                return false;

            string[] keyNames = key.GetValueNames();
            key.Close();

            foreach (string str in keyNames)
                if (str.StartsWith("3.5"))
                    return true;

            return false;
        }

        /// <summary>
        /// Any exception is logged and turned into false with its message, so callers only ever see
        /// a bool and the text.
        /// </summary>
        private static bool InstallOnDevice(RAPI cr, string[] cabFilenames, out String errorMessage, bool silent, int timeoutSeconds)
        {
            errorMessage = String.Empty;
            try
            {
                //Werden unter "Eigene Dateien" auf dem Device abgespeichert
                String mydocuments = cr.GetDeviceSystemFolderPath(SystemFolders.CSIDL_MYDOCUMENTS);

                DateTime timeout = DateTime.Now;

                // Relative names resolve against the process's current directory, so the cabs must
                // sit there. Each copy goes into the device's My Documents folder and overwrites
                // an older copy.
                foreach (string cabFilename in cabFilenames)
                {
                    //Überprüfen, die Lokalisierung
                    if (!File.Exists(cabFilename))
                    {
                        errorMessage = String.Format("Could not locate installation file {0}!", cabFilename);
                        return false;
                    }

                    //Kopieren die Installationsdateien auf die Geräte
                    string file = Path.GetFileName(cabFilename);
                    string fileDev = Path.Combine(mydocuments, file);
                    cr.CopyFileToDevice(cabFilename, fileDev, true);

                    //Installation starten
                    if (silent)
                        cr.CreateProcess(@"\Windows\wceload.exe", @"/noui """ + fileDev +@"""");
                    else
                        cr.CreateProcess(@"\Windows\wceload.exe", @" """ + fileDev + @"""");

                    //Warten bis der Prozess abgeschlossen ist!
                    Thread.Sleep(1500);

                    // After a 1.5 s start-up pause, polls every 500 ms and treats the copied
                    // file's disappearance as the sign that installation finished.
                    while (cr.DeviceFileExists(fileDev))
                    {
                        Thread.Sleep(500);

                        // The deadline is fixed once before the loop, so timeoutSeconds covers all
                        // files together: with 60 seconds and three cabs, the third gets only what
                        // the first two left.
                        if (timeout.AddSeconds(timeoutSeconds) < DateTime.Now)
                        {
                            errorMessage = "The installation was not completed! (timout)!";
                            return false;
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                Logger.LogError(ex);
                return false;
            }
        }
    }
}
