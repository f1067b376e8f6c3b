using System.Windows.Forms;
namespace Iris.Synchronizer
{
    partial class SynchronizeDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SynchronizeDlg));
			this.btnSynctoinbox = new System.Windows.Forms.Button();
			this.btnSynchronize = new System.Windows.Forms.Button();
			this.btnSyncToHandheld = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.pbSyncMarqee = new System.Windows.Forms.ProgressBar();
			this.pbSync = new System.Windows.Forms.ProgressBar();
			this.lblState = new System.Windows.Forms.TextBox();
			this.cbUseFile = new System.Windows.Forms.CheckBox();
			this.sstStatusbar = new System.Windows.Forms.StatusStrip();
			this.sslStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.pnlCommand = new System.Windows.Forms.Panel();
			this.pnlSpacer = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pnlCommands = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.sstStatusbar.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.pnlCommand.SuspendLayout();
			this.pnlCommands.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnSynctoinbox
			// 
			this.btnSynctoinbox.Dock = System.Windows.Forms.DockStyle.Top;
			this.btnSynctoinbox.Image = global::Iris.Synchronizer.Properties.Resources.sync_to_inbox;
			this.btnSynctoinbox.Location = new System.Drawing.Point(20, 20);
			this.btnSynctoinbox.Name = "btnSynctoinbox";
			this.btnSynctoinbox.Size = new System.Drawing.Size(173, 90);
			this.btnSynctoinbox.TabIndex = 8;
			this.btnSynctoinbox.Text = "Upload changes to inbox ONLY";
			this.btnSynctoinbox.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnSynctoinbox.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
			this.btnSynctoinbox.UseVisualStyleBackColor = true;
			this.btnSynctoinbox.Click += new System.EventHandler(this.btnSynctoinbox_Click);
			// 
			// btnSynchronize
			// 
			this.btnSynchronize.Dock = System.Windows.Forms.DockStyle.Top;
			this.btnSynchronize.Image = global::Iris.Synchronizer.Properties.Resources.sync_bothways;
			this.btnSynchronize.Location = new System.Drawing.Point(20, 120);
			this.btnSynchronize.Name = "btnSynchronize";
			this.btnSynchronize.Size = new System.Drawing.Size(173, 90);
			this.btnSynchronize.TabIndex = 9;
			this.btnSynchronize.Text = "Synchronize";
			this.btnSynchronize.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnSynchronize.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
			this.btnSynchronize.UseVisualStyleBackColor = true;
			this.btnSynchronize.Click += new System.EventHandler(this.btnSynchronize_Click);
			// 
			// btnSyncToHandheld
			// 
			this.btnSyncToHandheld.Dock = System.Windows.Forms.DockStyle.Top;
			this.btnSyncToHandheld.Image = global::Iris.Synchronizer.Properties.Resources.sync_to_handheld;
			this.btnSyncToHandheld.Location = new System.Drawing.Point(20, 220);
			this.btnSyncToHandheld.Name = "btnSyncToHandheld";
			this.btnSyncToHandheld.Size = new System.Drawing.Size(173, 90);
			this.btnSyncToHandheld.TabIndex = 10;
			this.btnSyncToHandheld.Text = "Reset database on handheld (Overwrite any changes)";
			this.btnSyncToHandheld.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnSyncToHandheld.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
			this.btnSyncToHandheld.UseVisualStyleBackColor = true;
			this.btnSyncToHandheld.Click += new System.EventHandler(this.btnSyncToHandheld_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(423, 10);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(95, 25);
			this.btnCancel.TabIndex = 11;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.Location = new System.Drawing.Point(322, 10);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(95, 25);
			this.btnOk.TabIndex = 35;
			this.btnOk.Text = "Ok";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// pbSyncMarqee
			// 
			this.pbSyncMarqee.Dock = System.Windows.Forms.DockStyle.Top;
			this.pbSyncMarqee.Location = new System.Drawing.Point(20, 55);
			this.pbSyncMarqee.Name = "pbSyncMarqee";
			this.pbSyncMarqee.Size = new System.Drawing.Size(521, 25);
			this.pbSyncMarqee.TabIndex = 37;
			this.pbSyncMarqee.Visible = false;
			// 
			// pbSync
			// 
			this.pbSync.Dock = System.Windows.Forms.DockStyle.Top;
			this.pbSync.Location = new System.Drawing.Point(20, 20);
			this.pbSync.Name = "pbSync";
			this.pbSync.Size = new System.Drawing.Size(521, 25);
			this.pbSync.Step = 1;
			this.pbSync.TabIndex = 36;
			this.pbSync.Visible = false;
			// 
			// lblState
			// 
			this.lblState.BackColor = System.Drawing.Color.WhiteSmoke;
			this.lblState.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblState.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblState.Font = new System.Drawing.Font("Consolas", 9.75F);
			this.lblState.Location = new System.Drawing.Point(20, 90);
			this.lblState.Multiline = true;
			this.lblState.Name = "lblState";
			this.lblState.ReadOnly = true;
			this.lblState.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.lblState.Size = new System.Drawing.Size(521, 211);
			this.lblState.TabIndex = 38;
			this.lblState.Text = "Starting...";
			this.lblState.Visible = false;
			// 
			// cbUseFile
			// 
			this.cbUseFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cbUseFile.AutoSize = true;
			this.cbUseFile.Location = new System.Drawing.Point(14, 18);
			this.cbUseFile.Name = "cbUseFile";
			this.cbUseFile.Size = new System.Drawing.Size(61, 17);
			this.cbUseFile.TabIndex = 39;
			this.cbUseFile.Text = "Use file";
			this.cbUseFile.UseVisualStyleBackColor = true;
			this.cbUseFile.Visible = false;
			this.cbUseFile.CheckedChanged += new System.EventHandler(this.cbUseFile_CheckedChanged);
			// 
			// sstStatusbar
			// 
			this.sstStatusbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sslStatusLabel});
			this.sstStatusbar.Location = new System.Drawing.Point(0, 369);
			this.sstStatusbar.Name = "sstStatusbar";
			this.sstStatusbar.Size = new System.Drawing.Size(774, 22);
			this.sstStatusbar.SizingGrip = false;
			this.sstStatusbar.TabIndex = 40;
			this.sstStatusbar.Text = "statusStrip1";
			// 
			// sslStatusLabel
			// 
			this.sslStatusLabel.AutoSize = false;
			this.sslStatusLabel.Name = "sslStatusLabel";
			this.sslStatusLabel.Size = new System.Drawing.Size(560, 17);
			this.sslStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.btnSyncToHandheld);
			this.pnlButtons.Controls.Add(this.panel3);
			this.pnlButtons.Controls.Add(this.btnSynchronize);
			this.pnlButtons.Controls.Add(this.panel2);
			this.pnlButtons.Controls.Add(this.btnSynctoinbox);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlButtons.Location = new System.Drawing.Point(0, 0);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Padding = new System.Windows.Forms.Padding(20);
			this.pnlButtons.Size = new System.Drawing.Size(213, 369);
			this.pnlButtons.TabIndex = 41;
			// 
			// pnlCommand
			// 
			this.pnlCommand.Controls.Add(this.lblState);
			this.pnlCommand.Controls.Add(this.pnlCommands);
			this.pnlCommand.Controls.Add(this.panel1);
			this.pnlCommand.Controls.Add(this.pbSyncMarqee);
			this.pnlCommand.Controls.Add(this.pnlSpacer);
			this.pnlCommand.Controls.Add(this.pbSync);
			this.pnlCommand.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlCommand.Location = new System.Drawing.Point(213, 0);
			this.pnlCommand.Name = "pnlCommand";
			this.pnlCommand.Padding = new System.Windows.Forms.Padding(20);
			this.pnlCommand.Size = new System.Drawing.Size(561, 369);
			this.pnlCommand.TabIndex = 42;
			// 
			// pnlSpacer
			// 
			this.pnlSpacer.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlSpacer.Location = new System.Drawing.Point(20, 45);
			this.pnlSpacer.Name = "pnlSpacer";
			this.pnlSpacer.Size = new System.Drawing.Size(521, 10);
			this.pnlSpacer.TabIndex = 38;
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(20, 80);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(521, 10);
			this.panel1.TabIndex = 39;
			// 
			// pnlCommands
			// 
			this.pnlCommands.Controls.Add(this.cbUseFile);
			this.pnlCommands.Controls.Add(this.btnOk);
			this.pnlCommands.Controls.Add(this.btnCancel);
			this.pnlCommands.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlCommands.Location = new System.Drawing.Point(20, 301);
			this.pnlCommands.Name = "pnlCommands";
			this.pnlCommands.Size = new System.Drawing.Size(521, 48);
			this.pnlCommands.TabIndex = 40;
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(20, 110);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(173, 10);
			this.panel2.TabIndex = 39;
			// 
			// panel3
			// 
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(20, 210);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(173, 10);
			this.panel3.TabIndex = 40;
			// 
			// SynchronizeDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(774, 391);
			this.ControlBox = false;
			this.Controls.Add(this.pnlCommand);
			this.Controls.Add(this.pnlButtons);
			this.Controls.Add(this.sstStatusbar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "SynchronizeDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Synchronize Floria Mobile handheld with IrisBG database";
			this.sstStatusbar.ResumeLayout(false);
			this.sstStatusbar.PerformLayout();
			this.pnlButtons.ResumeLayout(false);
			this.pnlCommand.ResumeLayout(false);
			this.pnlCommand.PerformLayout();
			this.pnlCommands.ResumeLayout(false);
			this.pnlCommands.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

        private Button btnSynctoinbox;
        private Button btnSynchronize;
        private Button btnSyncToHandheld;
        private Button btnCancel;
        private Button btnOk;
        private ProgressBar pbSyncMarqee;
        private ProgressBar pbSync;
        private TextBox lblState;
        private CheckBox cbUseFile;
        private StatusStrip sstStatusbar;
        private ToolStripStatusLabel sslStatusLabel;
		private Panel pnlButtons;
		private Panel pnlCommand;
		private Panel pnlSpacer;
		private Panel pnlCommands;
		private Panel panel1;
		private Panel panel3;
		private Panel panel2;
    }
}
