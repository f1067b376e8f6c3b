/*
 * Runs a modal progress dialog over a GMapFileTransferManager. A public entry method creates the
 * manager, subscribes to its progress and stage events, starts the asynchronous job and then
 * blocks in ShowDialog. Each event moves the dialog to the reported stage, which sets the heading,
 * the overall bar and the stage bar style, while stage messages collect in a log label. Both the
 * Cancel button and the close box confirm before cancelling a busy job. Closing disposes the
 * manager and returns OK only when it reached Completed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IrisMobileSync {
    public partial class GMapFileTransfer : Form
    {
        /// <summary>
        /// Created by one entry method and disposed when the form closes. While this field is
        /// non-null, a second call to either entry method does nothing and returns
        /// DialogResult.None.
        /// </summary>
        private GMapFileTransferManager m_Manager;

        /// <summary>
        /// Holds the last stage applied to the controls, so repeated events for the same stage skip
        /// the UI updates.
        /// </summary>
        private ProcessStage m_processStage;

        public GMapFileTransfer()
        {
            InitializeComponent();
        }

        private void SetProcessStage(ProcessStage stage) {

            if (m_processStage == stage) {
                return;
            }

            m_processStage = stage;

            // Failed does not go through the overload below, so the overall bar keeps its value.
            // Instead it hides both bars and turns the heading and the log red.
            switch (stage) {
                case ProcessStage.Loading:
                    SetProcessStage(stage, "Loading...", false);
                    break;
                case ProcessStage.FileDownload:
                    SetProcessStage(stage, "Stage 1/3 - Downloading map files", false);
                    break;
                case ProcessStage.FileProcessingMonitor:
                    SetProcessStage(stage, "Stage 2/3 - Processing map files", true);
                    lblProgressStatus.Text = "Processing map files";
                    lblEstimatedTime.Text = String.Empty;
                    break;
                case ProcessStage.FileTransfer:
                    SetProcessStage(stage, "Stage 3/3 - Transfer map files to device", true);
                    lblProgressStatus.Text = "Transfer map files to device";
                    lblEstimatedTime.Text = IrisMobileSync.Properties.Resources.WaitMessage;
                    break;
                case ProcessStage.Completed:
                    SetProcessStage(stage, "Transfer complete", false);
                    lblProgressStatus.Text = String.Empty;
                    lblEstimatedTime.Text = String.Empty;
                    btnCancel.Text = "Close";
                    break;
                case ProcessStage.Failed:
                    lblOverallProgress.Text = "Transfer failed";
                    progressStage.Visible = false;
                    progressOverall.Visible = false;
                    lblOverallProgress.ForeColor = Color.DarkRed;
                    lblLogg.ForeColor = Color.DarkRed;
                    btnCancel.Text = "Close";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The overall bar's value is the stage cast to int, so every stage passed here must fall
        /// within the bar's range, which the designer sets to a maximum of 4. The stage bar runs as
        /// a marquee for processing and transfer, and shows blocks otherwise.
        /// </summary>
        private void SetProcessStage(ProcessStage stage, string heading, bool enableMarquee) {
            lblOverallProgress.Text = heading;
            progressOverall.Value = (int)stage;

            if (enableMarquee)
                progressStage.Style = ProgressBarStyle.Marquee;
            else
                progressStage.Style = ProgressBarStyle.Blocks;
        }
        
        /// <summary>
        /// While the manager is busy, this only cancels it, hides both bars and relabels the button
        /// Close. The dialog stays open, and a later click closes it once IsBusy is false.
        /// Answering No to the optional prompt leaves the job running.
        /// </summary>
        private void DoCancel(bool confirmCancel) {

            if (m_Manager != null && m_Manager.IsBusy) {
                if (confirmCancel &&
                    MessageBox.Show("Would you like to cancel map download?", "Cancel map download", MessageBoxButtons.YesNo) == DialogResult.No) {
                    return;
                }
                m_Manager.Cancel();
                progressOverall.Visible = false;
                progressStage.Visible = false;
                btnCancel.Text = "Close";
                return;
            }
            Close();
        }

        public DialogResult TransferMapFileToDevice(bool doNotCopyToDevice) {
            if (m_Manager == null) {
                m_Manager = new GMapFileTransferManager();
                m_Manager.ProgressChanged += new GMapFileTransferManager.FileProgressChangedEventHandler(m_Manager_ProgressChanged);
                m_Manager.StageCompleted += new GMapFileTransferManager.StageCompletedEventHandler(m_Manager_StageCompleted);
                // The job starts before ShowDialog, so its events are handled inside the modal
                // loop. The value returned is the DialogResult set in FormClosing.
                m_Manager.StartFileTransferAsync(doNotCopyToDevice);
                return ShowDialog();
            }
            return DialogResult.None;
        }

        public DialogResult DownloadAndTransferMapFile(GMap.NET.RectLatLng area, IrisPda.Data.MapSettings settings, IrisPda.Data.MapSetting mapSet, GMap.NET.MapProviders.GMapProvider provider, int sleep, string cacheLocation, bool doNotCopyToDevice) {
            if (m_Manager == null) {
                m_Manager = new GMapFileTransferManager();
                m_Manager.ProgressChanged += new GMapFileTransferManager.FileProgressChangedEventHandler(m_Manager_ProgressChanged);
                m_Manager.StageCompleted += new GMapFileTransferManager.StageCompletedEventHandler(m_Manager_StageCompleted);
                m_Manager.StartFullDownloadAsync(area, settings, mapSet, provider, cacheLocation, doNotCopyToDevice);
                return ShowDialog();
            }
            return DialogResult.None;
        }

        /// <summary>
        /// Status text for the Completed stage goes to the status line; messages from every other
        /// stage are appended to the log.
        /// </summary>
        private void m_Manager_StageCompleted(object sender, GMapFileTransferManager.StageCompletedEventArgs e) {
            SetProcessStage(e.Stage);
            if (e.Stage == ProcessStage.Completed)
                lblProgressStatus.Text = e.StatusText;
            else
                AddLoggText(e.StatusText);
        }

        private void m_Manager_ProgressChanged(object sender, GMapFileTransferManager.FileProgressChangedEventArgs e) {
            SetProcessStage(e.Stage);
            lblProgressStatus.Text = e.StatusText;
            lblEstimatedTime.Text = e.EstimatedTimeText;
            progressStage.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// The first entry replaces the hidden "Logg.." placeholder and makes the label visible;
        /// later entries are added on new lines.
        /// </summary>
        private void AddLoggText(string loggText) {
            if (!lblLogg.Visible) {
                lblLogg.Text = loggText;
                lblLogg.Visible = true;
            } else {
                lblLogg.Text += "\n" + loggText;
            }
        }

        private void Prefetch_FormClosed(object sender, FormClosedEventArgs e) {
            if (m_Manager != null) {
                m_Manager.Dispose();
                m_Manager = null;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            DoCancel(true);
        }

        private void GMapTilePrefetcher_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close of a busy job prompts. No keeps the form open; Yes cancels through
            // DoCancel without asking again, and the close then continues.
            if (m_Manager != null && m_Manager.IsBusy && e.CloseReason == CloseReason.UserClosing) {
                if (MessageBox.Show("Would you like to cancel map download?", "Cancel map download", MessageBoxButtons.YesNo) == DialogResult.No) {
                    e.Cancel = true;
                } else {
                    DoCancel(false);
                }
            }
            // The result is OK only when the manager reached Completed, and Cancel otherwise,
            // including after a failure or a cancel.
            if (m_Manager != null && m_Manager.Stage == ProcessStage.Completed)
                DialogResult = DialogResult.OK;
            else
                DialogResult = DialogResult.Cancel;
        }
    }
}
