/*
 * Installs CAB packages on a Windows CE device over an OpenNETCF RAPI connection. The .NET Compact
 * Framework 3.5 and SQL Server Compact 3.5 runtimes are installed only when a device registry
 * check finds them missing, and the application CAB is installed last. InstallAllOnDevice owns the
 * connection: it waits for it to come up, runs the checks and installs in that order, stops at the
 * first failure and disconnects at the end. InstallOnDevice copies each CAB to the device, starts
 * wceload on it, and waits until the copied file is gone.
 */
using System;
using System.Text;
using OpenNETCF.Desktop.Communication;
using System.IO;
using System.Deployment.Internal;
using System.Windows.Forms;
using StringBuilder = System.Text.StringBuilder;
using Microsoft.ApplicationBlocks.ExceptionManagement;
using System.Threading;

namespace IrisMobileSync
{
    public enum InstallType
    {
        Prerequisite, IrisBGmobile
    }
    
    public static class CabInstaller
    {
        /// <summary>
        /// These are bare file names, so File.Exists and the copy resolve them against the desktop
        /// process's current directory.
        /// </summary>
        private const string CAB_CF35 = "NETCFv35.wm.armv4i.cab";   
        private const string CAB_SQL35 = "sqlce.ppc.wce5.armv4i.cab";
        private const string CAB_IRISMOBILE = "IrisMobile.cab";
        private const string SETUP_IRISBGMOBILE = "PelroViaMobileSetup.exe";

        public static bool InstallAllOnDevice(out string errorMessage) 
        {
            // The default of 60 seconds serves both as the connect deadline and as the wait limit
            // for each InstallOnDevice call.
            return InstallAllOnDevice(out errorMessage, 60);
        }

        public static bool InstallAllOnDevice(out string errorMessage, int timeoutSeconds)
        {
            RAPI cr = new RAPI();

            try
            {
                // Connect is retried every 500 ms until it succeeds or the deadline passes, so the
                // 60-second default allows about 120 attempts before the timeout message is
                // returned.
                DateTime connectDeadline = DateTime.Now.AddSeconds(timeoutSeconds);
                while (!cr.Connected)
                {
                    if (DateTime.Now > connectDeadline)
                    {
                        errorMessage = "Could not connect to the device (timeout)!";
                        return false;
                    }
                    cr.Connect();
                    if (!cr.Connected) Thread.Sleep(500);
                }
                                               
                errorMessage = string.Empty;
                
                bool success = true;

                // Order matters here: the runtimes go on before the application CAB. A failed
                // runtime install returns at once with its message, and the application is then
                // not installed.
                if (!DotNet35_IsInstalled())
                {
                    success = InstallOnDevice(cr, new string[] { CAB_CF35 }, out errorMessage, false, timeoutSeconds);
                    if (!success) return false;
                }

                if (!SqlCE35_SP2_IsInstalled())
                {
                    success = InstallOnDevice(cr, new string[] { CAB_SQL35 }, out errorMessage, false, timeoutSeconds);
                    if (!success) return false;
                }

                return InstallOnDevice(cr, new string[] { CAB_IRISMOBILE }, out errorMessage, false, timeoutSeconds);
            }
            finally
            {
                // The finally block disconnects on every exit path, including the connect timeout
                // and exceptions thrown by the registry checks.
                if (cr != null && cr.Connected)
                {
                    cr.Disconnect();
                }
            }
        }

        /// <summary>
        /// Verify Sql server ce 3.5 SP2 is installed
        /// </summary>
        /// <returns>true if Sql server ce 3.5 SP2 is installed</returns>        
        public static bool SqlCE35_SP2_IsInstalled()
        {
            // BuildMajor must equal 8080 exactly. A missing key returns false, a missing value
            // defaults to 0 and returns false, and any other build, higher or lower, also counts
            // as not installed, so the SQL CAB is installed again.
            const int BuildNumberSP2 = 8080; //=3.5 SP2
            const string registryPath = @"Software\Microsoft\Microsoft SQL Server Compact Edition\v3.5";

            CERegistryKey localMachine = OpenNETCF.Desktop.Communication.CERegistry.LocalMachine;
            CERegistryKey sqlCeRegistry = localMachine.OpenSubKey(registryPath, false);                                       

            if (sqlCeRegistry == null)
            {
                //sql ce is not installed
                return false;
            }

            object version = sqlCeRegistry.GetValue("BuildMajor", 0);            
            sqlCeRegistry.Close();
            
            return (Convert.ToUInt32(version) == BuildNumberSP2);
        }



        public static bool DotNet35_IsInstalled()
        {
            const string registryPath = @"Software\Microsoft\.NETCompactFramework";

            CERegistryKey localMachine = OpenNETCF.Desktop.Communication.CERegistry.LocalMachine;
            CERegistryKey key = localMachine.OpenSubKey(registryPath, false);

            if (key == null)
            {
                //NETCF V3.5 is not installed
                return false;
            }

            // Versions are read from the value names, not the values, and any name beginning with
            // 3.5 counts as installed.
            string[] availableVersions = key.GetValueNames();
            key.Close();

            foreach (string version in availableVersions)
            {
                if (version.StartsWith("3.5")) return true;
            }

            return false;
        }

        private static bool InstallOnDevice(RAPI cr, string[] cabFilenames, out string errorMessage, bool silent, int timeoutSeconds)
        {
            errorMessage = string.Empty;
            try
            {
                // Each CAB is copied into the device's Personal folder, overwriting any file of
                // the same name there.
                string destPath = cr.GetDeviceSystemFolderPath(SystemFolders.Personal);

                // The deadline starts once, before the loop, so with several CABs the
                // timeoutSeconds budget covers all of them together rather than each one.
                DateTime timeout = DateTime.Now;
                
                foreach (string cabFilename in cabFilenames)
                {
                    if (!File.Exists(cabFilename))
                    {
                        errorMessage = string.Format("Could not locate installation file {0}!", cabFilename);
                        return false;
                    }

                    string cabFileNameOnly = Path.GetFileName(cabFilename);
                    string remoteCABfilename = Path.Combine(destPath, cabFileNameOnly);
                    cr.CopyFileToDevice(cabFilename, remoteCABfilename, true);

                    // The silent flag adds /noui so wceload runs without prompts. The callers here
                    // pass false, so the user answers prompts on the device.
                    if (silent)
                        cr.CreateProcess(@"\Windows\wceload.exe", "/noui \"" + remoteCABfilename + "\"");
                    else
                        cr.CreateProcess(@"\Windows\wceload.exe", " \"" + remoteCABfilename + "\"");

                    // The pause gives wceload time to start before polling begins. The loop treats
                    // the CAB vanishing from the device as the install being finished, checking
                    // every 500 ms until the deadline.
                    Thread.Sleep(1500);

                    while (cr.DeviceFileExists(remoteCABfilename))
                    {
                        Thread.Sleep(500);
                        if (timeout.AddSeconds(timeoutSeconds) < DateTime.Now)
                        {
                            errorMessage = "The installation was not completed! (timout)!";
                            return false;
                        }
                    }
                }               
                return true;
            }
            catch (Exception exc)
            {
                // Any exception from getting the folder, copying or starting the process is
                // published through the exception management block and reported as a failed
                // install rather than thrown on.
                errorMessage = exc.Message;
                ExceptionManager.Publish(exc);
                return false;
            }
        }
    }
}
