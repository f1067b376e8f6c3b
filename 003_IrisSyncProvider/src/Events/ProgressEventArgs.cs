/*
 * Event data reporting sync progress: processed count, message, state and a settable Cancel flag.
 */
using System;
namespace Iris.SyncProvider.Events
{
    public class ProgressEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
        public int Processed { get; set; }
        public string Message { get; set; }
        public IrisSyncState State { get; set; }
    }
}
