using System;
using System.Data.SqlServerCe;
using System.Data.SQLite;
using System.IO;
using Iris.SyncProvider.Events;

namespace Iris.SyncProvider
{
    /// <summary>
    /// Copies the device database and other device files between the device and a local file,
    /// raising BeforeCopy, FileCopyProgress and AfterCopy around each copy.
    /// </summary>
    public class DatabaseFileManager : IDisposable
    {
        /// <summary>
        /// The file name of the device database, beside IrisPda.exe on the device.
        /// </summary>
        public const string DatabaseFileName = "IrisPda.sdf";

        public event BeforeCopyDelegate BeforeCopy;
        public event ProgressDelegate<DatabaseFileManager> FileCopyProgress;
        public event AfterCopyDelegate AfterCopy;

        /// <summary>
        /// The local file copied to or from. Unless set, a temporary file that Dispose removes.
        /// </summary>
        public string LocalFilePath { get; set; }

        private string _tempFilePath;

        /// <summary>
        /// The sync version written into a new device database.
        /// </summary>
        public static string CurrentSyncVersion
        {
            get { return "3.6"; }
        }

        /// <summary>
        /// The device database version a new database gets; it must equal the version IrisPda
        /// checks at start (IrisPda.Database.CurrentPdaDbVer).
        /// </summary>
        public static string CurrentPDADbVersion
        {
            get { return "3.6.4"; }
        }

        /// <summary>
        /// The local copy of the device's TextPhrases.txt.
        /// </summary>
        public static string TextPhrasesLocalFileName
        {
            get { return Path.Combine(Path.GetTempPath(), "TextPhrases.txt"); }
        }

        /// <summary>
        /// Looks for the device database on the connected device.
        /// </summary>
        public static bool FindDatabaseInMobile(ref string filePath)
        {
            return CeFileManager.FindFileInMobile(DatabaseFileName, ref filePath);
        }

        /// <summary>
        /// Gives the space of deleted rows in a local database file back to the file system.
        /// </summary>
        public static void Shrink(DbPlatform platform, string fileName)
        {
            if (platform == DbPlatform.SqlCe)
            {
                using (SqlCeEngine engine = new SqlCeEngine(string.Format("Data Source={0};Max Database Size=4090", fileName)))
                {
                    engine.Shrink();
                }
            }
            else
            {
                using (SQLiteConnection con = new SQLiteConnection(string.Format("Data Source=\"{0}\"", fileName)))
                {
                    con.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand("VACUUM", con))
                    {
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        private string LocalPath()
        {
            if (string.IsNullOrEmpty(LocalFilePath))
            {
                _tempFilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + Path.GetExtension(DatabaseFileName));
                LocalFilePath = _tempFilePath;
            }
            return LocalFilePath;
        }

        /// <summary>
        /// Copies the device file to LocalFilePath.
        /// </summary>
        public void CopyFromPdaToWin32ToLocalFilePath(string deviceFilePath)
        {
            string localPath = LocalPath();
            OnBeforeCopy(BeforeCopyEventArgs.CopyDirection.FromPdaToWin32, 0);
            CeFileManager.CopyFileFromPdaToDesktop(deviceFilePath, localPath);
            OnProgress(100);
            OnAfterCopy();
        }

        /// <summary>
        /// Copies LocalFilePath to the device file.
        /// </summary>
        public void CopyFromWin32ToPda(string deviceFilePath)
        {
            string localPath = LocalPath();
            int size = (int)new FileInfo(localPath).Length;
            OnBeforeCopy(BeforeCopyEventArgs.CopyDirection.FromWin32ToPda, size);
            CeFileManager.CopyFromDesktopToPda(localPath, deviceFilePath);
            OnProgress(100);
            OnAfterCopy();
        }

        private void OnBeforeCopy(BeforeCopyEventArgs.CopyDirection direction, int size)
        {
            if (BeforeCopy != null)
            {
                BeforeCopy(this, new BeforeCopyEventArgs { Direction = direction, FileSize = size });
            }
        }

        private void OnProgress(int processed)
        {
            if (FileCopyProgress != null)
            {
                FileCopyProgress(this, new Events.ProgressEventArgs { Processed = processed, Message = LocalFilePath });
            }
        }

        private void OnAfterCopy()
        {
            if (AfterCopy != null)
            {
                AfterCopy(this, new AfterCopyEventArgs());
            }
        }

        public void Dispose()
        {
            if (_tempFilePath != null)
            {
                File.Delete(_tempFilePath);
                LocalFilePath = null;
            }
            _tempFilePath = null;
        }
    }
}
