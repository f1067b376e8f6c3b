/*
 * Stand-in for Microsoft.WindowsCE.Forms.MobileDevice (Windows CE device events). This machine never
 * hibernates the program, so Hibernate never fires.
 */
using System;

namespace Microsoft.WindowsCE.Forms
{
    public static class MobileDevice
    {
#pragma warning disable 67
        public static event EventHandler Hibernate;
#pragma warning restore 67
    }
}
