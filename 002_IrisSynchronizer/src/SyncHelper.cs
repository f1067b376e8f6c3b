using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.ComponentModel;
using System.IO;

using OpenNETCF.Desktop.Communication;

using Evrinor.Common;

using Db = Iris.SyncProvider.SyncServices;
using Sp = Iris.SyncProvider;
using Rc = Iris.Synchronizer.Properties.Resources;
using Assf = Evrinor.Windows.Forms;

namespace Iris.Synchronizer
{
	public class SyncHelper
	{
		public AppState AppStatus { get; private set; }
		public string UserInit { get; private set; }
		public int CollectionID { get; set; }
		public IWin32Window ParentWindow { get; private set; }
		public SyncProgressInfo ProgressInfo { get; private set; }
		public SyncJobInfo JobInfo { get; private set; }
		public SyncJobResult Result { get; private set; }
		public List<Control> UserControls { get; private set; }
		private BackgroundWorker Worker;

		#region Public Events

		public event EventHandler Finished;
		public void OnFinished(EventArgs e)
		{
			if (Finished != null) { Finished(this, e); }
		}

		#endregion

		#region Constructor
		public SyncHelper(IWin32Window _parentWindow, string _userInit, int _collectionID, ProgressBar _mainPB, ProgressBar _marqueePB, TextBox _statusLog, ToolStripStatusLabel _statusLabel, Button _cancelBtn)
		{
			ParentWindow = _parentWindow;
			UserInit = _userInit;
			CollectionID = _collectionID;
			ProgressInfo = new SyncProgressInfo(_mainPB, _marqueePB, _statusLog, _statusLabel, _cancelBtn);
			JobInfo = new SyncJobInfo();
			JobInfo.ImageSyncModus = Sp.ImageSyncMode.Thumbnails;
			JobInfo.DbLocaleID = CultureInfo.CurrentCulture.LCID;
			AppStatus = AppState.Ready;
			UserControls = new List<Control>();

			Worker = new System.ComponentModel.BackgroundWorker();
			Worker.DoWork += new System.ComponentModel.DoWorkEventHandler(Worker_DoWork);
			Worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
			Worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(Worker_ProgressChanged);
			Worker.WorkerReportsProgress = true;
			Worker.WorkerSupportsCancellation = true;

			Result = new SyncJobResult();
		}
		#endregion

		#region Public methods
		public void Start(Sp.SyncMode _syncModus)
		{
			Start(_syncModus, Sp.UploadMode.WinCeDevice);
		}

