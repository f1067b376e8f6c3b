/*
 * Carries the statistics of a finished sync session to event handlers.
 */
using Microsoft.Synchronization.Data;

namespace Iris.SyncProvider.Events
{
    public class AfterSyncEventArgs : System.EventArgs
    {
        public SyncStatistics Statistics { get; set; }
    }
}
