/*
 * Wraps the native calls and turns their failure results into exceptions.
 */
using System;

namespace GMap.NET.GPS
{
    public class Utils
    {
        public static IntPtr LocalAlloc(int byteCount)
        {
            IntPtr ret = Win32.LocalAlloc(Win32.LMEM_ZEROINIT, byteCount);

            // A null handle means the allocation failed.
            if (ret == IntPtr.Zero)
            {
                throw new OutOfMemoryException();
            }

            return ret;
        }

        public static void LocalFree(IntPtr hMem)
        {
            IntPtr ret = Win32.LocalFree(hMem);

            // LocalFree returns null on success, so any other result throws.
            if (ret != IntPtr.Zero)
            {
                throw new ArgumentException();
            }
        }
    }
}
