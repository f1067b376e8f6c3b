/*
 * Stand-in for OpenNETCF.WindowsCE.PowerManagement (Windows CE power notifications). This machine
 * does not suspend and resume the program, so PowerDown and PowerUp never fire.
 */
namespace OpenNETCF.WindowsCE
{
    public delegate void DeviceNotification();

    public static class PowerManagement
    {
#pragma warning disable 67
        public static event DeviceNotification PowerDown;
        public static event DeviceNotification PowerUp;
#pragma warning restore 67
    }
}
