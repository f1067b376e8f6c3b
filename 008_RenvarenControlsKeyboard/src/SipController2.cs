/*
 * Shows or hides the device's software input panel by calling SipShowIM from coredll when
 * SipEnabled changes. The flag starts true, so the first call happens only when it is set to
 * false.
 */
using System.Runtime.InteropServices;

namespace Renvaren.Controls.Keyboard
{
    internal class SipController2
    {
        const uint SIPF_OFF = 0x00000000;
        const uint SIPF_ON = 0x00000001;

        [DllImport("coredll.dll")]
        static extern void SipShowIM(uint dwFlag);

        void ShowSIP(bool isShow)
        {
            SipShowIM(isShow ? SIPF_ON : SIPF_OFF);
        }

        private bool sipEnabled = true;

        public bool SipEnabled
        {
            get { return sipEnabled; }
            set
            {
                if (sipEnabled != value)
                {
                    sipEnabled = value;
                    ShowSIP(sipEnabled);
                }
            }
        }

    }
}
