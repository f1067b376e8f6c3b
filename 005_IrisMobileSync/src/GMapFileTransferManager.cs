/*
 * Runs the preparation of a map for the handheld on a background worker, in stages: the tiles of
 * the map area are fetched for every zoom level of the map setting (into the desktop tile cache),
 * then copied into the collection's mobile map cache (Data.sdf), and finally the mobile map cache
 * is copied to the map folder beside IrisPda.exe on the device and the map list
 * (IrisPda.Map.Config) beside IrisPda.exe. Progress and stage events are raised on the thread
 * that started the job.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using GMap.NET;
using GMap.NET.MapProviders;
using Iris.SyncProvider;
using Iris.SyncProvider.SyncServices;

namespace IrisMobileSync
{
    /// <summary>
    /// Loading to Completed are the values 0 to 4 of the dialog's overall progress bar.
    /// </summary>
    public enum ProcessStage
    {
        Loading,
        FileDownload,
        FileProcessingMonitor,
        FileTransfer,
        Completed,
        /// <summary>
        /// Only RunWorkerCompleted sets Failed, on an error or a cancel. As value 5 it lies outside
        /// the 0 to 4 bar range.
        /// </summary>
        Failed
    }

    /// <summary>
    /// Subscribe to the events, then call one Start method, and only while IsBusy is false. The
    /// Start methods set the fields the worker reads and then call RunWorkerAsync, which throws
    /// while a run is active.
    /// </summary>
    public class GMapFileTransferManager : IDisposable
    {
        public delegate void FileProgressChangedEventHandler(object sender, FileProgressChangedEventArgs e);
        public delegate void StageCompletedEventHandler(object sender, StageCompletedEventArgs e);

        public class FileProgressChangedEventArgs : EventArgs
        {
            public ProcessStage Stage { get; set; }
            public string StatusText { get; set; }
            public string EstimatedTimeText { get; set; }
            public int ProgressPercentage { get; set; }
        }

        public class StageCompletedEventArgs : EventArgs
        {
            public ProcessStage Stage { get; set; }
            public string StatusText { get; set; }
        }

        /// <summary>
        /// The map folder beside IrisPda.exe on the device, where the handheld looks for its map
        /// cache.
        /// </summary>
        private const string DeviceMapFolder = @"GMap.NET\";
        /// <summary>
        /// Appended to DeviceMapFolder to form the cache path on the device.
        /// </summary>
        private const string MobileCacheFile = "Data.sdf";

        public event FileProgressChangedEventHandler ProgressChanged;
        public event StageCompletedEventHandler StageCompleted;

        private readonly BackgroundWorker m_Worker = new BackgroundWorker();
        /// <summary>
        /// Only the ProgressChanged and RunWorkerCompleted handlers change this, from what the
        /// worker reported.
        /// </summary>
        private ProcessStage m_Stage = ProcessStage.Loading;

        /// <summary>
        /// When true, the worker runs download, processing and transfer. When false, it runs the
        /// transfer only.
        /// </summary>
        private bool m_Download;
        private RectLatLng m_Area;
        private IrisPda.Data.MapSettings m_Settings;
        private IrisPda.Data.MapSetting m_Setting;
        private GMapProvider m_Provider;
        private bool m_NoCopy;

        public GMapFileTransferManager()
        {
            // Both flags are needed. Without them, ReportProgress and CancelAsync throw
            // InvalidOperationException.
            m_Worker.WorkerReportsProgress = true;
            m_Worker.WorkerSupportsCancellation = true;
            m_Worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
            m_Worker.ProgressChanged += new ProgressChangedEventHandler(Worker_ProgressChanged);
            m_Worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
        }

        public bool IsBusy
        {
            get { return m_Worker.IsBusy; }
        }

        public ProcessStage Stage
        {
            get { return m_Stage; }
        }

        public void Cancel()
        {
            // This only requests a cancel. The worker checks between tiles and before each later
            // stage, so a copy already running finishes first. The run then ends as Failed, "Map
            // download cancelled".
            m_Worker.CancelAsync();
        }

        /// <summary>
        /// Copies the mobile map cache prepared before to the device; with noCopy nothing is copied.
        /// </summary>
        public void StartFileTransferAsync(bool noCopy)
        {
            m_Download = false;
            // The transfer-only path never reads m_Area, m_Setting or m_Provider, so old values
            // left there do no harm.
            m_Settings = IrisPda.Data.MapSettings.Instance(IrisPda.Data.MapSettings.CollectionId);
            m_NoCopy = noCopy;
            m_Worker.RunWorkerAsync();
        }

        /// <summary>
        /// Fetches the tiles of area for the zoom levels of setting, copies them into the mobile map
        /// cache of the settings' collection, adds setting to settings and copies the result to the
        /// device unless noCopy.
        /// </summary>
        public void StartFullDownloadAsync(RectLatLng area, IrisPda.Data.MapSettings settings, IrisPda.Data.MapSetting setting, GMapProvider provider, string cacheLocation, bool noCopy)
        {
            m_Download = true;
            m_Area = area;
            m_Settings = settings;
            m_Setting = setting;
            m_Provider = provider;
            m_NoCopy = noCopy;
            // Set before the worker starts, because the processing stage reads this static
            // location on the worker thread.
            GMapCacheSync.DesktopCacheLocation = cacheLocation;
            m_Worker.RunWorkerAsync();
        }

        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Read once, on the worker thread. The same collection is used for the mobile cache
            // transfer and for the cache file name.
            int collectionId = IrisPda.Data.MapSettings.CollectionId;
            if (m_Download)
            {
                // All tile positions are listed first, so the total is known for the percentage
                // and the time estimate. Padding 0 adds no tiles around the area.
                List<KeyValuePair<int, GPoint>> tiles = new List<KeyValuePair<int, GPoint>>();
                for (int zoom = m_Setting.MinZoom; zoom <= m_Setting.MaxZoom; zoom++)
                {
                    foreach (GPoint pos in m_Provider.Projection.GetAreaTileList(m_Area, zoom, 0))
                    {
                        tiles.Add(new KeyValuePair<int, GPoint>(zoom, pos));
                    }
                }

                DateTime start = DateTime.Now;
                for (int i = 0; i < tiles.Count; i++)
                {
                    if (m_Worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    Exception error;
                    // The returned image is not used. A fetch error ends the run, and
                    // RunWorkerCompleted reports it as Failed with the error's message.
                    GMaps.Instance.GetImageFrom(m_Provider, tiles[i].Value, tiles[i].Key, out error);
                    if (error != null)
                    {
                        throw error;
                    }
                    // The estimate is the average time per tile so far times the tiles left. For
                    // example, 30 s after tile 10 of 50 gives 3 s × 40 = 2 minutes.
                    TimeSpan left = TimeSpan.FromTicks((DateTime.Now - start).Ticks / (i + 1) * (tiles.Count - i - 1));
                    // Integer percentage: with 3 tiles the steps are 33, 66 and 100. An empty area
                    // gives no tiles, so the loop and its division are skipped.
                    Progress(ProcessStage.FileDownload, (i + 1) * 100 / tiles.Count,
                             string.Format("Downloading map file {0} of {1}", i + 1, tiles.Count),
                             string.Format("Estimated time left: {0:hh\\:mm\\:ss}", left));
                }
                // Stage completions also go through ReportProgress, so both events reach
                // subscribers the same way.
                StageDone(ProcessStage.FileDownload, string.Format("{0} map files downloaded", tiles.Count));

                if (m_Worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                // Percentage 0 with empty texts marks the start of the processing stage.
                Progress(ProcessStage.FileProcessingMonitor, 0, string.Empty, string.Empty);
                // Copies the provider's tiles for the setting's zoom range from the desktop cache
                // into the collection's mobile cache.
                GMapCacheSync.TransferDataToMobileCache(GMapCacheSync.DesktopCacheLocation, m_Provider.DbId, 0, m_Setting.MinZoom, m_Setting.MaxZoom, collectionId);
                m_Setting.FileDate = DateTime.Now;
                // A setting already in Items is not added again; only its FileDate is updated.
                if (!m_Settings.Items.Contains(m_Setting))
                {
                    m_Settings.Items.Add(m_Setting);
                }
                StageDone(ProcessStage.FileProcessingMonitor, string.Format("Map {0} {1} prepared", m_Setting.ProviderName, m_Setting.ZoomInfo()));
            }

            // With noCopy the worker returns normally, so the run is reported as Completed
            // although nothing was copied.
            if (m_NoCopy)
            {
                return;
            }
            if (m_Worker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            Progress(ProcessStage.FileTransfer, 0, string.Empty, string.Empty);
            string localCache = GMapCacheSync.MobileCacheFileName(collectionId);
            // A missing local cache throws here, and the run ends as Failed with the resource
            // message.
            if (!File.Exists(localCache))
            {
                throw new FileNotFoundException(string.Format(Properties.Resources.CannotFindMapCacheFile, GMapCacheSync.MobileMapCacheLocation(collectionId)), localCache);
            }
            string programPath = string.Empty;
            // On success, programPath receives the device path of IrisPda.exe; on failure the run
            // stops.
            if (!CeFileManager.FindFileInMobile("IrisPda.exe", ref programPath))
            {
                throw new InvalidOperationException(Properties.Resources.CannotFindProgramFolderOnDevice);
            }
            // The trailing backslash is kept: "\A\IrisPda.exe" gives "\A\", and the cache goes to
            // "\A\GMap.NET\Data.sdf".
            string programFolder = programPath.Substring(0, programPath.LastIndexOf('\\') + 1);
            CeFileManager.CopyFromDesktopToPda(localCache, programFolder + DeviceMapFolder + MobileCacheFile);

            // The handheld reads the map list beside IrisPda.exe (IrisPda.Data.MapSettings).
            string mapList = Path.Combine(Path.GetTempPath(), IrisPda.Data.MapSettings.DefaultFileName);
            // The list is first written to a desktop temp file, because CopyFromDesktopToPda
            // copies from a desktop file. The temp file is deleted after the copy.
            m_Settings.SaveToFile(mapList);
            CeFileManager.CopyFromDesktopToPda(mapList, programFolder + IrisPda.Data.MapSettings.DefaultFileName);
            File.Delete(mapList);
            StageDone(ProcessStage.FileTransfer, "Map files transferred to device " + CeFileManager.GetDeviceName());
        }

        /// <summary>
        /// Stage and texts travel in UserState, so the ProgressChanged handler can tell progress
        /// apart from stage completion by the object's type.
        /// </summary>
        private void Progress(ProcessStage stage, int percentage, string statusText, string estimatedTimeText)
        {
            FileProgressChangedEventArgs args = new FileProgressChangedEventArgs();
            args.Stage = stage;
            args.ProgressPercentage = percentage;
            args.StatusText = statusText;
            args.EstimatedTimeText = estimatedTimeText;
            m_Worker.ReportProgress(percentage, args);
        }

        private void StageDone(ProcessStage stage, string statusText)
        {
            StageCompletedEventArgs args = new StageCompletedEventArgs();
            args.Stage = stage;
            args.StatusText = statusText;
            // 100 only fills the worker's percentage; subscribers read the stage and text from
            // args.
            m_Worker.ReportProgress(100, args);
        }

        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Only these two argument types are reported. Anything that is not progress is cast as
            // a stage completion.
            FileProgressChangedEventArgs progress = e.UserState as FileProgressChangedEventArgs;
            if (progress != null)
            {
                m_Stage = progress.Stage;
                if (ProgressChanged != null)
                {
                    ProgressChanged(this, progress);
                }
                return;
            }
            StageCompletedEventArgs done = (StageCompletedEventArgs)e.UserState;
            m_Stage = done.Stage;
            if (StageCompleted != null)
            {
                StageCompleted(this, done);
            }
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            StageCompletedEventArgs done = new StageCompletedEventArgs();
            // An error is checked before a cancel, so a run that threw is reported with its
            // exception message.
            if (e.Error != null)
            {
                done.Stage = ProcessStage.Failed;
                done.StatusText = e.Error.Message;
            }
            else if (e.Cancelled)
            {
                done.Stage = ProcessStage.Failed;
                done.StatusText = "Map download cancelled";
            }
            else
            {
                done.Stage = ProcessStage.Completed;
                done.StatusText = "Map transfer completed";
            }
            // The final stage is Completed or Failed. Stage keeps this value until the next run
            // reports.
            m_Stage = done.Stage;
            if (StageCompleted != null)
            {
                StageCompleted(this, done);
            }
        }

        public void Dispose()
        {
            m_Worker.Dispose();
        }
    }
}
