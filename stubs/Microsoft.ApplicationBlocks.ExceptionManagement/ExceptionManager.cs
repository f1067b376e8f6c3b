// Stand-in for Microsoft.ApplicationBlocks.ExceptionManagement (the Exception Management Application Block):
// Publish writes the exception out to standard error instead of the configured publishers.
using System;

namespace Microsoft.ApplicationBlocks.ExceptionManagement
{
    public static class ExceptionManager
    {
        public static void Publish(Exception exception)
        {
            Console.Error.WriteLine(exception);
        }
    }
}
