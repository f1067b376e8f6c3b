/*
 * Event arguments for a process that has ended, with one flag telling handlers whether it ended
 * normally.
 */
using System;

namespace Iris.SyncProvider.Events
{
    public class ProcessFinishedEventArgs : EventArgs
    {
        /// <summary>
        /// Was this process finished with a finish->cancellen or finish->failed value?
        /// </summary>
        public bool CancelledOrFailed { get; set; }
    }
}
