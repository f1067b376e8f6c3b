/*
 * Runs a modal dialog whose progress bars, status box and buttons are handed to a SyncHelper,
 * which performs the chosen sync mode. Synchronize builds the helper, then ShowDialog blocks until
 * Ok or Cancel closes the form, and the inbox job number is read from the helper's result
 * afterwards. The helper's Finished event decides which closing button is enabled.
 */
using System;
using System.Windows.Forms;
using Iris.SyncProvider;
using Microsoft.Synchronization.Data.SqlServerCe;

namespace Iris.Synchronizer {
	public partial class SynchronizeDlg : Form
	{

		private SyncHelper Helper;

		public SynchronizeDlg()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Creates Helper, which every click handler uses, so this must run before the form is
		/// shown; inboxJobID is filled however the dialog closed.
		/// </summary>
		public bool Synchronize(IWin32Window parentWindow, string userInit, int collectionID, out int inboxJobID) {
			GMap.NET.CacheProviders.SQLitePureImageCache.Ping();
			Helper = new SyncHelper(parentWindow,  userInit, collectionID, 
										pbSync, pbSyncMarqee, lblState, sslStatusLabel, btnCancel);
			Helper.UserControls.Add(btnSyncToHandheld);
			Helper.UserControls.Add(btnSynctoinbox);
			Helper.UserControls.Add(btnSynchronize);
			Helper.JobInfo.ConfirmDbOverwrite = true;
			btnOk.Enabled = false;

			btnCancel.Enabled = true;
			Helper.Finished += new EventHandler(Helper_Finished);
			DialogResult result = ShowDialog(parentWindow);
			inboxJobID = Helper.Result.InboxJobId;
			return result == DialogResult.OK;
		}

		void Helper_Finished(object sender, EventArgs e) {
			EnableButtons(Helper.Result.JobResult);
		}

		/// <summary>
		/// Ok and Failed count as a finished run, so Ok becomes the only exit; any other
		/// result leaves just Cancel.
		/// </summary>
		private void EnableButtons(SyncResult result)
		{
			switch (result)
			{
				case SyncResult.Ok:
				case SyncResult.Failed:
						btnOk.Enabled = true;
						btnCancel.Enabled = false;
						break;

				default:
						btnOk.Enabled = false;
						btnCancel.Enabled = true;
						break;
			}
		}

		
		private void btnSynchronize_Click(object sender, EventArgs e)
		{
			Start(SyncMode.Standard);
		}

		private void Start(SyncMode mode)
		{
			if (cbUseFile.Checked)
			{
				Helper.JobInfo.DBfilepath = System.IO.Path.Combine(
					Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), @"IrisMT\irispda.sdf");
				Helper.Start(mode, UploadMode.WindowsFolder);
			}
			else
				Helper.Start(mode);
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// During a run, Cancel stops the helper instead of closing the dialog.
			if (Helper.AppStatus != AppState.Running) {
				this.DialogResult = DialogResult.Cancel;
			}
			else {
				Helper.Cancel();
			}
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			if (Helper.AppStatus != AppState.Running) {
				this.DialogResult = DialogResult.OK;
			}
		}


		private void cbUseFile_CheckedChanged(object sender, EventArgs e)
		{
		}

		private void btnSynctoinbox_Click(object sender, EventArgs e)
		{
			Start(SyncMode.UploadOnly);
		}

		private void btnSyncToHandheld_Click(object sender, EventArgs e)
		{
			Start(SyncMode.Install);
		}
	}
}
