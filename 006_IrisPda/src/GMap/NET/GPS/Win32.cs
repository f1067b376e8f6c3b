/*
 * Imports the local memory allocation and free functions from coredll.dll by ordinal, for use by
 * Utils.
 */
using System;
using System.Runtime.InteropServices;

namespace GMap.NET.GPS
{
    public class Win32
    {
        [DllImport("coredll.dll", EntryPoint = "#33", SetLastError = true)]
        public static extern IntPtr LocalAlloc(int flags, int byteCount);

        /// <summary>
        /// Flag asking for zero-filled memory.
        /// </summary>
        public const int LMEM_ZEROINIT = 0x0040;

        [DllImport("coredll.dll", EntryPoint = "#36", SetLastError = true)]
        public static extern IntPtr LocalFree(IntPtr hMem);
    }
}
