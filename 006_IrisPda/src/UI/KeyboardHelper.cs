/*
 * Shows and hides the soft keyboard of a form: the KeyboardPro panel, or, when UseNativeKeyboard
 * is set, the device's own input panel in its place. The native panel's state is kept here, since
 * the device does not report it.
 */
using Renvaren.Controls.KeyboardPro;

namespace IrisPda.UI
{
    public static class KeyboardHelper
    {
        public static bool UseNativeKeyboard = false;

        private static bool m_NativeVisible = false;

        public static void SetVisible(KeyboardPro keyboard, bool visible)
        {
            if (UseNativeKeyboard)
            {
                keyboard.SetVisible(false);
                m_NativeVisible = visible;
                FormHelper.SipShowIMP(visible ? 1 : 0);
            }
            else
            {
                keyboard.SetVisible(visible);
            }
        }

        public static void ToggleVisibility(KeyboardPro keyboard)
        {
            SetVisible(keyboard, UseNativeKeyboard ? !m_NativeVisible : !keyboard.Visible);
        }
    }
}
