/*
 * Stand-in for Microsoft.WindowsMobile.Status (Windows Mobile system state). The camera here is the
 * picture file dialog of the Microsoft.WindowsMobile.Forms stand-in, which is always there, so a
 * camera is present.
 */
namespace Microsoft.WindowsMobile.Status
{
    public enum SystemProperty
    {
        /// <summary>
        /// Not the first property of the list, so its value is not zero.
        /// </summary>
        CameraPresent = 1
    }

    public class SystemState
    {
        public static bool CameraPresent
        {
            get { return true; }
        }
    }
}
