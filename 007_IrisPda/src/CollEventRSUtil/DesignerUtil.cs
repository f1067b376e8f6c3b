#region Using

using System;
using System.Reflection;
#endregion

namespace CollEventRSUtil{
    public class DesignerUtil
    {
        /// <summary>
        /// indicates if its DesignTime or runtime - resultsetgenerator specific
        /// </summary>
        public static bool IsDesignTime()
        {
            System.Reflection.Assembly assem = typeof(Int32).Assembly;
            if (null != assem)
            {
                if (assem.FullName.ToUpper().EndsWith("B77A5C561934E089"))
                {
                    //if the "System" namespace is the same public key as for 
                    //VS.NET, then this assembly was loaded using VS.NET 
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// indicates if its in runtime mode
        /// </summary>
        public static bool IsRunTime()
        {
            System.Reflection.Assembly assem = typeof(Int32).Assembly;
            if (null != assem)
            {
                if (assem.FullName.ToUpper().EndsWith("969DB8053D3322AC"))
                {
                    //if the "System" namespace has the SF public key,
                    //then this seems to be runtime
                    return true;
                }
            }
            return false;
        }
    }
}
