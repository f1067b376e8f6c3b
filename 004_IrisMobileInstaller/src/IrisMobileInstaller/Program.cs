/*
 * A desktop entry point that installs the mobile software on a connected Windows CE device. It
 * reads the silent flag and asks for confirmation unless silent. It checks over RAPI that a device
 * is present, then hands the work to CabInstaller.InstallAllOnDevice and turns the result into a
 * process exit code. All messages go through ShowMessage, which shows nothing in silent mode.
 */
using System;
using System.Windows.Forms;
using OpenNETCF.Desktop.Communication;
using IrisMobileSync;

namespace IrisMobileInstaller
{
    internal class Program
    {
        private static int Main(string[] args)
        {
            // Only an argument exactly equal to \s turns on silent mode, and all other arguments
            // are ignored.
            bool silentInstall = false;
            foreach (string arg in args)
            {
                if (arg == @"\s")
                {
                    silentInstall = true;
                }
            }
        
            try
            {
                // In silent mode the prompt is skipped. Cancel or closing the dialog exits with 0,
                // the same code as a successful install.
                if (!silentInstall && MessageBox.Show("We recommend that you install PelroVia mobile on the storage card, if this is available.\n\nPlease follow instructions on the device!\n\nClick OK to continue.",
                            "Install PelroVia on device", 
                            MessageBoxButtons.OKCancel, 
                            MessageBoxIcon.Asterisk) != DialogResult.OK)
                {
                    return 0;
                }
                
                // This connection only tests whether a device is present and is closed before
                // installing, because InstallAllOnDevice opens and closes its own RAPI connection.
                RAPI cr = new RAPI();
                if (!cr.DevicePresent)
                {
                    ShowMessage("Device is not connected!", silentInstall);
                    return 1;
                }
                cr.Disconnect();

                string errorMessage;
                // The exit codes are 0 for success or cancel, 1 for no device, 2 for a failed
                // install with the installer's message appended, and 9 for an unexpected
                // exception.
                bool success = CabInstaller.InstallAllOnDevice(out errorMessage);
                if (success)
                {
                    ShowMessage("Installation of PelroVia mobile on was successful!", silentInstall);
                    return 0;
                }
                else
                {
                    ShowMessage("Installation of PelroVia mobile on was failed!\n" + errorMessage, silentInstall);
                    return 2;
                }
            }
            catch (Exception exc)
            {
                ShowMessage("Unhandled exception during installation of PelroVia mobile. Installation failed!\n" + exc.Message, silentInstall, true);
                return 9;
            }
        }

        /// <summary>
        /// The third flag only chooses the error icon over the information icon and writes nothing
        /// anywhere.
        /// </summary>
        private static void ShowMessage(string message, bool silentmode, bool writeToExceptionLogg)
        {
            if (!silentmode)
            {
                if (writeToExceptionLogg)
                {
                    MessageBox.Show(message, "PelroVia Mobile Installer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(message, "PelroVia Mobile Installer", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        private static void ShowMessage(string message, bool silentmode)
        {
            ShowMessage(message, silentmode, false);
        }
    }
}
