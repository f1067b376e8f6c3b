/*
 * Imports the power management calls of coredll.dll used while the GPS runs: keeping the device
 * awake when unattended, holding the GPS device in full power, and resetting the idle timer.
 */
using System;
using System.Runtime.InteropServices;

namespace IrisPda
{
    public class Native
    {
        /// <summary>
        /// Device power states, from full on (D0) to off (D4).
        /// </summary>
        public enum CedevicePowerStateState
        {
            D0 = 0,
            D1 = 1,
            D2 = 2,
            D3 = 3,
            D4 = 4
        }

        [DllImport("coredll.dll", SetLastError = true)]
        public static extern bool PowerPolicyNotify(int dwMessage, bool dwData);

        /// <summary>
        /// Returns a handle for ReleasePowerRequirement, or IntPtr.Zero when the request fails.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern IntPtr SetPowerRequirement(string pvDevice, CedevicePowerStateState DeviceState, uint DeviceFlags, string pvSystemState, uint StateFlags);

        [DllImport("coredll.dll", SetLastError = true)]
        public static extern uint ReleasePowerRequirement(IntPtr hPowerReq);

        [DllImport("coredll.dll")]
        public static extern void SystemIdleTimerReset();
    }
}
