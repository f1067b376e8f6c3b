/*
 * Classifies the running environment by the public key token at the end of the full name of the
 * assembly that defines Int32. The name is uppercased first, and each method checks it against one
 * fixed suffix.
 */
using System;
using System.Reflection;

namespace AccessionRSUtil
{
    public class DesignerUtil
    {
        public static bool IsDesignTime()
        {
            Assembly mscoreLib = typeof(Int32).Assembly;
            if (mscoreLib != null)
            {
                if (mscoreLib.FullName.ToUpper().EndsWith("B77A5C561934E089"))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool IsRunTime()
        {
            Assembly mscoreLib = typeof(Int32).Assembly;
            if (mscoreLib != null)
            {
                // The two methods use different suffixes, so at most one of them can return true
                // for a given runtime.
                if (mscoreLib.FullName.ToUpper().EndsWith("969DB8053D3322AC"))
                {
                    return true;
                }
            }
            return false;
        }

    }
}
