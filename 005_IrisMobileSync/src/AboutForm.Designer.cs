namespace IrisMobileSync {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    partial class AboutForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
            this.pnlSysLogo = new Evrinor.Windows.Forms.Panel();
            this.lblSysName = new System.Windows.Forms.Label();
            this.picCompLogo = new System.Windows.Forms.PictureBox();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.panel2 = new Evrinor.Windows.Forms.Panel();
            this.cmdClose = new System.Windows.Forms.Button();
            this.panel3 = new Evrinor.Windows.Forms.Panel();
            this.lblSysDescr = new System.Windows.Forms.Label();
            this.picCompLogo2 = new System.Windows.Forms.PictureBox();
            this.lblServer = new System.Windows.Forms.Label();
            this.lblLicense = new System.Windows.Forms.Label();
            this.lblLic = new System.Windows.Forms.Label();
            this.lblServ = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picCompLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCompLogo2)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSysLogo
            // 
            this.pnlSysLogo.BackColor = System.Drawing.Color.Transparent;
            this.pnlSysLogo.BackgroundImage = ((System.Drawing.Image)(IrisMobileSync.Properties.Resources.Iris));
            resources.ApplyResources(this.pnlSysLogo, "pnlSysLogo");
            this.pnlSysLogo.BorderPadding = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.pnlSysLogo.BorderStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.pnlSysLogo.Name = "pnlSysLogo";
            this.pnlSysLogo.EnabledChanged += new System.EventHandler(this.pnlSysLogo_EnabledChanged);
            // 
            // lblSysName
            // 
            resources.ApplyResources(this.lblSysName, "lblSysName");
            this.lblSysName.BackColor = System.Drawing.Color.Transparent;
            this.lblSysName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(153)))));
            this.lblSysName.Name = "lblSysName";
            // 
            // picCompLogo
            // 
            this.picCompLogo.BackColor = System.Drawing.Color.Transparent;
            this.picCompLogo.BackgroundImage = ((System.Drawing.Image)(IrisMobileSync.Properties.Resources.DFLogo));
            resources.ApplyResources(this.picCompLogo, "picCompLogo");
            this.picCompLogo.Name = "picCompLogo";
            this.picCompLogo.TabStop = false;
            this.picCompLogo.EnabledChanged += new System.EventHandler(this.picCompLogo_EnabledChanged);
            // 
            // lblCopyright
            // 
            this.lblCopyright.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblCopyright, "lblCopyright");
            this.lblCopyright.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCopyright.Name = "lblCopyright";
            // 
            // lblVersion
            // 
            resources.ApplyResources(this.lblVersion, "lblVersion");
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblVersion.Name = "lblVersion";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Name = "label5";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.BorderPadding = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.panel2.BorderSide = System.Windows.Forms.Border3DSide.Top;
            this.panel2.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // cmdClose
            // 
            resources.ApplyResources(this.cmdClose, "cmdClose");
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.BorderPadding = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.panel3.BorderSide = System.Windows.Forms.Border3DSide.Top;
            this.panel3.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // lblSysDescr
            // 
            resources.ApplyResources(this.lblSysDescr, "lblSysDescr");
            this.lblSysDescr.BackColor = System.Drawing.Color.Transparent;
            this.lblSysDescr.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(0)))));
            this.lblSysDescr.Name = "lblSysDescr";
            // 
            // picCompLogo2
            // 
            this.picCompLogo2.BackColor = System.Drawing.Color.Transparent;
            this.picCompLogo2.BackgroundImage = ((System.Drawing.Image)(IrisMobileSync.Properties.Resources.IrisLogo));
            resources.ApplyResources(this.picCompLogo2, "picCompLogo2");
            this.picCompLogo2.Name = "picCompLogo2";
            this.picCompLogo2.TabStop = false;
            this.picCompLogo2.EnabledChanged += new System.EventHandler(this.picCompLogo2_EnabledChanged);
            // 
            // lblServer
            // 
            this.lblServer.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblServer, "lblServer");
            this.lblServer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblServer.Name = "lblServer";
            // 
            // lblLicense
            // 
            this.lblLicense.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblLicense, "lblLicense");
            this.lblLicense.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblLicense.Name = "lblLicense";
            // 
            // lblLic
            // 
            resources.ApplyResources(this.lblLic, "lblLic");
            this.lblLic.BackColor = System.Drawing.Color.Transparent;
            this.lblLic.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblLic.Name = "lblLic";
            // 
            // lblServ
            // 
            resources.ApplyResources(this.lblServ, "lblServ");
            this.lblServ.BackColor = System.Drawing.Color.Transparent;
            this.lblServ.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblServ.Name = "lblServ";
            // 
            // AboutForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.Controls.Add(this.lblServer);
            this.Controls.Add(this.lblLicense);
            this.Controls.Add(this.lblServ);
            this.Controls.Add(this.lblLic);
            this.Controls.Add(this.picCompLogo2);
            this.Controls.Add(this.lblSysDescr);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.picCompLogo);
            this.Controls.Add(this.lblSysName);
            this.Controls.Add(this.pnlSysLogo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowInTaskbar = false;
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmAbout_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.picCompLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCompLogo2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Evrinor.Windows.Forms.Panel pnlSysLogo;
        private Label lblSysName;
        private PictureBox picCompLogo;
        private Label lblCopyright;
        private Label lblVersion;
        private Label label5;
        private Evrinor.Windows.Forms.Panel panel2;
        private Button cmdClose;
        private Evrinor.Windows.Forms.Panel panel3;
        private Label lblSysDescr;
        private PictureBox picCompLogo2;
        private Label lblServer;
        private Label lblLicense;
        private Label lblLic;
        private Label lblServ;
        private Image imgSysLogo;
        private Image imgCompLogo;
        private Image imgCompLogo2;
    }
}
