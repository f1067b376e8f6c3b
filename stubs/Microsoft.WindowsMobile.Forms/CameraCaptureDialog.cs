/*
 * Stand-in for Microsoft.WindowsMobile.Forms.CameraCaptureDialog (Windows Mobile camera). There is
 * no camera here: ShowDialog lets the user pick an existing picture (SelectPictureDialog), and that
 * picture is the one "taken". As the camera does, it is stored as DefaultFileName in
 * InitialDirectory when both are set, and FileName names the stored picture.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.WindowsMobile.Forms
{
    public enum CameraCaptureMode
    {
        Still = 0
    }

    public enum CameraCaptureStillQuality
    {
        Default = 0,
        Low = 1,
        Normal = 2,
        High = 3
    }

    public class CameraCaptureDialog : IDisposable
    {
        private string m_FileName = String.Empty;

        public Form Owner { get; set; }
        public CameraCaptureMode Mode { get; set; }
        public CameraCaptureStillQuality StillQuality { get; set; }
        public string DefaultFileName { get; set; }
        public string InitialDirectory { get; set; }
        public string Title { get; set; }

        /// <summary>
        /// Kept as set; the picked picture keeps its own size. An empty size means the camera's
        /// default resolution.
        /// </summary>
        public Size Resolution { get; set; }

        public string FileName
        {
            get { return m_FileName; }
        }

        public DialogResult ShowDialog()
        {
            using (SelectPictureDialog dlg = new SelectPictureDialog())
            {
                dlg.Owner = Owner;
                dlg.Title = Title;
                DialogResult result = dlg.ShowDialog();
                if (result != DialogResult.OK)
                    return result;

                m_FileName = dlg.FileName;
                if (!String.IsNullOrEmpty(DefaultFileName) && !String.IsNullOrEmpty(InitialDirectory))
                {
                    string captured = Path.Combine(InitialDirectory, DefaultFileName);
                    File.Copy(dlg.FileName, captured, true);
                    m_FileName = captured;
                }
                return DialogResult.OK;
            }
        }

        public void Dispose()
        {
        }
    }
}
