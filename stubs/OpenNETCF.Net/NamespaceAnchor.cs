/*
 * Stand-in for OpenNETCF.Net (OpenNETCF networking for Windows CE). The handheld code imports the
 * namespace and uses none of its types; a namespace exists in an assembly only through a type, so
 * this empty one is all there is.
 */
namespace OpenNETCF.Net
{
    internal static class NamespaceAnchor
    {
    }
}
