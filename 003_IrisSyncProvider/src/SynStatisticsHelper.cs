using Microsoft.Synchronization.Data;

namespace Iris.SyncProvider
{
    /// <summary>
    /// Turns the statistics of a sync session into a SyncResult and a failure text.
    /// </summary>
    public static class SynStatisticsHelper
    {
        /// <summary>
        /// Ok when every downloaded change was applied; Warning when only some failed; Error when
        /// changes were downloaded and none could be applied.
        /// </summary>
        public static SyncResult Result(SyncStatistics statistics)
        {
            if (statistics.DownloadChangesFailed == 0)
            {
                return SyncResult.Ok;
            }
            return statistics.DownloadChangesApplied > 0 ? SyncResult.Warning : SyncResult.Error;
        }

        /// <summary>
        /// Tells how many downloaded changes could not be applied.
        /// </summary>
        public static string FailureDetails(SyncStatistics statistics)
        {
            return string.Format("{0} of {1} downloaded changes could not be applied.", statistics.DownloadChangesFailed, statistics.TotalChangesDownloaded);
        }
    }
}
