/*
 * Stand-in for Microsoft.WindowsMobile.Forms.SelectPictureDialog (Windows Mobile picture picker):
 * ShowDialog lets the user pick an existing picture in a file dialog, and FileName names it.
 * CameraAccess and LockDirectory are kept as set.
 */
using System;
using System.Windows.Forms;

namespace Microsoft.WindowsMobile.Forms
{
    public class SelectPictureDialog : IDisposable
    {
        private string m_FileName = String.Empty;

        public Form Owner { get; set; }
        public bool CameraAccess { get; set; }
        public bool LockDirectory { get; set; }
        public string Title { get; set; }

        public string FileName
        {
            get { return m_FileName; }
        }

        public DialogResult ShowDialog()
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = Title;
                dlg.Filter = "Pictures (*.jpg;*.jpeg;*.png;*.bmp;*.gif)|*.jpg;*.jpeg;*.png;*.bmp;*.gif|All files (*.*)|*.*";
                dlg.CheckFileExists = true;
                DialogResult result = dlg.ShowDialog(Owner);
                if (result == DialogResult.OK)
                    m_FileName = dlg.FileName;
                return result;
            }
        }

        public void Dispose()
        {
        }
    }
}
