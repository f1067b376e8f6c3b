extern alias pda;

using System.Reflection;
using System.Windows.Forms;
using pda::IrisPda.Data;

namespace Iris.Tests
{
    /// <summary>
    /// A press of a handheld key on a screen: the screens map the key code to an operation through Settings,
    /// and the scroll keys are the ES400's alone, so the device type is the ES400 while the key is handled.
    /// </summary>
    internal static class HardwareKeys
    {
        public static void Press(Form form, CustomKeyOperation operation)
        {
            FieldInfo device = typeof(Settings).GetField("m_DeviceType", BindingFlags.Instance | BindingFlags.NonPublic);
            object was = device.GetValue(Settings.Instance);
            device.SetValue(Settings.Instance, OemDeviceType.MOTO_ES400);
            try
            {
                Keys key = Settings.Instance.KeyOperationToKeyCode(operation);
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { new KeyEventArgs(key) });
            }
            finally
            {
                device.SetValue(Settings.Instance, was);
            }
        }
    }
}
