/*
 * Shows or hides a form's input-panel button through aygshell's SHFullScreen, passing the form's
 * window handle with either the show-button or the hide-button flag. Unlike SipController2, the
 * setter calls SHFullScreen on every assignment, even when the value is unchanged. The form given
 * to the constructor must therefore be non-null before SipEnabled is set.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Renvaren.Controls.Keyboard
{
    internal class SipController
    {
        public const uint SHFS_SHOWTASKBAR = 0x0001;
        public const uint SHFS_HIDETASKBAR = 0x0002;
        public const uint SHFS_SHOWSIPBUTTON = 0x0004;
        public const uint SHFS_HIDESIPBUTTON = 0x0008;
        public const uint SHFS_SHOWSTARTICON = 0x0010;
        public const uint SHFS_HIDESTARTICON = 0x0020;

        Form m_Parent;
        [DllImport("coredll.dll")]
        public static extern IntPtr GetFocus();

        [DllImport("aygshell.dll")]
        private static extern int SHFullScreen(IntPtr hwndRequester, uint dwState);

        private bool _sipButtonIsVisible = true;

        public bool SipEnabled
        {
            get { return _sipButtonIsVisible; }
            set
            {
                _sipButtonIsVisible = value;
                uint flag = _sipButtonIsVisible ? SHFS_SHOWSIPBUTTON : SHFS_HIDESIPBUTTON;
                SHFullScreen(m_Parent.Handle, flag);
            }
        }

        public SipController(Form aParent)
        {
            m_Parent = aParent;
        }
    }
    
}
