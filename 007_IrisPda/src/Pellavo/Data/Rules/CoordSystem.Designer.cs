namespace Pellavo.Data.Rules
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// A strongly-typed resource class holding the WKT-strings of the supported datums.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [DebuggerNonUserCode()]
    internal class CoordSystem
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal CoordSystem()
        {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("IrisPda.Data.CoordSystem", typeof(CoordSystem).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all
        /// resource lookups using this strongly typed resource class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string ED50
        {
            get
            {
                return ResourceManager.GetString("ED50", resourceCulture);
            }
        }

        internal static string ED87
        {
            get
            {
                return ResourceManager.GetString("ED87", resourceCulture);
            }
        }

        internal static string ETRS89
        {
            get
            {
                return ResourceManager.GetString("ETRS89", resourceCulture);
            }
        }

        internal static string NAD83
        {
            get
            {
                return ResourceManager.GetString("NAD83", resourceCulture);
            }
        }

        internal static string OSGB36
        {
            get
            {
                return ResourceManager.GetString("OSGB36", resourceCulture);
            }
        }
    }
}
