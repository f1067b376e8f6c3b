/*
 * Runs the installer program's entry point from a temporary work folder that holds three cab
 * files, each containing only its own name. It then checks which installers were started, using
 * the CreateProcess.log the run writes in the device folder that IRIS_DEVICE_DIR names.
 */
using System;
using System.IO;
using IrisMobileSync;
using Xunit;

namespace Iris.Tests
{
    public class InstallerTests
    {
        private static int RunInstaller(params string[] args)
        {
            // Main is reached through the entry point of the assembly that holds CabInstaller. The
            // arguments array is wrapped as Main's single parameter, and the result is cast to int
            // as the exit code.
            return (int)typeof(CabInstaller).Assembly.EntryPoint.Invoke(null, new object[] { args });
        }

        [Fact]
        public void SilentInstallCopiesEachCabToTheDeviceAndRunsItsInstaller()
        {
            string work = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string device = Path.Combine(work, "device");
            Directory.CreateDirectory(device);
            string[] cabs = { "NETCFv35.wm.armv4i.cab", "sqlce.ppc.wce5.armv4i.cab", "IrisMobile.cab" };
            foreach (string cab in cabs)
                File.WriteAllText(Path.Combine(work, cab), cab);
            string oldDirectory = Environment.CurrentDirectory;
            try
            {
                Environment.CurrentDirectory = work;
                Environment.SetEnvironmentVariable("IRIS_DEVICE_DIR", null);
                // With IRIS_DEVICE_DIR unset the run returns 1; after it is set, the same call
                // returns 0.
                Assert.Equal(1, RunInstaller(@"\s"));

                Environment.SetEnvironmentVariable("IRIS_DEVICE_DIR", device);
                Assert.Equal(0, RunInstaller(@"\s"));

                string[] started = File.ReadAllLines(Path.Combine(device, "CreateProcess.log"));
                Assert.Equal(cabs.Length, started.Length);
                for (int i = 0; i < cabs.Length; i++)
                    Assert.Contains(cabs[i], started[i]);
                Assert.Empty(Directory.GetFiles(Path.Combine(device, "My Documents")));

                // a database engine whose key holds no build number is installed again
                File.WriteAllText(Path.Combine(device, "Registry.txt"), "[Software\\Microsoft\\Microsoft SQL Server Compact Edition\\v3.5]\nLang=1033\n");
                Assert.Equal(0, RunInstaller(@"\s"));
                Assert.Contains(cabs[1], File.ReadAllLines(Path.Combine(device, "CreateProcess.log"))[cabs.Length + 1]);
            }
            finally
            {
                Environment.CurrentDirectory = oldDirectory;
                Environment.SetEnvironmentVariable("IRIS_DEVICE_DIR", null);
            }
        }
    }
}
