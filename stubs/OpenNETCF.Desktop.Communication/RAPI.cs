// Stand-in for OpenNETCF.Desktop.Communication (RAPI over ActiveSync). The handheld is a folder on this
// machine named by the environment variable IRIS_DEVICE_DIR; device paths such as \My Documents\x.cab map
// below it. File copies are real. CreateProcess runs nothing: it records the command line in
// CreateProcess.log in the device folder, and for the device's cab installer (wceload.exe) it consumes
// the cab as the device does.
using System;
using System.IO;

namespace OpenNETCF.Desktop.Communication
{
    public enum SystemFolders
    {
        Personal,
        CSIDL_MYDOCUMENTS
    }

    public class RAPI : IDisposable
    {
        public const string DeviceFolderVariable = "IRIS_DEVICE_DIR";

        private bool connected;

        internal static string DeviceRoot
        {
            get { return Environment.GetEnvironmentVariable(DeviceFolderVariable); }
        }

        internal static string LocalPath(string devicePath)
        {
            string relative = devicePath.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar).TrimStart(Path.DirectorySeparatorChar);
            return Path.Combine(DeviceRoot, relative);
        }

        public bool DevicePresent
        {
            get { return !String.IsNullOrEmpty(DeviceRoot) && Directory.Exists(DeviceRoot); }
        }

        public bool Connected
        {
            get { return connected; }
        }

        public void Connect()
        {
            if (!DevicePresent)
                throw new InvalidOperationException("No device is connected.");
            connected = true;
        }

        public void Disconnect()
        {
            connected = false;
        }

        public string GetDeviceSystemFolderPath(SystemFolders folder)
        {
            return @"\My Documents";
        }

        public void CopyFileToDevice(string localFileName, string remoteFileName, bool overwrite)
        {
            string target = LocalPath(remoteFileName);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(localFileName, target, overwrite);
        }

        public void CopyFileFromDevice(string localFileName, string remoteFileName, bool overwrite)
        {
            File.Copy(LocalPath(remoteFileName), localFileName, overwrite);
        }

        public bool DeviceFileExists(string remoteFileName)
        {
            return File.Exists(LocalPath(remoteFileName));
        }

        public void CreateProcess(string applicationName, string commandLine)
        {
            File.AppendAllText(Path.Combine(DeviceRoot, "CreateProcess.log"), applicationName + " " + commandLine + Environment.NewLine);
            if (Path.GetFileName(applicationName.Replace('\\', '/')).Equals("wceload.exe", StringComparison.OrdinalIgnoreCase))
            {
                int start = commandLine.IndexOf('"');
                int end = commandLine.LastIndexOf('"');
                string cab = start >= 0 && end > start ? commandLine.Substring(start + 1, end - start - 1) : commandLine.Trim();
                File.Delete(LocalPath(cab));
            }
        }

        public void Dispose()
        {
            Disconnect();
        }
    }
}