		public void Start(Sp.SyncMode _syncModus, Sp.UploadMode _uploadModus)
		{
			Result.Clear();
			JobInfo.SyncModus = _syncModus;
			JobInfo.UploadModus = _uploadModus;

			ProgressInfo.Reset();

			if (_uploadModus == Sp.UploadMode.WinCeDevice)
			{
				// if Sp.UploadMode.WinCeDevice test for tethered device
				RAPI mobile = new RAPI();
				if (!mobile.DevicePresent)
				{
					MessageBox.Show(ParentWindow, Rc.DeviceNotConnected, Rc.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					ProgressInfo.UpdateStatusLabel(Sp.SyncResult.Error);
					ProgressInfo.UpdateStatusText(Rc.DeviceNotConnected);
					return;
				}
			}

			if (JobInfo.SyncModus == Sp.SyncMode.Install)
			{
				bool dbExists = false;
				if (JobInfo.UploadModus == Sp.UploadMode.WinCeDevice)
				{
					// if Sp.UploadMode.WinCeDevice test for database on device
					string dbPath = string.Empty;
					dbExists = Sp.DatabaseFileManager.FindDatabaseInMobile(ref dbPath);
				}
				else
				{
					dbExists = File.Exists(JobInfo.DBfilepath);
				}
				if (dbExists)
				{
					if (JobInfo.ConfirmDbOverwrite)
					{
						if (MessageBox.Show(ParentWindow, Rc.InstallDatabaseWarning, Rc.InstallDatabaseCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.No)
						{
							return;
						}
					}
				}
			}

			Result.SyncStarted = DateTime.Now;
			EnableInputControls(AppState.Running);
			ProgressInfo.Start(true, true);
			Worker.RunWorkerAsync();
		}

		public void Cancel()
		{
			if (Worker.IsBusy)
			{
				ProgressInfo.UpdateStatusText(Rc.SynchronizeCancelStarted);
				Worker.CancelAsync();
			}
		}

		public void StartSyncWork()
		{
			Sp.IrisSynchronizer sync = new Sp.IrisSynchronizer();
			try
			{
				// handle provider events
				sync.BeforeSynchronizing += new Sp.Events.BeforeSyncDelegate(sync_BeforeSynchronizing);
				sync.Progress += new Sp.Events.ProgressDelegate<Sp.IrisSynchronizer>(sync_Progress);
				sync.AfterSynchronizing += new Sp.Events.AfterSyncDelegate(sync_AfterSynchronizing);
				sync.ProcessFinished += new Sp.Events.ProcessFinishedDelegate(sync_ProcessFinished);

				// DatabaseFileManager events
				sync.FileManager.BeforeCopy += new Sp.BeforeCopyDelegate(FileManager_BeforeCopy);
				sync.FileManager.FileCopyProgress += new Sp.Events.ProgressDelegate<Sp.DatabaseFileManager>(FileManager_FileCopyProgress);
				sync.FileManager.AfterCopy += new Sp.AfterCopyDelegate(FileManager_AfterCopy);

				if (JobInfo.SyncModus == Sp.SyncMode.Install)
				{
					Result.JobResult = sync.InstallDatabase(this.UserInit, this.CollectionID, JobInfo.DbLocaleID, JobInfo.ImageSyncModus, JobInfo.UploadModus, JobInfo.DBfilepath);
				}
				else
				{
					Result.JobResult = sync.Synchronize(this.UserInit, this.CollectionID, JobInfo.SyncModus, true, JobInfo.UploadModus, JobInfo.DBfilepath);
				}

				switch (Result.JobResult)
				{
					case Sp.SyncResult.Ok:
						Result.RecordsUploaded = sync.RecordsUploaded;
						Result.InboxJobId = Sp.SyncServices.InboxSync.LastInboxJobId;
						break;

					case Sp.SyncResult.Warning:
						Result.RecordsUploaded = sync.RecordsUploaded;
						Result.InboxJobId = Sp.SyncServices.InboxSync.LastInboxJobId;
						Result.ErrorMessage = sync.ErrorDetails;
						break;

					case Sp.SyncResult.Error:
						Result.RecordsUploaded = sync.RecordsUploaded;
						Result.ErrorMessage = sync.ErrorDetails;
						break;

					default:
						Result.ErrorMessage = sync.ErrorDetails;
						break;
				}
			}
			finally
			{
				// handle provider events
				sync.BeforeSynchronizing -= new Sp.Events.BeforeSyncDelegate(sync_BeforeSynchronizing);
				sync.Progress -= new Sp.Events.ProgressDelegate<Sp.IrisSynchronizer>(sync_Progress);
				sync.AfterSynchronizing -= new Sp.Events.AfterSyncDelegate(sync_AfterSynchronizing);
				sync.ProcessFinished -= new Sp.Events.ProcessFinishedDelegate(sync_ProcessFinished);

				// DatabaseFileManager events
				sync.FileManager.BeforeCopy -= new Sp.BeforeCopyDelegate(FileManager_BeforeCopy);
				sync.FileManager.FileCopyProgress -= new Sp.Events.ProgressDelegate<Sp.DatabaseFileManager>(FileManager_FileCopyProgress);
				sync.FileManager.AfterCopy -= new Sp.AfterCopyDelegate(FileManager_AfterCopy);
			}
		}
		#endregion

		#region Private methods
		private void ShowException(Exception ex, string exceptionInfo)
		{
			using (Assf.ExceptionForm ef = new Assf.ExceptionForm())
			{
				ef.Message = "An unexpected error has occurred";
				ef.Info = exceptionInfo;
				ef.Detail = ex.ToString();
				ef.ShowDetail = false;
				ef.StartPosition = FormStartPosition.CenterScreen;
				ef.ShowDialog();
			}
		}
		#endregion

		#region Threat events
		private void Worker_DoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				Result.Aborted = false;
				StartSyncWork();
			}
			catch (Db.IrisDatabaseNotFoundException)
			{
				if (MessageBox.Show(Rc.InstallDatabaseOnDevice, Rc.DatabaseNotInstalled, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
				{
					Result.InstallDbWhenFinished = true;
				}

				Result.Aborted = true;
				Result.ErrorMessage = Rc.DatabaseNotInstalled;
			}
			catch (Db.IrisInboxNotCommitedException)
			{
				MessageBox.Show(Rc.InboxNotCommitedWarning, Rc.InboxNotCommited, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				Result.Aborted = true;
				Result.ErrorMessage = Rc.InboxNotCommited;
			}
			catch (Db.IrisSyncBaseException iex)
			{
				MessageBox.Show(iex.Message, Rc.SyncronizeFailed, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				Result.Aborted = true;
				Result.ErrorMessage = iex.Message;
			}
#if !DEBUG
			catch (Exception ex)
			{
				Logger.LogError(ex);
				e.Result = ex;
			}
#endif
		}

		private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			Exception fatal = (e.Error == null) ? e.Result as Exception : null;
			if (fatal != null)
			{
				ShowException(fatal, Rc.ExceptionInfo);
				Application.Exit();
				return;
			}

			EnableInputControls(AppState.Finished);

			if (!Result.Aborted)
			{
				if (e.Error != null)
				{
					Logger.LogError(e.Error);
					ShowException(e.Error, Rc.ExceptionInfo);
				}

				TimeSpan duration = DateTime.Now - Result.SyncStarted.Value;

				if (JobInfo.SyncModus == Sp.SyncMode.Install)
				{
					if (Result.JobResult == Sp.SyncResult.Ok)
					{
						ProgressInfo.UpdateStatusText(string.Format(Rc.InstallationFinished, duration.Minutes, duration.Seconds.ToString("D2")));
					}
					else if (Result.ErrorMessage.Length > 0)
					{
						ProgressInfo.UpdateStatusText(Result.ErrorMessage);
					}
				}
				else
				{
					string changes;
					switch (Result.JobResult)
					{
						case Sp.SyncResult.Ok:
							if (Result.RecordsUploaded == 0) { changes = Rc.Nochangesuploaded; } else { changes = string.Format(Rc.changesuploaded, Result.RecordsUploaded); }
							ProgressInfo.UpdateStatusText(string.Format(Rc.SynchronizationFinished, Environment.NewLine, changes, duration.Minutes, duration.Seconds.ToString("D2")));
							break;

						case Sp.SyncResult.Warning:
							if (Result.RecordsUploaded == 0) { changes = Rc.Nochangesuploaded; } else { changes = string.Format(Rc.changesuploaded, Result.RecordsUploaded); }
							ProgressInfo.UpdateStatusText(string.Format(Rc.SynchronizeFinishedWithWarnings, Environment.NewLine, changes, duration.Minutes, duration.Seconds.ToString("D2")));
							break;

						case Sp.SyncResult.Cancelled:
							ProgressInfo.UpdateStatusText(Rc.SynchronizeCancelled);
							break;

						case Sp.SyncResult.Error:
							if (Result.RecordsUploaded == 0) { changes = Rc.Nochangesuploaded; } else { changes = string.Format(Rc.changesuploaded, Result.RecordsUploaded); }
							ProgressInfo.UpdateStatusText(string.Format(Rc.SynchronizeFinishedWithErrors, Environment.NewLine, changes, duration.Minutes, duration.Seconds.ToString("D2")) + Environment.NewLine + Result.ErrorMessage);
							break;

						default:
							ProgressInfo.UpdateStatusText(Rc.SyncronizeCouldNotCommit + Environment.NewLine + Result.ErrorMessage);
							break;
					}
				}
			}
			else if (Result.ErrorMessage.Length > 0)
			{
				ProgressInfo.UpdateStatusText(Result.ErrorMessage);
			}

			ProgressInfo.UpdateStatusLabel(Result.JobResult);
			ProgressInfo.Stop();
			OnFinished(new EventArgs());
		}

		private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			ProgressInfo.progressBar.PerformStep();
			if (ProgressInfo.progressBar.Value >= ProgressInfo.progressBar.Maximum)
			{
				ProgressInfo.progressBar.Value = 10; // work around to keep animation going
			}

			if (e.UserState != null)
			{
				ProgressInfo.UpdateStatusText(e.UserState.ToString());
			}
			
			// flush message queue
			Application.DoEvents();
		}

		private void FileManager_AfterCopy(Sp.DatabaseFileManager sender, Sp.Events.AfterCopyEventArgs e)
		{
			Worker.ReportProgress(100, Rc.FinishedLoadingDatabasefile);
		}

		private void FileManager_BeforeCopy(Sp.DatabaseFileManager sender, Sp.Events.BeforeCopyEventArgs e)
		{
			Worker.ReportProgress(0, Rc.PrepareLoadingDatabasefile + e.Direction);
		}

		private void FileManager_FileCopyProgress(Sp.DatabaseFileManager sender, Sp.Events.ProgressEventArgs e)
		{
			Worker.ReportProgress(e.Processed, Rc.LoadingDatabasefile);
		}

		private void sync_BeforeSynchronizing(Sp.IrisSynchronizer sender, Sp.Events.BeforeSyncEventArgs e)
		{
			e.Cancel = Worker.CancellationPending;
			Worker.ReportProgress(0, Rc.ConnectingToDevice);
		}

		private void sync_Progress(Sp.IrisSynchronizer sender, Sp.Events.ProgressEventArgs e)
		{
			e.Cancel = Worker.CancellationPending;
			Worker.ReportProgress(e.Processed, (string.IsNullOrEmpty(e.Message)) ? Rc.Synchronizing : e.Message);
		}

		private void sync_AfterSynchronizing(Sp.IrisSynchronizer sender, Sp.Events.AfterSyncEventArgs e)
		{
			if (Sp.SynStatisticsHelper.Result(e.Statistics) == Sp.SyncResult.Ok)
			{
				Worker.ReportProgress(100, Rc.SynchronizingCompleted);
			}
			else
			{
				Worker.ReportProgress(100, Sp.SynStatisticsHelper.FailureDetails(e.Statistics));
			}
		}

		private void sync_ProcessFinished(object sender, Sp.Events.ProcessFinishedEventArgs e)
		{
		} 
		#endregion

		#region Private functions
		private void EnableInputControls(AppState _state)
		{
			bool b = (_state == AppState.Ready || _state == AppState.Finished);
			foreach (Control c in UserControls) { c.Enabled = b; }
			AppStatus = _state;
		}
		#endregion

		#region Inner classes
		public class SyncJobResult
		{
			public bool Aborted { get; internal set; }
			public Sp.SyncResult JobResult { get; internal set; }
			public int RecordsUploaded { get; internal set; }
			public int InboxJobId { get; internal set; }
			public string ErrorMessage { get; internal set; }
			public bool InstallDbWhenFinished { get; internal set; }
			public DateTime? SyncStarted { get; internal set; }

			internal void Clear()
			{
				Aborted = false;
				JobResult = Sp.SyncResult.None;
				RecordsUploaded = 0;
				InboxJobId = 0;
				ErrorMessage = string.Empty;
				InstallDbWhenFinished = false;
				SyncStarted = null;
			}
		}

		public class SyncJobInfo
		{
			public Sp.SyncMode SyncModus { get; internal set; }
			public Sp.UploadMode UploadModus { get; internal set; }
			public string DBfilepath { get; set; }
			public int DbLocaleID { get; set; }
			public bool ConfirmDbOverwrite { get; set; }
			public Sp.ImageSyncMode ImageSyncModus { get; set; }
		}

		public class SyncProgressInfo
		{
			public ProgressBar progressBar;
			public ProgressBar marqueeBar;
			public TextBox Logg;
			public Button cancelButton;
			public ToolStripStatusLabel statusLabel;
			private string lastStatusText;

			public SyncProgressInfo(ProgressBar _progressBar, ProgressBar _marqueeBar, TextBox _logg, ToolStripStatusLabel _statusLabel, Button _cancelButton)
			{
				progressBar = _progressBar;
				marqueeBar = _marqueeBar;
				Logg = _logg;
				statusLabel = _statusLabel;
				cancelButton = _cancelButton;
				progressBar.Value = 0;
			}

			public void Start(bool progressEnabled, bool canCancel)
			{
				Logg.Text = Rc.WaitMessage;
				UpdateStatusLabel(Sp.SyncResult.None);
				Logg.Visible = true;
				progressBar.Visible = progressEnabled;
				cancelButton.Visible = canCancel;
				cancelButton.Enabled = canCancel;
				marqueeBar.Style = ProgressBarStyle.Marquee;
				marqueeBar.Visible = true;
			}

			public void Stop()
			{
				marqueeBar.Style = ProgressBarStyle.Blocks;
				marqueeBar.Visible = false;
				progressBar.Visible = false;
				cancelButton.Enabled = false;
			}

			public void UpdateStatusLabel(Sp.SyncResult result)
			{
				if (statusLabel != null)
				{
					switch (result)
					{
						case Sp.SyncResult.None:
							statusLabel.BackColor = SystemColors.Control;
							statusLabel.ForeColor = Color.Black;
							break;

						case Sp.SyncResult.Ok:
							statusLabel.BackColor = Color.DarkGreen;
							statusLabel.ForeColor = Color.White;
							break;

						case Sp.SyncResult.Warning:
						case Sp.SyncResult.Cancelled:
							statusLabel.BackColor = Color.Yellow;
							statusLabel.ForeColor = Color.Black;
							break;

						case Sp.SyncResult.Failed:
						case Sp.SyncResult.Error:
							statusLabel.BackColor = Color.DarkRed;
							statusLabel.ForeColor = Color.White;
							break;

						default:
							break;
					}
				}
			}

			public void UpdateStatusText(string status)
			{
				if (!string.IsNullOrEmpty(status) && !status.Equals(lastStatusText))
				{
					if (Logg != null) { Logg.AppendText(Environment.NewLine + status); }
					if (statusLabel != null) { statusLabel.Text = status; }
					lastStatusText = status;
				}
			}

			internal void Reset()
			{
				progressBar.Value = 0;
			}
		}
		#endregion
	}
}
