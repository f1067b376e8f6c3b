namespace IrisMobileSync {
    partial class GMapFileTransfer {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.lblProgressStatus = new System.Windows.Forms.Label();
            this.lblEstimatedTime = new System.Windows.Forms.Label();
            this.lblLogg = new System.Windows.Forms.Label();
            this.progressStage = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new System.Windows.Forms.Button();
            this.progressOverall = new System.Windows.Forms.ProgressBar();
            this.lblOverallProgress = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblProgressStatus
            // 
            this.lblProgressStatus.AutoSize = true;
            this.lblProgressStatus.Location = new System.Drawing.Point(60, 86);
            this.lblProgressStatus.Name = "lblProgressStatus";
            this.lblProgressStatus.Size = new System.Drawing.Size(61, 13);
            this.lblProgressStatus.TabIndex = 0;
            this.lblProgressStatus.Text = "Initializing...";
            // 
            // lblEstimatedTime
            // 
            this.lblEstimatedTime.AutoSize = true;
            this.lblEstimatedTime.Location = new System.Drawing.Point(60, 103);
            this.lblEstimatedTime.Name = "lblEstimatedTime";
            this.lblEstimatedTime.Size = new System.Drawing.Size(147, 13);
            this.lblEstimatedTime.TabIndex = 1;
            this.lblEstimatedTime.Text = "Calculating Remaining Time...";
            // 
            // lblLogg
            // 
            this.lblLogg.AutoSize = true;
            this.lblLogg.Location = new System.Drawing.Point(60, 149);
            this.lblLogg.Name = "lblLogg";
            this.lblLogg.Size = new System.Drawing.Size(37, 13);
            this.lblLogg.TabIndex = 2;
            this.lblLogg.Text = "Logg..";
            this.lblLogg.Visible = false;
            // 
            // progressStage
            // 
            this.progressStage.Location = new System.Drawing.Point(60, 121);
            this.progressStage.Name = "progressStage";
            this.progressStage.Size = new System.Drawing.Size(340, 23);
            this.progressStage.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(193, 205);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // progressOverall
            // 
            this.progressOverall.Location = new System.Drawing.Point(60, 28);
            this.progressOverall.Maximum = 4;
            this.progressOverall.Name = "progressOverall";
            this.progressOverall.Size = new System.Drawing.Size(340, 23);
            this.progressOverall.TabIndex = 5;
            this.progressOverall.Value = 1;
            // 
            // lblOverallProgress
            // 
            this.lblOverallProgress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOverallProgress.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblOverallProgress.Location = new System.Drawing.Point(64, 9);
            this.lblOverallProgress.Name = "lblOverallProgress";
            this.lblOverallProgress.Size = new System.Drawing.Size(340, 13);
            this.lblOverallProgress.TabIndex = 6;
            this.lblOverallProgress.Text = "1/4 - Map download";
            this.lblOverallProgress.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // GMapFileTransfer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(474, 242);
            this.ControlBox = false;
            this.Controls.Add(this.lblOverallProgress);
            this.Controls.Add(this.progressOverall);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.progressStage);
            this.Controls.Add(this.lblLogg);
            this.Controls.Add(this.lblEstimatedTime);
            this.Controls.Add(this.lblProgressStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GMapFileTransfer";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Transfer maps to device";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Prefetch_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GMapTilePrefetcher_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblProgressStatus;
        private System.Windows.Forms.Label lblEstimatedTime;
        private System.Windows.Forms.Label lblLogg;
        private System.Windows.Forms.ProgressBar progressStage;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ProgressBar progressOverall;
        private System.Windows.Forms.Label lblOverallProgress;
    }
}
