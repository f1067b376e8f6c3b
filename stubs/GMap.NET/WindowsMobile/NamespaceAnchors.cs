/*
 * Stand-in for the namespaces of GMap.NET's Windows Mobile build, which the handheld code imports
 * without using a type of them (one spelled GMap.Net.WindowsMobile). A namespace exists in an
 * assembly only through a type, so each has this empty one.
 */
namespace GMap.NET.WindowsMobile
{
    internal static class NamespaceAnchor
    {
    }
}

namespace GMap.Net.WindowsMobile
{
    internal static class NamespaceAnchor
    {
    }
}
