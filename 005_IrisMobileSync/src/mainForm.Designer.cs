namespace IrisMobileSync
{
    partial class mainForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mainForm));
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tpDatabase = new System.Windows.Forms.TabPage();
            this.grbOptions = new System.Windows.Forms.GroupBox();
            this.rbSyncWithAndroidFile = new System.Windows.Forms.RadioButton();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnFilename = new System.Windows.Forms.Button();
            this.edtFilename = new System.Windows.Forms.TextBox();
            this.rbSyncWithWindowsFile = new System.Windows.Forms.RadioButton();
            this.rbSyncWithDevice = new System.Windows.Forms.RadioButton();
            this.pnlLicence = new System.Windows.Forms.TableLayoutPanel();
            this.lblLicenseCount = new System.Windows.Forms.Label();
            this.lblLicenseCountInfo = new System.Windows.Forms.Label();
            this.lblVersioninfo = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblDbInfoCaption = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbSyncOptions = new System.Windows.Forms.GroupBox();
            this.btnSyncToHandheld = new System.Windows.Forms.Button();
            this.btnSynctoinbox = new System.Windows.Forms.Button();
            this.lblState = new System.Windows.Forms.TextBox();
            this.btnSynchronize = new System.Windows.Forms.Button();
            this.pbSyncMarqee = new System.Windows.Forms.ProgressBar();
            this.edtUserid = new System.Windows.Forms.TextBox();
            this.pbSync = new System.Windows.Forms.ProgressBar();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tpTextPhrases = new System.Windows.Forms.TabPage();
            this.edtTextPhrases = new System.Windows.Forms.TextBox();
            this.pnlTextPhrases = new System.Windows.Forms.Panel();
            this.btnTP_Close = new System.Windows.Forms.Button();
            this.imgToolbar = new System.Windows.Forms.ImageList(this.components);
            this.btnTP_Import = new System.Windows.Forms.Button();
            this.btnTP_Export = new System.Windows.Forms.Button();
            this.btnTP_Save = new System.Windows.Forms.Button();
            this.btnTP_Open = new System.Windows.Forms.Button();
            this.sstTextPhrases = new System.Windows.Forms.StatusStrip();
            this.sslTextPhrasesStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tpMaps = new System.Windows.Forms.TabPage();
            this.pnlMap = new System.Windows.Forms.Panel();
            this.pnlMapControls = new System.Windows.Forms.Panel();
            this.panelSettings = new System.Windows.Forms.Panel();
            this.btnMapResetCache = new System.Windows.Forms.Button();
            this.btnMapToTop = new System.Windows.Forms.Button();
            this.btnMapRemove = new System.Windows.Forms.Button();
            this.lvMaps = new System.Windows.Forms.ListView();
            this.colProvider = new System.Windows.Forms.ColumnHeader();
            this.colZoom = new System.Windows.Forms.ColumnHeader();
            this.colFileDate = new System.Windows.Forms.ColumnHeader();
            this.lblMaplist = new System.Windows.Forms.Label();
            this.lblMapAdvanced = new System.Windows.Forms.CheckBox();
            this.lblMapsPreparedInfo = new System.Windows.Forms.Label();
            this.btnMapTransfer = new System.Windows.Forms.Button();
            this.pnlMapSettings = new System.Windows.Forms.Panel();
            this.lpMapSettings = new System.Windows.Forms.TableLayoutPanel();
            this.tbMapArea = new System.Windows.Forms.TrackBar();
            this.rbMapArea = new System.Windows.Forms.RadioButton();
            this.lblMapType = new System.Windows.Forms.Label();
            this.cboMaptype = new System.Windows.Forms.ComboBox();
            this.rbZoomFrom = new System.Windows.Forms.RadioButton();
            this.tbZoomFrom = new System.Windows.Forms.TrackBar();
            this.rbZoomTo = new System.Windows.Forms.RadioButton();
            this.lblZoomDetails = new System.Windows.Forms.Label();
            this.tbZoomTo = new System.Windows.Forms.TrackBar();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.sstMaps = new System.Windows.Forms.StatusStrip();
            this.lblMapStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressMap = new System.Windows.Forms.ToolStripProgressBar();
            this.pbMapSkin = new System.Windows.Forms.PictureBox();
            this.tpInstall = new System.Windows.Forms.TabPage();
            this.grpInstallOptions = new System.Windows.Forms.GroupBox();
            this.rbInstallToSqliteFolder = new System.Windows.Forms.RadioButton();
            this.btnInstallFolder = new System.Windows.Forms.Button();
            this.edtDatafolder = new System.Windows.Forms.TextBox();
            this.rbInstallToSqlCeFolder = new System.Windows.Forms.RadioButton();
            this.rbInstallOnWindowsDevice = new System.Windows.Forms.RadioButton();
            this.cboSyncImages = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.btnCancelInstall = new System.Windows.Forms.Button();
            this.lblSyncImages = new System.Windows.Forms.Label();
            this.pbInstallMarquee = new System.Windows.Forms.ProgressBar();
            this.pbInstall = new System.Windows.Forms.ProgressBar();
            this.gbInstall = new System.Windows.Forms.GroupBox();
            this.lblInstallStatus = new System.Windows.Forms.TextBox();
            this.pnlFiller = new System.Windows.Forms.Panel();
            this.btnInstallDatabase = new System.Windows.Forms.Button();
            this.gbDatabaseSettings = new System.Windows.Forms.GroupBox();
            this.cboLocale = new System.Windows.Forms.ComboBox();
            this.lblLocale = new System.Windows.Forms.Label();
            this.rbInstallDatabase = new System.Windows.Forms.RadioButton();
            this.btnInstallDeviceSoftware = new System.Windows.Forms.Button();
            this.rbInstallDeviceSoftware = new System.Windows.Forms.RadioButton();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.bwSync = new System.ComponentModel.BackgroundWorker();
            this.tooltip = new System.Windows.Forms.ToolTip(this.components);
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAdvanced = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuShowErrorLog = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopyErrorLogFromDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCopyDatafileFromDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUploadDatabaseFileToDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCopyPhrasesFromDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUploadPhrasesToDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCopyMapFileFromDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUploadMapDbToDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDonotTransferMapToDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuUseMapCacheOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInstall = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInstallIrisBGMobile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTestXml = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCompareDataColumns = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSyncDialog = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpMain = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpContent = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.bwFileCopy = new System.ComponentModel.BackgroundWorker();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.cboCollections = new System.Windows.Forms.ToolStripComboBox();
            this.dlgFileOpen = new System.Windows.Forms.OpenFileDialog();
            this.mnuGMapWhiteSpaceRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.tcMain.SuspendLayout();
            this.tpDatabase.SuspendLayout();
            this.grbOptions.SuspendLayout();
            this.pnlLicence.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.gbSyncOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tpTextPhrases.SuspendLayout();
            this.pnlTextPhrases.SuspendLayout();
            this.sstTextPhrases.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tpMaps.SuspendLayout();
            this.pnlMapControls.SuspendLayout();
            this.panelSettings.SuspendLayout();
            this.pnlMapSettings.SuspendLayout();
            this.lpMapSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbMapArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbZoomFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbZoomTo)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.sstMaps.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbMapSkin)).BeginInit();
            this.tpInstall.SuspendLayout();
            this.grpInstallOptions.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.gbInstall.SuspendLayout();
            this.gbDatabaseSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.mnuMain.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcMain
            // 
            this.tcMain.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tcMain.Controls.Add(this.tpDatabase);
            this.tcMain.Controls.Add(this.tpTextPhrases);
            this.tcMain.Controls.Add(this.tpMaps);
            this.tcMain.Controls.Add(this.tpInstall);
            this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMain.ImageList = this.imgToolbar;
            this.tcMain.Location = new System.Drawing.Point(0, 53);
            this.tcMain.Multiline = true;
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(904, 828);
            this.tcMain.TabIndex = 16;
            this.tcMain.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tcMain_Selecting);
            this.tcMain.SelectedIndexChanged += new System.EventHandler(this.tcMain_SelectedIndexChanged);
            // 
            // tpDatabase
            // 
            this.tpDatabase.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpDatabase.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tpDatabase.Controls.Add(this.grbOptions);
            this.tpDatabase.Controls.Add(this.pnlLicence);
            this.tpDatabase.Controls.Add(this.tableLayoutPanel1);
            this.tpDatabase.Controls.Add(this.btnCancel);
            this.tpDatabase.Controls.Add(this.gbSyncOptions);
            this.tpDatabase.Controls.Add(this.pbSyncMarqee);
            this.tpDatabase.Controls.Add(this.edtUserid);
            this.tpDatabase.Controls.Add(this.pbSync);
            this.tpDatabase.Controls.Add(this.pictureBox1);
            this.tpDatabase.ImageIndex = 0;
            this.tpDatabase.Location = new System.Drawing.Point(4, 42);
            this.tpDatabase.Name = "tpDatabase";
            this.tpDatabase.Padding = new System.Windows.Forms.Padding(3);
            this.tpDatabase.Size = new System.Drawing.Size(896, 782);
            this.tpDatabase.TabIndex = 0;
            this.tpDatabase.Text = "Synchronize";
            this.tpDatabase.UseVisualStyleBackColor = true;
            // 
            // grbOptions
            // 
            this.grbOptions.Controls.Add(this.rbSyncWithAndroidFile);
            this.grbOptions.Controls.Add(this.btnBack);
            this.grbOptions.Controls.Add(this.btnFilename);
            this.grbOptions.Controls.Add(this.edtFilename);
            this.grbOptions.Controls.Add(this.rbSyncWithWindowsFile);
            this.grbOptions.Controls.Add(this.rbSyncWithDevice);
            this.grbOptions.Location = new System.Drawing.Point(30, 425);
            this.grbOptions.Name = "grbOptions";
            this.grbOptions.Size = new System.Drawing.Size(340, 132);
            this.grbOptions.TabIndex = 26;
            this.grbOptions.TabStop = false;
            this.grbOptions.Text = "Synchronize options";
            this.grbOptions.Visible = false;
            // 
            // rbSyncWithAndroidFile
            // 
            this.rbSyncWithAndroidFile.AutoSize = true;
            this.rbSyncWithAndroidFile.Enabled = false;
            this.rbSyncWithAndroidFile.Location = new System.Drawing.Point(16, 70);
            this.rbSyncWithAndroidFile.Name = "rbSyncWithAndroidFile";
            this.rbSyncWithAndroidFile.Size = new System.Drawing.Size(211, 17);
            this.rbSyncWithAndroidFile.TabIndex = 4;
            this.rbSyncWithAndroidFile.TabStop = true;
            this.rbSyncWithAndroidFile.Text = "Synchronize with Android database file";
            this.rbSyncWithAndroidFile.UseVisualStyleBackColor = true;
            this.rbSyncWithAndroidFile.CheckedChanged += new System.EventHandler(this.rbSyncWithAndroidFile_CheckedChanged);
            // 
            // btnBack
            // 
            this.btnBack.Image = global::IrisMobileSync.Properties.Resources.Back32;
            this.btnBack.Location = new System.Drawing.Point(236, 16);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(94, 49);
            this.btnBack.TabIndex = 12;
            this.btnBack.Text = "OK";
            this.btnBack.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnBack.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Visible = false;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnFilename
            // 
            this.btnFilename.Image = global::IrisMobileSync.Properties.Resources.opendoc_16;
            this.btnFilename.Location = new System.Drawing.Point(293, 93);
            this.btnFilename.Name = "btnFilename";
            this.btnFilename.Size = new System.Drawing.Size(37, 31);
            this.btnFilename.TabIndex = 3;
            this.btnFilename.UseVisualStyleBackColor = true;
            this.btnFilename.Visible = false;
            // 
            // edtFilename
            // 
            this.edtFilename.Location = new System.Drawing.Point(16, 102);
            this.edtFilename.Name = "edtFilename";
            this.edtFilename.Size = new System.Drawing.Size(271, 21);
            this.edtFilename.TabIndex = 2;
            this.edtFilename.Visible = false;
            // 
            // rbSyncWithWindowsFile
            // 
            this.rbSyncWithWindowsFile.AutoSize = true;
            this.rbSyncWithWindowsFile.Location = new System.Drawing.Point(16, 48);
            this.rbSyncWithWindowsFile.Name = "rbSyncWithWindowsFile";
            this.rbSyncWithWindowsFile.Size = new System.Drawing.Size(217, 17);
            this.rbSyncWithWindowsFile.TabIndex = 1;
            this.rbSyncWithWindowsFile.TabStop = true;
            this.rbSyncWithWindowsFile.Text = "Synchronize with Windows database file";
            this.rbSyncWithWindowsFile.UseVisualStyleBackColor = true;
            this.rbSyncWithWindowsFile.CheckedChanged += new System.EventHandler(this.rbSyncWithFile_CheckedChanged);
            // 
            // rbSyncWithDevice
            // 
            this.rbSyncWithDevice.AutoSize = true;
            this.rbSyncWithDevice.Checked = true;
            this.rbSyncWithDevice.Location = new System.Drawing.Point(16, 25);
            this.rbSyncWithDevice.Name = "rbSyncWithDevice";
            this.rbSyncWithDevice.Size = new System.Drawing.Size(186, 17);
            this.rbSyncWithDevice.TabIndex = 0;
            this.rbSyncWithDevice.TabStop = true;
            this.rbSyncWithDevice.Text = "Synchronize with Windows device";
            this.rbSyncWithDevice.UseVisualStyleBackColor = true;
            // 
            // pnlLicence
            // 
            this.pnlLicence.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.pnlLicence.ColumnCount = 2;
            this.pnlLicence.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.pnlLicence.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.pnlLicence.Controls.Add(this.lblLicenseCount, 0, 1);
            this.pnlLicence.Controls.Add(this.lblLicenseCountInfo, 1, 1);
            this.pnlLicence.Controls.Add(this.lblVersioninfo, 1, 0);
            this.pnlLicence.Controls.Add(this.lblVersion, 0, 0);
            this.pnlLicence.Controls.Add(this.lblCopyright, 0, 2);
            this.pnlLicence.Location = new System.Drawing.Point(106, 630);
            this.pnlLicence.Name = "pnlLicence";
            this.pnlLicence.RowCount = 3;
            this.pnlLicence.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlLicence.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlLicence.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlLicence.Size = new System.Drawing.Size(698, 93);
            this.pnlLicence.TabIndex = 24;
            this.pnlLicence.Visible = false;
            // 
            // lblLicenseCount
            // 
            this.lblLicenseCount.AutoSize = true;
            this.lblLicenseCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLicenseCount.Location = new System.Drawing.Point(3, 20);
            this.lblLicenseCount.Name = "lblLicenseCount";
            this.lblLicenseCount.Size = new System.Drawing.Size(308, 20);
            this.lblLicenseCount.TabIndex = 18;
            this.lblLicenseCount.Text = "Number of device licenses:";
            this.lblLicenseCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLicenseCountInfo
            // 
            this.lblLicenseCountInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLicenseCountInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblLicenseCountInfo.Location = new System.Drawing.Point(317, 20);
            this.lblLicenseCountInfo.Name = "lblLicenseCountInfo";
            this.lblLicenseCountInfo.Size = new System.Drawing.Size(378, 20);
            this.lblLicenseCountInfo.TabIndex = 19;
            this.lblLicenseCountInfo.Text = "<License info>";
            this.lblLicenseCountInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVersioninfo
            // 
            this.lblVersioninfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblVersioninfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblVersioninfo.Location = new System.Drawing.Point(317, 0);
            this.lblVersioninfo.Name = "lblVersioninfo";
            this.lblVersioninfo.Size = new System.Drawing.Size(378, 20);
            this.lblVersioninfo.TabIndex = 17;
            this.lblVersioninfo.Text = "<version info>";
            this.lblVersioninfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblVersion.Location = new System.Drawing.Point(3, 0);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(308, 20);
            this.lblVersion.TabIndex = 16;
            this.lblVersion.Text = "Version:";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCopyright
            // 
            this.lblCopyright.AutoSize = true;
            this.pnlLicence.SetColumnSpan(this.lblCopyright, 2);
            this.lblCopyright.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCopyright.Location = new System.Drawing.Point(3, 40);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(692, 53);
            this.lblCopyright.TabIndex = 20;
            this.lblCopyright.Text = "<copyright>";
            this.lblCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Ivory;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblDbInfoCaption, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(888, 60);
            this.tableLayoutPanel1.TabIndex = 23;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(3, 30);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(6, 0, 0, 3);
            this.label1.Size = new System.Drawing.Size(882, 30);
            this.label1.TabIndex = 1;
            this.label1.Text = "Ensure that device is connected to the PC and click “Start”";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDbInfoCaption
            // 
            this.lblDbInfoCaption.AutoSize = true;
            this.lblDbInfoCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDbInfoCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDbInfoCaption.ForeColor = System.Drawing.Color.Black;
            this.lblDbInfoCaption.Location = new System.Drawing.Point(3, 0);
            this.lblDbInfoCaption.Name = "lblDbInfoCaption";
            this.lblDbInfoCaption.Padding = new System.Windows.Forms.Padding(6, 3, 0, 0);
            this.lblDbInfoCaption.Size = new System.Drawing.Size(882, 30);
            this.lblDbInfoCaption.TabIndex = 0;
            this.lblDbInfoCaption.Text = "Synchronize with IrisBG mobile device";
            this.lblDbInfoCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCancel.Location = new System.Drawing.Point(537, 495);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(200, 50);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // gbSyncOptions
            // 
            this.gbSyncOptions.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gbSyncOptions.Controls.Add(this.btnSyncToHandheld);
            this.gbSyncOptions.Controls.Add(this.btnSynctoinbox);
            this.gbSyncOptions.Controls.Add(this.lblState);
            this.gbSyncOptions.Controls.Add(this.btnSynchronize);
            this.gbSyncOptions.Location = new System.Drawing.Point(470, 64);
            this.gbSyncOptions.Name = "gbSyncOptions";
            this.gbSyncOptions.Size = new System.Drawing.Size(340, 347);
            this.gbSyncOptions.TabIndex = 12;
            this.gbSyncOptions.TabStop = false;
            // 
            // btnSyncToHandheld
            // 
            this.btnSyncToHandheld.Image = global::IrisMobileSync.Properties.Resources.sync_to_handheld;
            this.btnSyncToHandheld.Location = new System.Drawing.Point(231, 20);
            this.btnSyncToHandheld.Name = "btnSyncToHandheld";
            this.btnSyncToHandheld.Size = new System.Drawing.Size(100, 100);
            this.btnSyncToHandheld.TabIndex = 44;
            this.btnSyncToHandheld.Text = "Reset database on handheld";
            this.btnSyncToHandheld.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSyncToHandheld.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.btnSyncToHandheld.UseVisualStyleBackColor = true;
            this.btnSyncToHandheld.Click += new System.EventHandler(this.btnSyncToHandheld_Click);
            // 
            // btnSynctoinbox
            // 
            this.btnSynctoinbox.Image = global::IrisMobileSync.Properties.Resources.sync_to_inbox;
            this.btnSynctoinbox.Location = new System.Drawing.Point(8, 20);
            this.btnSynctoinbox.Name = "btnSynctoinbox";
            this.btnSynctoinbox.Size = new System.Drawing.Size(100, 100);
            this.btnSynctoinbox.TabIndex = 42;
            this.btnSynctoinbox.Text = "Upload changes to inbox ONLY";
            this.btnSynctoinbox.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSynctoinbox.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.btnSynctoinbox.UseVisualStyleBackColor = true;
            this.btnSynctoinbox.Click += new System.EventHandler(this.btnSynctoinbox_Click);
            // 
            // lblState
            // 
            this.lblState.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblState.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblState.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblState.Font = new System.Drawing.Font("Consolas", 9.75F);
            this.lblState.Location = new System.Drawing.Point(3, 131);
            this.lblState.Multiline = true;
            this.lblState.Name = "lblState";
            this.lblState.ReadOnly = true;
            this.lblState.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.lblState.Size = new System.Drawing.Size(334, 213);
            this.lblState.TabIndex = 13;
            this.lblState.Text = "Starting...";
            // 
            // btnSynchronize
            // 
            this.btnSynchronize.Image = global::IrisMobileSync.Properties.Resources.sync_bothways;
            this.btnSynchronize.Location = new System.Drawing.Point(120, 20);
            this.btnSynchronize.Name = "btnSynchronize";
            this.btnSynchronize.Size = new System.Drawing.Size(100, 100);
            this.btnSynchronize.TabIndex = 7;
            this.btnSynchronize.Text = "Synchronize";
            this.btnSynchronize.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSynchronize.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.btnSynchronize.UseVisualStyleBackColor = true;
            this.btnSynchronize.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // pbSyncMarqee
            // 
            this.pbSyncMarqee.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pbSyncMarqee.Location = new System.Drawing.Point(472, 454);
            this.pbSyncMarqee.Name = "pbSyncMarqee";
            this.pbSyncMarqee.Size = new System.Drawing.Size(336, 25);
            this.pbSyncMarqee.TabIndex = 13;
            this.pbSyncMarqee.Visible = false;
            // 
            // edtUserid
            // 
            this.edtUserid.Location = new System.Drawing.Point(545, 60);
            this.edtUserid.MaxLength = 10;
            this.edtUserid.Name = "edtUserid";
            this.edtUserid.Size = new System.Drawing.Size(80, 21);
            this.edtUserid.TabIndex = 5;
            this.edtUserid.Visible = false;
            // 
            // pbSync
            // 
            this.pbSync.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pbSync.Location = new System.Drawing.Point(472, 425);
            this.pbSync.Name = "pbSync";
            this.pbSync.Size = new System.Drawing.Size(336, 25);
            this.pbSync.Step = 1;
            this.pbSync.TabIndex = 0;
            this.pbSync.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(30, 71);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(340, 340);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 11;
            this.pictureBox1.TabStop = false;
            // 
            // tpTextPhrases
            // 
            this.tpTextPhrases.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tpTextPhrases.Controls.Add(this.edtTextPhrases);
            this.tpTextPhrases.Controls.Add(this.pnlTextPhrases);
            this.tpTextPhrases.Controls.Add(this.sstTextPhrases);
            this.tpTextPhrases.Controls.Add(this.tableLayoutPanel2);
            this.tpTextPhrases.ImageIndex = 4;
            this.tpTextPhrases.Location = new System.Drawing.Point(4, 42);
            this.tpTextPhrases.Name = "tpTextPhrases";
            this.tpTextPhrases.Padding = new System.Windows.Forms.Padding(3);
            this.tpTextPhrases.Size = new System.Drawing.Size(896, 782);
            this.tpTextPhrases.TabIndex = 3;
            this.tpTextPhrases.Text = "Text Phrases";
            this.tpTextPhrases.UseVisualStyleBackColor = true;
            // 
            // edtTextPhrases
            // 
            this.edtTextPhrases.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edtTextPhrases.Enabled = false;
            this.edtTextPhrases.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.edtTextPhrases.Location = new System.Drawing.Point(3, 63);
            this.edtTextPhrases.Multiline = true;
            this.edtTextPhrases.Name = "edtTextPhrases";
            this.edtTextPhrases.Size = new System.Drawing.Size(704, 692);
            this.edtTextPhrases.TabIndex = 1;
            this.edtTextPhrases.TextChanged += new System.EventHandler(this.edtTextPhrases_TextChanged);
            // 
            // pnlTextPhrases
            // 
            this.pnlTextPhrases.Controls.Add(this.btnTP_Close);
            this.pnlTextPhrases.Controls.Add(this.btnTP_Import);
            this.pnlTextPhrases.Controls.Add(this.btnTP_Export);
            this.pnlTextPhrases.Controls.Add(this.btnTP_Save);
            this.pnlTextPhrases.Controls.Add(this.btnTP_Open);
            this.pnlTextPhrases.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlTextPhrases.Location = new System.Drawing.Point(707, 63);
            this.pnlTextPhrases.Name = "pnlTextPhrases";
            this.pnlTextPhrases.Size = new System.Drawing.Size(184, 692);
            this.pnlTextPhrases.TabIndex = 0;
            this.pnlTextPhrases.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlTextPhrases_Paint);
            // 
            // btnTP_Close
            // 
            this.btnTP_Close.ImageIndex = 9;
            this.btnTP_Close.ImageList = this.imgToolbar;
            this.btnTP_Close.Location = new System.Drawing.Point(19, 126);
            this.btnTP_Close.Name = "btnTP_Close";
            this.btnTP_Close.Size = new System.Drawing.Size(150, 50);
            this.btnTP_Close.TabIndex = 40;
            this.btnTP_Close.Text = "Close";
            this.btnTP_Close.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTP_Close.UseVisualStyleBackColor = true;
            this.btnTP_Close.Click += new System.EventHandler(this.btnTP_Close_Click);
            // 
            // imgToolbar
            // 
            this.imgToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgToolbar.ImageStream")));
            this.imgToolbar.TransparentColor = System.Drawing.Color.Transparent;
            this.imgToolbar.Images.SetKeyName(0, "db32.png");
            this.imgToolbar.Images.SetKeyName(1, "map_32.png");
            this.imgToolbar.Images.SetKeyName(2, "map_32d.png");
            this.imgToolbar.Images.SetKeyName(3, "pda_config.png");
            this.imgToolbar.Images.SetKeyName(4, "TP_Logo.png");
            this.imgToolbar.Images.SetKeyName(5, "TP_Open.png");
            this.imgToolbar.Images.SetKeyName(6, "TP_Import.png");
            this.imgToolbar.Images.SetKeyName(7, "TP_Export.png");
            this.imgToolbar.Images.SetKeyName(8, "TP_Save.png");
            this.imgToolbar.Images.SetKeyName(9, "TP_Close.png");
            // 
            // btnTP_Import
            // 
            this.btnTP_Import.ImageIndex = 6;
            this.btnTP_Import.ImageList = this.imgToolbar;
            this.btnTP_Import.Location = new System.Drawing.Point(19, 296);
            this.btnTP_Import.Name = "btnTP_Import";
            this.btnTP_Import.Size = new System.Drawing.Size(150, 50);
            this.btnTP_Import.TabIndex = 39;
            this.btnTP_Import.Text = "Import";
            this.btnTP_Import.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTP_Import.UseVisualStyleBackColor = true;
            this.btnTP_Import.Click += new System.EventHandler(this.btnTP_Import_Click);
            // 
            // btnTP_Export
            // 
            this.btnTP_Export.ImageIndex = 7;
            this.btnTP_Export.ImageList = this.imgToolbar;
            this.btnTP_Export.Location = new System.Drawing.Point(19, 240);
            this.btnTP_Export.Name = "btnTP_Export";
            this.btnTP_Export.Size = new System.Drawing.Size(150, 50);
            this.btnTP_Export.TabIndex = 38;
            this.btnTP_Export.Text = "Export";
            this.btnTP_Export.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTP_Export.UseVisualStyleBackColor = true;
            this.btnTP_Export.Click += new System.EventHandler(this.btnTP_Export_Click);
            // 
            // btnTP_Save
            // 
            this.btnTP_Save.ImageIndex = 8;
            this.btnTP_Save.ImageList = this.imgToolbar;
            this.btnTP_Save.Location = new System.Drawing.Point(19, 70);
            this.btnTP_Save.Name = "btnTP_Save";
            this.btnTP_Save.Size = new System.Drawing.Size(150, 50);
            this.btnTP_Save.TabIndex = 37;
            this.btnTP_Save.Text = "Save";
            this.btnTP_Save.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTP_Save.UseVisualStyleBackColor = true;
            this.btnTP_Save.Click += new System.EventHandler(this.btnTP_Save_Click);
            // 
            // btnTP_Open
            // 
            this.btnTP_Open.ImageIndex = 5;
            this.btnTP_Open.ImageList = this.imgToolbar;
            this.btnTP_Open.Location = new System.Drawing.Point(19, 14);
            this.btnTP_Open.Name = "btnTP_Open";
            this.btnTP_Open.Size = new System.Drawing.Size(150, 50);
            this.btnTP_Open.TabIndex = 36;
            this.btnTP_Open.Text = "Open";
            this.btnTP_Open.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTP_Open.UseVisualStyleBackColor = true;
            this.btnTP_Open.Click += new System.EventHandler(this.btnTP_Open_Click);
            // 
            // sstTextPhrases
            // 
            this.sstTextPhrases.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sslTextPhrasesStatus});
            this.sstTextPhrases.Location = new System.Drawing.Point(3, 755);
            this.sstTextPhrases.Name = "sstTextPhrases";
            this.sstTextPhrases.Size = new System.Drawing.Size(888, 22);
            this.sstTextPhrases.TabIndex = 33;
            this.sstTextPhrases.Text = "statusStrip1";
            // 
            // sslTextPhrasesStatus
            // 
            this.sslTextPhrasesStatus.AutoSize = false;
            this.sslTextPhrasesStatus.Name = "sslTextPhrasesStatus";
            this.sslTextPhrasesStatus.Size = new System.Drawing.Size(560, 17);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.Ivory;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.label7, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.label6, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(888, 60);
            this.tableLayoutPanel2.TabIndex = 34;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(3, 0);
            this.label7.Name = "label7";
            this.label7.Padding = new System.Windows.Forms.Padding(6, 3, 0, 0);
            this.label7.Size = new System.Drawing.Size(882, 30);
            this.label7.TabIndex = 0;
            this.label7.Text = "Text phrases are used to speed up text entry on the mobile device";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(3, 30);
            this.label6.Name = "label6";
            this.label6.Padding = new System.Windows.Forms.Padding(6, 0, 0, 3);
            this.label6.Size = new System.Drawing.Size(882, 30);
            this.label6.TabIndex = 1;
            this.label6.Text = "Click \"Open\" to edit the text phrases stored on the device";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tpMaps
            // 
            this.tpMaps.AutoScroll = true;
            this.tpMaps.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpMaps.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tpMaps.Controls.Add(this.pnlMap);
            this.tpMaps.Controls.Add(this.pnlMapControls);
            this.tpMaps.Controls.Add(this.sstMaps);
            this.tpMaps.Controls.Add(this.pbMapSkin);
            this.tpMaps.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tpMaps.ImageIndex = 1;
            this.tpMaps.Location = new System.Drawing.Point(4, 42);
            this.tpMaps.Name = "tpMaps";
            this.tpMaps.Padding = new System.Windows.Forms.Padding(3);
            this.tpMaps.Size = new System.Drawing.Size(896, 782);
            this.tpMaps.TabIndex = 1;
            this.tpMaps.Text = "Maps";
            this.tooltip.SetToolTip(this.tpMaps, "Transfer garden map to device");
            this.tpMaps.UseVisualStyleBackColor = true;
            this.tpMaps.Click += new System.EventHandler(this.tpMaps_Click);
            // 
            // pnlMap
            // 
            this.pnlMap.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
            this.pnlMap.Location = new System.Drawing.Point(375, 0);
            this.pnlMap.Name = "pnlMap";
            this.pnlMap.Size = new System.Drawing.Size(481, 750);
            this.pnlMap.TabIndex = 43;
            // 
            // pnlMapControls
            // 
            this.pnlMapControls.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.pnlMapControls.Controls.Add(this.panelSettings);
            this.pnlMapControls.Controls.Add(this.pnlMapSettings);
            this.pnlMapControls.Controls.Add(this.tableLayoutPanel3);
            this.pnlMapControls.Location = new System.Drawing.Point(0, 0);
            this.pnlMapControls.Name = "pnlMapControls";
            this.pnlMapControls.Size = new System.Drawing.Size(331, 746);
            this.pnlMapControls.TabIndex = 42;
            // 
            // panelSettings
            // 
            this.panelSettings.Controls.Add(this.btnMapResetCache);
            this.panelSettings.Controls.Add(this.btnMapToTop);
            this.panelSettings.Controls.Add(this.btnMapRemove);
            this.panelSettings.Controls.Add(this.lvMaps);
            this.panelSettings.Controls.Add(this.lblMaplist);
            this.panelSettings.Controls.Add(this.lblMapAdvanced);
            this.panelSettings.Controls.Add(this.lblMapsPreparedInfo);
            this.panelSettings.Controls.Add(this.btnMapTransfer);
            this.panelSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSettings.Location = new System.Drawing.Point(0, 243);
            this.panelSettings.Name = "panelSettings";
            this.panelSettings.Padding = new System.Windows.Forms.Padding(8);
            this.panelSettings.Size = new System.Drawing.Size(331, 503);
            this.panelSettings.TabIndex = 41;
            this.panelSettings.Paint += new System.Windows.Forms.PaintEventHandler(this.panelSettings_Paint);
            // 
            // btnMapResetCache
            // 
            this.btnMapResetCache.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnMapResetCache.Image = global::IrisMobileSync.Properties.Resources.db_recycle32;
            this.btnMapResetCache.Location = new System.Drawing.Point(8, 436);
            this.btnMapResetCache.Name = "btnMapResetCache";
            this.btnMapResetCache.Size = new System.Drawing.Size(315, 40);
            this.btnMapResetCache.TabIndex = 27;
            this.btnMapResetCache.Text = "Clear Cache";
            this.btnMapResetCache.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tooltip.SetToolTip(this.btnMapResetCache, "Clear map cache");
            this.btnMapResetCache.UseVisualStyleBackColor = true;
            this.btnMapResetCache.Visible = false;
            this.btnMapResetCache.Click += new System.EventHandler(this.btnClearMapCache_Click);
            // 
            // btnMapToTop
            // 
            this.btnMapToTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnMapToTop.Image = global::IrisMobileSync.Properties.Resources.db_MoveToTop;
            this.btnMapToTop.Location = new System.Drawing.Point(8, 396);
            this.btnMapToTop.Name = "btnMapToTop";
            this.btnMapToTop.Size = new System.Drawing.Size(315, 40);
            this.btnMapToTop.TabIndex = 30;
            this.btnMapToTop.Text = "Default";
            this.btnMapToTop.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tooltip.SetToolTip(this.btnMapToTop, "Make selected map \"Default\" map for device");
            this.btnMapToTop.UseVisualStyleBackColor = true;
            this.btnMapToTop.Visible = false;
            this.btnMapToTop.Click += new System.EventHandler(this.btnMapToTop_Click);
            // 
            // btnMapRemove
            // 
            this.btnMapRemove.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnMapRemove.Image = global::IrisMobileSync.Properties.Resources.db_remove32;
            this.btnMapRemove.Location = new System.Drawing.Point(8, 356);
            this.btnMapRemove.Name = "btnMapRemove";
            this.btnMapRemove.Size = new System.Drawing.Size(315, 40);
            this.btnMapRemove.TabIndex = 26;
            this.btnMapRemove.Text = "Remove";
            this.btnMapRemove.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tooltip.SetToolTip(this.btnMapRemove, "Remove selected map from list");
            this.btnMapRemove.UseVisualStyleBackColor = true;
            this.btnMapRemove.Visible = false;
            this.btnMapRemove.Click += new System.EventHandler(this.btnMapRemove_Click);
            // 
            // lvMaps
            // 
            this.lvMaps.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colProvider,
            this.colZoom,
            this.colFileDate});
            this.lvMaps.Dock = System.Windows.Forms.DockStyle.Top;
            this.lvMaps.FullRowSelect = true;
            this.lvMaps.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvMaps.HideSelection = false;
            this.lvMaps.Location = new System.Drawing.Point(8, 164);
            this.lvMaps.Name = "lvMaps";
            this.lvMaps.Size = new System.Drawing.Size(315, 192);
            this.lvMaps.TabIndex = 25;
            this.lvMaps.UseCompatibleStateImageBehavior = false;
            this.lvMaps.View = System.Windows.Forms.View.Details;
            this.lvMaps.Visible = false;
            this.lvMaps.SelectedIndexChanged += new System.EventHandler(this.lvMaps_SelectedIndexChanged);
            // 
            // colProvider
            // 
            this.colProvider.Text = "Map type";
            this.colProvider.Width = 101;
            // 
            // colZoom
            // 
            this.colZoom.Text = "Zoom";
            this.colZoom.Width = 47;
            // 
            // colFileDate
            // 
            this.colFileDate.Text = "Date";
            this.colFileDate.Width = 102;
            // 
            // lblMaplist
            // 
            this.lblMaplist.AutoSize = true;
            this.lblMaplist.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMaplist.Location = new System.Drawing.Point(8, 143);
            this.lblMaplist.Name = "lblMaplist";
            this.lblMaplist.Padding = new System.Windows.Forms.Padding(4);
            this.lblMaplist.Size = new System.Drawing.Size(87, 21);
            this.lblMaplist.TabIndex = 23;
            this.lblMaplist.Text = "Prepared maps";
            this.lblMaplist.Visible = false;
            // 
            // lblMapAdvanced
            // 
            this.lblMapAdvanced.AutoSize = true;
            this.lblMapAdvanced.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMapAdvanced.Location = new System.Drawing.Point(8, 126);
            this.lblMapAdvanced.Name = "lblMapAdvanced";
            this.lblMapAdvanced.Size = new System.Drawing.Size(315, 17);
            this.lblMapAdvanced.TabIndex = 28;
            this.lblMapAdvanced.Text = "Advanced";
            this.tooltip.SetToolTip(this.lblMapAdvanced, "Avanced options");
            this.lblMapAdvanced.UseVisualStyleBackColor = true;
            this.lblMapAdvanced.CheckedChanged += new System.EventHandler(this.lblMapAdvanced_CheckedChanged);
            // 
            // lblMapsPreparedInfo
            // 
            this.lblMapsPreparedInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMapsPreparedInfo.Location = new System.Drawing.Point(8, 68);
            this.lblMapsPreparedInfo.Name = "lblMapsPreparedInfo";
            this.lblMapsPreparedInfo.Padding = new System.Windows.Forms.Padding(4);
            this.lblMapsPreparedInfo.Size = new System.Drawing.Size(315, 58);
            this.lblMapsPreparedInfo.TabIndex = 31;
            this.lblMapsPreparedInfo.Text = "\'Oslo (12-15)\' prepared 21/12/2012, is available for transfer.";
            // 
            // btnMapTransfer
            // 
            this.btnMapTransfer.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnMapTransfer.Image = global::IrisMobileSync.Properties.Resources.map_transfer;
            this.btnMapTransfer.Location = new System.Drawing.Point(8, 8);
            this.btnMapTransfer.Name = "btnMapTransfer";
            this.btnMapTransfer.Padding = new System.Windows.Forms.Padding(4);
            this.btnMapTransfer.Size = new System.Drawing.Size(315, 60);
            this.btnMapTransfer.TabIndex = 29;
            this.btnMapTransfer.Text = "Transfer";
            this.btnMapTransfer.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tooltip.SetToolTip(this.btnMapTransfer, "Having few zoom levels will increase performance");
            this.btnMapTransfer.UseVisualStyleBackColor = true;
            this.btnMapTransfer.Click += new System.EventHandler(this.btnMapTransfer_Click);
            // 
            // pnlMapSettings
            // 
            this.pnlMapSettings.BackColor = System.Drawing.Color.Black;
            this.pnlMapSettings.Controls.Add(this.lpMapSettings);
            this.pnlMapSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMapSettings.Location = new System.Drawing.Point(0, 60);
            this.pnlMapSettings.Name = "pnlMapSettings";
            this.pnlMapSettings.Padding = new System.Windows.Forms.Padding(4);
            this.pnlMapSettings.Size = new System.Drawing.Size(331, 183);
            this.pnlMapSettings.TabIndex = 39;
            // 
            // lpMapSettings
            // 
            this.lpMapSettings.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lpMapSettings.ColumnCount = 3;
            this.lpMapSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.lpMapSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.lpMapSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.lpMapSettings.Controls.Add(this.tbMapArea, 1, 1);
            this.lpMapSettings.Controls.Add(this.rbMapArea, 0, 1);
            this.lpMapSettings.Controls.Add(this.lblMapType, 0, 0);
            this.lpMapSettings.Controls.Add(this.cboMaptype, 1, 0);
            this.lpMapSettings.Controls.Add(this.rbZoomFrom, 0, 2);
            this.lpMapSettings.Controls.Add(this.tbZoomFrom, 1, 2);
            this.lpMapSettings.Controls.Add(this.rbZoomTo, 0, 3);
            this.lpMapSettings.Controls.Add(this.lblZoomDetails, 2, 0);
            this.lpMapSettings.Controls.Add(this.tbZoomTo, 1, 3);
            this.lpMapSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lpMapSettings.Location = new System.Drawing.Point(4, 4);
            this.lpMapSettings.Name = "lpMapSettings";
            this.lpMapSettings.RowCount = 4;
            this.lpMapSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.lpMapSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.lpMapSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.lpMapSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.lpMapSettings.Size = new System.Drawing.Size(323, 175);
            this.lpMapSettings.TabIndex = 37;
            // 
            // tbMapArea
            // 
            this.lpMapSettings.SetColumnSpan(this.tbMapArea, 2);
            this.tbMapArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbMapArea.LargeChange = 1;
            this.tbMapArea.Location = new System.Drawing.Point(83, 30);
            this.tbMapArea.Name = "tbMapArea";
            this.tbMapArea.Size = new System.Drawing.Size(237, 45);
            this.tbMapArea.TabIndex = 38;
            this.tbMapArea.ValueChanged += new System.EventHandler(this.tbMapArea_ValueChanged);
            // 
            // rbMapArea
            // 
            this.rbMapArea.AutoSize = true;
            this.rbMapArea.Checked = true;
            this.rbMapArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbMapArea.Location = new System.Drawing.Point(3, 30);
            this.rbMapArea.Name = "rbMapArea";
            this.rbMapArea.Size = new System.Drawing.Size(74, 45);
            this.rbMapArea.TabIndex = 37;
            this.rbMapArea.TabStop = true;
            this.rbMapArea.Text = "Selected Map Area";
            this.tooltip.SetToolTip(this.rbMapArea, "Zoom to a level where the whole garden map is visible");
            this.rbMapArea.UseVisualStyleBackColor = true;
            this.rbMapArea.CheckedChanged += new System.EventHandler(this.rbMapArea_CheckedChanged);
            // 
            // lblMapType
            // 
            this.lblMapType.AutoSize = true;
            this.lblMapType.BackColor = System.Drawing.Color.Transparent;
            this.lblMapType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMapType.Location = new System.Drawing.Point(3, 0);
            this.lblMapType.Name = "lblMapType";
            this.lblMapType.Size = new System.Drawing.Size(74, 27);
            this.lblMapType.TabIndex = 16;
            this.lblMapType.Text = "Map type";
            this.lblMapType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboMaptype
            // 
            this.cboMaptype.Dock = System.Windows.Forms.DockStyle.Top;
            this.cboMaptype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMaptype.FormattingEnabled = true;
            this.cboMaptype.Location = new System.Drawing.Point(83, 3);
            this.cboMaptype.Name = "cboMaptype";
            this.cboMaptype.Size = new System.Drawing.Size(187, 21);
            this.cboMaptype.TabIndex = 17;
            this.cboMaptype.SelectedIndexChanged += new System.EventHandler(this.cboMaptype_SelectedIndexChanged);
            // 
            // rbZoomFrom
            // 
            this.rbZoomFrom.AutoSize = true;
            this.rbZoomFrom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbZoomFrom.Location = new System.Drawing.Point(3, 81);
            this.rbZoomFrom.Name = "rbZoomFrom";
            this.rbZoomFrom.Size = new System.Drawing.Size(74, 45);
            this.rbZoomFrom.TabIndex = 34;
            this.rbZoomFrom.Text = "Zoom from";
            this.tooltip.SetToolTip(this.rbZoomFrom, "Select the first zoom level loaded to the handheld");
            this.rbZoomFrom.UseVisualStyleBackColor = true;
            this.rbZoomFrom.CheckedChanged += new System.EventHandler(this.rbZoomFrom_CheckedChanged);
            // 
            // tbZoomFrom
            // 
            this.lpMapSettings.SetColumnSpan(this.tbZoomFrom, 2);
            this.tbZoomFrom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbZoomFrom.Enabled = false;
            this.tbZoomFrom.LargeChange = 1;
            this.tbZoomFrom.Location = new System.Drawing.Point(83, 81);
            this.tbZoomFrom.Name = "tbZoomFrom";
            this.tbZoomFrom.Size = new System.Drawing.Size(237, 45);
            this.tbZoomFrom.TabIndex = 19;
            this.tbZoomFrom.ValueChanged += new System.EventHandler(this.tbZoomFrom_ValueChanged);
            // 
            // rbZoomTo
            // 
            this.rbZoomTo.AutoSize = true;
            this.rbZoomTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbZoomTo.Location = new System.Drawing.Point(3, 132);
            this.rbZoomTo.Name = "rbZoomTo";
            this.rbZoomTo.Size = new System.Drawing.Size(74, 45);
            this.rbZoomTo.TabIndex = 35;
            this.rbZoomTo.Text = "Zoom to";
            this.tooltip.SetToolTip(this.rbZoomTo, "Select the final zoom level available on the handheld");
            this.rbZoomTo.UseVisualStyleBackColor = true;
            this.rbZoomTo.CheckedChanged += new System.EventHandler(this.rbZoomTo_CheckedChanged);
            // 
            // lblZoomDetails
            // 
            this.lblZoomDetails.AutoSize = true;
            this.lblZoomDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblZoomDetails.Location = new System.Drawing.Point(276, 0);
            this.lblZoomDetails.Name = "lblZoomDetails";
            this.lblZoomDetails.Size = new System.Drawing.Size(44, 27);
            this.lblZoomDetails.TabIndex = 24;
            this.lblZoomDetails.Text = "10-20";
            this.lblZoomDetails.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbZoomTo
            // 
            this.lpMapSettings.SetColumnSpan(this.tbZoomTo, 2);
            this.tbZoomTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbZoomTo.Enabled = false;
            this.tbZoomTo.LargeChange = 1;
            this.tbZoomTo.Location = new System.Drawing.Point(83, 132);
            this.tbZoomTo.Name = "tbZoomTo";
            this.tbZoomTo.Size = new System.Drawing.Size(237, 45);
            this.tbZoomTo.TabIndex = 36;
            this.tbZoomTo.ValueChanged += new System.EventHandler(this.tbZoomTo_ValueChanged);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.Ivory;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.label4, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.label5, 0, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(331, 60);
            this.tableLayoutPanel3.TabIndex = 38;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(3, 0);
            this.label4.Name = "label4";
            this.label4.Padding = new System.Windows.Forms.Padding(6, 3, 0, 0);
            this.label4.Size = new System.Drawing.Size(329, 30);
            this.label4.TabIndex = 0;
            this.label4.Text = "Transfer maps to handheld device";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(3, 30);
            this.label5.Name = "label5";
            this.label5.Padding = new System.Windows.Forms.Padding(6, 0, 0, 3);
            this.label5.Size = new System.Drawing.Size(329, 30);
            this.label5.TabIndex = 1;
            this.label5.Text = "Select map area and desired zoom levels. Transfer map to device.";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sstMaps
            // 
            this.sstMaps.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblMapStatus,
            this.progressMap});
            this.sstMaps.Location = new System.Drawing.Point(3, 755);
            this.sstMaps.Name = "sstMaps";
            this.sstMaps.Size = new System.Drawing.Size(888, 22);
            this.sstMaps.TabIndex = 32;
            this.sstMaps.Text = "statusStrip1";
            // 
            // lblMapStatus
            // 
            this.lblMapStatus.AutoSize = false;
            this.lblMapStatus.Name = "lblMapStatus";
            this.lblMapStatus.Size = new System.Drawing.Size(560, 17);
            // 
            // progressMap
            // 
            this.progressMap.Name = "progressMap";
            this.progressMap.Size = new System.Drawing.Size(210, 16);
            this.progressMap.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // pbMapSkin
            // 
            this.pbMapSkin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbMapSkin.Image = ((System.Drawing.Image)(resources.GetObject("pbMapSkin.Image")));
            this.pbMapSkin.InitialImage = null;
            this.pbMapSkin.Location = new System.Drawing.Point(333, 0);
            this.pbMapSkin.Name = "pbMapSkin";
            this.pbMapSkin.Size = new System.Drawing.Size(557, 750);
            this.pbMapSkin.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbMapSkin.TabIndex = 12;
            this.pbMapSkin.TabStop = false;
            this.pbMapSkin.Click += new System.EventHandler(this.pbMapSkin_Click);
            // 
            // tpInstall
            // 
            this.tpInstall.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tpInstall.Controls.Add(this.grpInstallOptions);
            this.tpInstall.Controls.Add(this.cboSyncImages);
            this.tpInstall.Controls.Add(this.tableLayoutPanel4);
            this.tpInstall.Controls.Add(this.btnCancelInstall);
            this.tpInstall.Controls.Add(this.lblSyncImages);
            this.tpInstall.Controls.Add(this.pbInstallMarquee);
            this.tpInstall.Controls.Add(this.pbInstall);
            this.tpInstall.Controls.Add(this.gbInstall);
            this.tpInstall.Controls.Add(this.pictureBox3);
            this.tpInstall.ImageIndex = 3;
            this.tpInstall.Location = new System.Drawing.Point(4, 42);
            this.tpInstall.Name = "tpInstall";
            this.tpInstall.Padding = new System.Windows.Forms.Padding(3);
            this.tpInstall.Size = new System.Drawing.Size(896, 782);
            this.tpInstall.TabIndex = 2;
            this.tpInstall.Text = "Installation/Reset";
            this.tpInstall.UseVisualStyleBackColor = true;
            // 
            // grpInstallOptions
            // 
            this.grpInstallOptions.Controls.Add(this.rbInstallToSqliteFolder);
            this.grpInstallOptions.Controls.Add(this.btnInstallFolder);
            this.grpInstallOptions.Controls.Add(this.edtDatafolder);
            this.grpInstallOptions.Controls.Add(this.rbInstallToSqlCeFolder);
            this.grpInstallOptions.Controls.Add(this.rbInstallOnWindowsDevice);
            this.grpInstallOptions.Location = new System.Drawing.Point(35, 65);
            this.grpInstallOptions.Name = "grpInstallOptions";
            this.grpInstallOptions.Size = new System.Drawing.Size(340, 122);
            this.grpInstallOptions.TabIndex = 41;
            this.grpInstallOptions.TabStop = false;
            this.grpInstallOptions.Text = "Options";
            this.grpInstallOptions.Visible = false;
            // 
            // rbInstallToSqliteFolder
            // 
            this.rbInstallToSqliteFolder.AutoSize = true;
            this.rbInstallToSqliteFolder.Enabled = false;
            this.rbInstallToSqliteFolder.Location = new System.Drawing.Point(16, 67);
            this.rbInstallToSqliteFolder.Name = "rbInstallToSqliteFolder";
            this.rbInstallToSqliteFolder.Size = new System.Drawing.Size(142, 17);
            this.rbInstallToSqliteFolder.TabIndex = 4;
            this.rbInstallToSqliteFolder.Text = "Upload to Android folder";
            this.rbInstallToSqliteFolder.UseVisualStyleBackColor = true;
            this.rbInstallToSqliteFolder.CheckedChanged += new System.EventHandler(this.rbInstallToSqliteFolder_CheckedChanged);
            // 
            // btnInstallFolder
            // 
            this.btnInstallFolder.Image = global::IrisMobileSync.Properties.Resources.opendoc_16;
            this.btnInstallFolder.Location = new System.Drawing.Point(293, 81);
            this.btnInstallFolder.Name = "btnInstallFolder";
            this.btnInstallFolder.Size = new System.Drawing.Size(37, 31);
            this.btnInstallFolder.TabIndex = 3;
            this.btnInstallFolder.UseVisualStyleBackColor = true;
            this.btnInstallFolder.Visible = false;
            // 
            // edtDatafolder
            // 
            this.edtDatafolder.Location = new System.Drawing.Point(16, 90);
            this.edtDatafolder.Name = "edtDatafolder";
            this.edtDatafolder.Size = new System.Drawing.Size(271, 21);
            this.edtDatafolder.TabIndex = 2;
            this.edtDatafolder.Text = "C:\\Users\\user1\\Documents\\IrisMT";
            this.edtDatafolder.Visible = false;
            // 
            // rbInstallToSqlCeFolder
            // 
            this.rbInstallToSqlCeFolder.AutoSize = true;
            this.rbInstallToSqlCeFolder.Location = new System.Drawing.Point(16, 43);
            this.rbInstallToSqlCeFolder.Name = "rbInstallToSqlCeFolder";
            this.rbInstallToSqlCeFolder.Size = new System.Drawing.Size(148, 17);
            this.rbInstallToSqlCeFolder.TabIndex = 1;
            this.rbInstallToSqlCeFolder.Text = "Upload to Windows folder";
            this.rbInstallToSqlCeFolder.UseVisualStyleBackColor = true;
            this.rbInstallToSqlCeFolder.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // rbInstallOnWindowsDevice
            // 
            this.rbInstallOnWindowsDevice.AutoSize = true;
            this.rbInstallOnWindowsDevice.Checked = true;
            this.rbInstallOnWindowsDevice.Location = new System.Drawing.Point(16, 20);
            this.rbInstallOnWindowsDevice.Name = "rbInstallOnWindowsDevice";
            this.rbInstallOnWindowsDevice.Size = new System.Drawing.Size(149, 17);
            this.rbInstallOnWindowsDevice.TabIndex = 0;
            this.rbInstallOnWindowsDevice.TabStop = true;
            this.rbInstallOnWindowsDevice.Text = "Install on Windows device";
            this.rbInstallOnWindowsDevice.UseVisualStyleBackColor = true;
            this.rbInstallOnWindowsDevice.CheckedChanged += new System.EventHandler(this.rbInstallOnDevice_CheckedChanged);
            // 
            // cboSyncImages
            // 
            this.cboSyncImages.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboSyncImages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSyncImages.FormattingEnabled = true;
            this.cboSyncImages.Location = new System.Drawing.Point(180, 550);
            this.cboSyncImages.Name = "cboSyncImages";
            this.cboSyncImages.Size = new System.Drawing.Size(120, 21);
            this.cboSyncImages.TabIndex = 2;
            this.cboSyncImages.Visible = false;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.BackColor = System.Drawing.Color.Ivory;
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.Controls.Add(this.label8, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.label9, 0, 1);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(888, 60);
            this.tableLayoutPanel4.TabIndex = 40;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(3, 0);
            this.label8.Name = "label8";
            this.label8.Padding = new System.Windows.Forms.Padding(6, 3, 0, 0);
            this.label8.Size = new System.Drawing.Size(882, 30);
            this.label8.TabIndex = 0;
            this.label8.Text = "Install IrisBG mobile software and database on device";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(3, 30);
            this.label9.Name = "label9";
            this.label9.Padding = new System.Windows.Forms.Padding(6, 0, 0, 3);
            this.label9.Size = new System.Drawing.Size(882, 30);
            this.label9.TabIndex = 1;
            this.label9.Text = "Please ensure that the device is connected to the PC before proceeding.";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCancelInstall
            // 
            this.btnCancelInstall.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelInstall.Location = new System.Drawing.Point(509, 646);
            this.btnCancelInstall.Name = "btnCancelInstall";
            this.btnCancelInstall.Size = new System.Drawing.Size(159, 50);
            this.btnCancelInstall.TabIndex = 38;
            this.btnCancelInstall.Text = "Cancel";
            this.btnCancelInstall.UseVisualStyleBackColor = true;
            this.btnCancelInstall.Visible = false;
            this.btnCancelInstall.Click += new System.EventHandler(this.btnCancelInstall_Click);
            // 
            // lblSyncImages
            // 
            this.lblSyncImages.AutoSize = true;
            this.lblSyncImages.Location = new System.Drawing.Point(90, 550);
            this.lblSyncImages.Name = "lblSyncImages";
            this.lblSyncImages.Size = new System.Drawing.Size(84, 13);
            this.lblSyncImages.TabIndex = 6;
            this.lblSyncImages.Text = "Transfer images";
            this.lblSyncImages.Visible = false;
            // 
            // pbInstallMarquee
            // 
            this.pbInstallMarquee.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbInstallMarquee.Location = new System.Drawing.Point(416, 609);
            this.pbInstallMarquee.Name = "pbInstallMarquee";
            this.pbInstallMarquee.Size = new System.Drawing.Size(346, 25);
            this.pbInstallMarquee.TabIndex = 39;
            this.pbInstallMarquee.Visible = false;
            // 
            // pbInstall
            // 
            this.pbInstall.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbInstall.Location = new System.Drawing.Point(416, 580);
            this.pbInstall.Name = "pbInstall";
            this.pbInstall.Size = new System.Drawing.Size(346, 25);
            this.pbInstall.Step = 1;
            this.pbInstall.TabIndex = 37;
            this.pbInstall.Visible = false;
            // 
            // gbInstall
            // 
            this.gbInstall.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbInstall.Controls.Add(this.lblInstallStatus);
            this.gbInstall.Controls.Add(this.pnlFiller);
            this.gbInstall.Controls.Add(this.btnInstallDatabase);
            this.gbInstall.Controls.Add(this.gbDatabaseSettings);
            this.gbInstall.Controls.Add(this.rbInstallDatabase);
            this.gbInstall.Controls.Add(this.btnInstallDeviceSoftware);
            this.gbInstall.Controls.Add(this.rbInstallDeviceSoftware);
            this.gbInstall.Location = new System.Drawing.Point(416, 64);
            this.gbInstall.Name = "gbInstall";
            this.gbInstall.Padding = new System.Windows.Forms.Padding(12);
            this.gbInstall.Size = new System.Drawing.Size(346, 472);
            this.gbInstall.TabIndex = 36;
            this.gbInstall.TabStop = false;
            this.gbInstall.Text = "Installation";
            // 
            // lblInstallStatus
            // 
            this.lblInstallStatus.BackColor = System.Drawing.SystemColors.Control;
            this.lblInstallStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInstallStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInstallStatus.Font = new System.Drawing.Font("Consolas", 9.75F);
            this.lblInstallStatus.Location = new System.Drawing.Point(12, 312);
            this.lblInstallStatus.Multiline = true;
            this.lblInstallStatus.Name = "lblInstallStatus";
            this.lblInstallStatus.ReadOnly = true;
            this.lblInstallStatus.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.lblInstallStatus.Size = new System.Drawing.Size(322, 148);
            this.lblInstallStatus.TabIndex = 38;
            this.lblInstallStatus.Text = "<install status>";
            this.lblInstallStatus.Visible = false;
            // 
            // pnlFiller
            // 
            this.pnlFiller.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFiller.Location = new System.Drawing.Point(12, 302);
            this.pnlFiller.Name = "pnlFiller";
            this.pnlFiller.Size = new System.Drawing.Size(322, 10);
            this.pnlFiller.TabIndex = 39;
            // 
            // btnInstallDatabase
            // 
            this.btnInstallDatabase.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnInstallDatabase.Enabled = false;
            this.btnInstallDatabase.Image = global::IrisMobileSync.Properties.Resources.db_install32;
            this.btnInstallDatabase.Location = new System.Drawing.Point(12, 252);
            this.btnInstallDatabase.Name = "btnInstallDatabase";
            this.btnInstallDatabase.Size = new System.Drawing.Size(322, 50);
            this.btnInstallDatabase.TabIndex = 35;
            this.btnInstallDatabase.Text = "Install";
            this.btnInstallDatabase.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tooltip.SetToolTip(this.btnInstallDatabase, "Install/reset database on device");
            this.btnInstallDatabase.UseVisualStyleBackColor = true;
            this.btnInstallDatabase.Click += new System.EventHandler(this.btnInstallDatabase_Click);
            // 
            // gbDatabaseSettings
            // 
            this.gbDatabaseSettings.Controls.Add(this.cboLocale);
            this.gbDatabaseSettings.Controls.Add(this.lblLocale);
            this.gbDatabaseSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbDatabaseSettings.Enabled = false;
            this.gbDatabaseSettings.Location = new System.Drawing.Point(12, 136);
            this.gbDatabaseSettings.Name = "gbDatabaseSettings";
            this.gbDatabaseSettings.Padding = new System.Windows.Forms.Padding(6);
            this.gbDatabaseSettings.Size = new System.Drawing.Size(322, 116);
            this.gbDatabaseSettings.TabIndex = 7;
            this.gbDatabaseSettings.TabStop = false;
            this.gbDatabaseSettings.Text = "Database options";
            this.gbDatabaseSettings.Enter += new System.EventHandler(this.gbDatabaseSettings_Enter);
            // 
            // cboLocale
            // 
            this.cboLocale.Dock = System.Windows.Forms.DockStyle.Top;
            this.cboLocale.DropDownHeight = 200;
            this.cboLocale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLocale.FormattingEnabled = true;
            this.cboLocale.IntegralHeight = false;
            this.cboLocale.Location = new System.Drawing.Point(6, 43);
            this.cboLocale.Name = "cboLocale";
            this.cboLocale.Size = new System.Drawing.Size(310, 21);
            this.cboLocale.TabIndex = 1;
            // 
            // lblLocale
            // 
            this.lblLocale.AutoSize = true;
            this.lblLocale.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLocale.Location = new System.Drawing.Point(6, 20);
            this.lblLocale.Name = "lblLocale";
            this.lblLocale.Padding = new System.Windows.Forms.Padding(2, 2, 2, 8);
            this.lblLocale.Size = new System.Drawing.Size(58, 23);
            this.lblLocale.TabIndex = 4;
            this.lblLocale.Text = "Language";
            this.tooltip.SetToolTip(this.lblLocale, "Language sort order");
            // 
            // rbInstallDatabase
            // 
            this.rbInstallDatabase.AutoSize = true;
            this.rbInstallDatabase.Dock = System.Windows.Forms.DockStyle.Top;
            this.rbInstallDatabase.Location = new System.Drawing.Point(12, 103);
            this.rbInstallDatabase.Name = "rbInstallDatabase";
            this.rbInstallDatabase.Padding = new System.Windows.Forms.Padding(2, 8, 2, 8);
            this.rbInstallDatabase.Size = new System.Drawing.Size(322, 33);
            this.rbInstallDatabase.TabIndex = 37;
            this.rbInstallDatabase.TabStop = true;
            this.rbInstallDatabase.Text = "Install or reset database on handheld";
            this.tooltip.SetToolTip(this.rbInstallDatabase, "Install or reset database on device");
            this.rbInstallDatabase.UseVisualStyleBackColor = true;
            this.rbInstallDatabase.CheckedChanged += new System.EventHandler(this.rbInstallDatabase_CheckedChanged);
            // 
            // btnInstallDeviceSoftware
            // 
            this.btnInstallDeviceSoftware.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnInstallDeviceSoftware.Enabled = false;
            this.btnInstallDeviceSoftware.Image = global::IrisMobileSync.Properties.Resources.pda_config;
            this.btnInstallDeviceSoftware.Location = new System.Drawing.Point(12, 53);
            this.btnInstallDeviceSoftware.Name = "btnInstallDeviceSoftware";
            this.btnInstallDeviceSoftware.Size = new System.Drawing.Size(322, 50);
            this.btnInstallDeviceSoftware.TabIndex = 32;
            this.btnInstallDeviceSoftware.Text = "Install";
            this.btnInstallDeviceSoftware.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tooltip.SetToolTip(this.btnInstallDeviceSoftware, "Start installation on Device");
            this.btnInstallDeviceSoftware.UseVisualStyleBackColor = true;
            this.btnInstallDeviceSoftware.Click += new System.EventHandler(this.btnInstallIrisBGMobile_Click);
            // 
            // rbInstallDeviceSoftware
            // 
            this.rbInstallDeviceSoftware.AutoSize = true;
            this.rbInstallDeviceSoftware.Dock = System.Windows.Forms.DockStyle.Top;
            this.rbInstallDeviceSoftware.Location = new System.Drawing.Point(12, 26);
            this.rbInstallDeviceSoftware.Name = "rbInstallDeviceSoftware";
            this.rbInstallDeviceSoftware.Padding = new System.Windows.Forms.Padding(2, 2, 2, 8);
            this.rbInstallDeviceSoftware.Size = new System.Drawing.Size(322, 27);
            this.rbInstallDeviceSoftware.TabIndex = 36;
            this.rbInstallDeviceSoftware.TabStop = true;
            this.rbInstallDeviceSoftware.Text = "Install software on handheld";
            this.tooltip.SetToolTip(this.rbInstallDeviceSoftware, "Install or upgrade IrisBG mobile on Windows device");
            this.rbInstallDeviceSoftware.UseVisualStyleBackColor = true;
            this.rbInstallDeviceSoftware.CheckedChanged += new System.EventHandler(this.rbInstallSoftware_CheckedChanged);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(35, 193);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(340, 340);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox3.TabIndex = 35;
            this.pictureBox3.TabStop = false;
            // 
            // mnuMain
            // 
            this.mnuMain.AllowMerge = false;
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.mnuHelpMain});
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.mnuMain.Size = new System.Drawing.Size(904, 24);
            this.mnuMain.TabIndex = 15;
            this.mnuMain.Text = "mnuMain";
            this.mnuMain.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mnuMain_ItemClicked);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuExit,
            this.toolStripMenuItem1,
            this.mnuAdvanced,
            this.mnuInstall,
            this.mnuTestXml,
            this.mnuCompareDataColumns,
            this.mnuSyncDialog});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Size = new System.Drawing.Size(195, 22);
            this.mnuExit.Text = "Exit";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(192, 6);
            // 
            // mnuAdvanced
            // 
            this.mnuAdvanced.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuShowErrorLog,
            this.mnuCopyErrorLogFromDevice,
            this.toolStripMenuItem2,
            this.mnuCopyDatafileFromDevice,
            this.mnuUploadDatabaseFileToDevice,
            this.toolStripMenuItem3,
            this.mnuCopyPhrasesFromDevice,
            this.mnuUploadPhrasesToDevice,
            this.toolStripMenuItem4,
            this.mnuCopyMapFileFromDevice,
            this.mnuUploadMapDbToDevice,
            this.mnuDonotTransferMapToDevice,
            this.toolStripMenuItem5,
            this.mnuUseMapCacheOnly,
            this.mnuGMapWhiteSpaceRemove});
            this.mnuAdvanced.Name = "mnuAdvanced";
            this.mnuAdvanced.Size = new System.Drawing.Size(195, 22);
            this.mnuAdvanced.Text = "Advanced";
            // 
            // mnuShowErrorLog
            // 
            this.mnuShowErrorLog.Name = "mnuShowErrorLog";
            this.mnuShowErrorLog.Size = new System.Drawing.Size(322, 22);
            this.mnuShowErrorLog.Text = "Show error log";
            this.mnuShowErrorLog.Click += new System.EventHandler(this.mnuShowErrorLog_Click);
            // 
            // mnuCopyErrorLogFromDevice
            // 
            this.mnuCopyErrorLogFromDevice.Name = "mnuCopyErrorLogFromDevice";
            this.mnuCopyErrorLogFromDevice.Size = new System.Drawing.Size(322, 22);
            this.mnuCopyErrorLogFromDevice.Text = "Copy and Show device error log";
            this.mnuCopyErrorLogFromDevice.Click += new System.EventHandler(this.mnuCopyErrorLogFromDevice_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(319, 6);
            // 
            // mnuCopyDatafileFromDevice
            // 
            this.mnuCopyDatafileFromDevice.Name = "mnuCopyDatafileFromDevice";
            this.mnuCopyDatafileFromDevice.Size = new System.Drawing.Size(322, 22);
            this.mnuCopyDatafileFromDevice.Text = "Copy database file from device";
            this.mnuCopyDatafileFromDevice.Click += new System.EventHandler(this.mnuCopyDatafileFromDevice_Click);
            // 
            // mnuUploadDatabaseFileToDevice
            // 
            this.mnuUploadDatabaseFileToDevice.Name = "mnuUploadDatabaseFileToDevice";
            this.mnuUploadDatabaseFileToDevice.Size = new System.Drawing.Size(322, 22);
            this.mnuUploadDatabaseFileToDevice.Text = "Upload database file to device";
            this.mnuUploadDatabaseFileToDevice.Click += new System.EventHandler(this.mnuUploadDatabaseFileToDevice_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(319, 6);
            // 
            // mnuCopyPhrasesFromDevice
            // 
            this.mnuCopyPhrasesFromDevice.Name = "mnuCopyPhrasesFromDevice";
            this.mnuCopyPhrasesFromDevice.Size = new System.Drawing.Size(322, 22);
            this.mnuCopyPhrasesFromDevice.Text = "Copy Phrases file from device";
            this.mnuCopyPhrasesFromDevice.Click += new System.EventHandler(this.mnuCopyPhrasesFromDevice_Click);
            // 
            // mnuUploadPhrasesToDevice
            // 
            this.mnuUploadPhrasesToDevice.Name = "mnuUploadPhrasesToDevice";
            this.mnuUploadPhrasesToDevice.Size = new System.Drawing.Size(322, 22);
            this.mnuUploadPhrasesToDevice.Text = "Upload Phrases file to device";
            this.mnuUploadPhrasesToDevice.Click += new System.EventHandler(this.mnuUploadPhrasesToDevice_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(319, 6);
            // 
            // mnuCopyMapFileFromDevice
            // 
            this.mnuCopyMapFileFromDevice.Name = "mnuCopyMapFileFromDevice";
            this.mnuCopyMapFileFromDevice.Size = new System.Drawing.Size(322, 22);
            this.mnuCopyMapFileFromDevice.Text = "Copy map database file from device";
            this.mnuCopyMapFileFromDevice.Click += new System.EventHandler(this.mnuCopyMapFile_Click);
            // 
            // mnuUploadMapDbToDevice
            // 
            this.mnuUploadMapDbToDevice.Name = "mnuUploadMapDbToDevice";
            this.mnuUploadMapDbToDevice.Size = new System.Drawing.Size(322, 22);
            this.mnuUploadMapDbToDevice.Text = "Upload map database file to device";
            this.mnuUploadMapDbToDevice.Click += new System.EventHandler(this.mnuUploadMapDbToDevice_Click);
            // 
            // mnuDonotTransferMapToDevice
            // 
            this.mnuDonotTransferMapToDevice.CheckOnClick = true;
            this.mnuDonotTransferMapToDevice.Name = "mnuDonotTransferMapToDevice";
            this.mnuDonotTransferMapToDevice.Size = new System.Drawing.Size(322, 22);
            this.mnuDonotTransferMapToDevice.Text = "Do not transfer map to device after preparation";
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(319, 6);
            // 
            // mnuUseMapCacheOnly
            // 
            this.mnuUseMapCacheOnly.Name = "mnuUseMapCacheOnly";
            this.mnuUseMapCacheOnly.Size = new System.Drawing.Size(322, 22);
            this.mnuUseMapCacheOnly.Text = "Use Map Cache only";
            this.mnuUseMapCacheOnly.Click += new System.EventHandler(this.mnuUseMapCacheOnly_Click);
            // 
            // mnuInstall
            // 
            this.mnuInstall.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuInstallIrisBGMobile});
            this.mnuInstall.Name = "mnuInstall";
            this.mnuInstall.Size = new System.Drawing.Size(195, 22);
            this.mnuInstall.Text = "Install on device";
            // 
            // mnuInstallIrisBGMobile
            // 
            this.mnuInstallIrisBGMobile.Name = "mnuInstallIrisBGMobile";
            this.mnuInstallIrisBGMobile.Size = new System.Drawing.Size(227, 22);
            this.mnuInstallIrisBGMobile.Text = "Install\\upgrade IrisBG mobile";
            this.mnuInstallIrisBGMobile.Click += new System.EventHandler(this.mnuInstallIrisBGMobile_Click);
            // 
            // mnuTestXml
            // 
            this.mnuTestXml.Name = "mnuTestXml";
            this.mnuTestXml.Size = new System.Drawing.Size(195, 22);
            this.mnuTestXml.Text = "Test XML";
            this.mnuTestXml.Visible = false;
            this.mnuTestXml.Click += new System.EventHandler(this.mnuTestXml_Click);
            // 
            // mnuCompareDataColumns
            // 
            this.mnuCompareDataColumns.Name = "mnuCompareDataColumns";
            this.mnuCompareDataColumns.Size = new System.Drawing.Size(195, 22);
            this.mnuCompareDataColumns.Text = "CompareDataColumns";
            this.mnuCompareDataColumns.Visible = false;
            this.mnuCompareDataColumns.Click += new System.EventHandler(this.mnuCompareDataColumns_Click);
            // 
            // mnuSyncDialog
            // 
            this.mnuSyncDialog.Name = "mnuSyncDialog";
            this.mnuSyncDialog.Size = new System.Drawing.Size(195, 22);
            this.mnuSyncDialog.Text = "SyncDialog";
            this.mnuSyncDialog.Visible = false;
            this.mnuSyncDialog.Click += new System.EventHandler(this.mnuSyncDialog_Click);
            // 
            // mnuHelpMain
            // 
            this.mnuHelpMain.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelpContent,
            this.toolStripMenuItem6,
            this.mnuAbout});
            this.mnuHelpMain.Name = "mnuHelpMain";
            this.mnuHelpMain.Size = new System.Drawing.Size(44, 20);
            this.mnuHelpMain.Text = "Help";
            // 
            // mnuHelpContent
            // 
            this.mnuHelpContent.Name = "mnuHelpContent";
            this.mnuHelpContent.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.mnuHelpContent.Size = new System.Drawing.Size(136, 22);
            this.mnuHelpContent.Text = "Content";
            this.mnuHelpContent.Click += new System.EventHandler(this.mnuHelpContent_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(133, 6);
            // 
            // mnuAbout
            // 
            this.mnuAbout.Name = "mnuAbout";
            this.mnuAbout.Size = new System.Drawing.Size(136, 22);
            this.mnuAbout.Text = "About";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cboCollections});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(0, 3, 1, 3);
            this.toolStrip1.Size = new System.Drawing.Size(904, 29);
            this.toolStrip1.TabIndex = 17;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // cboCollections
            // 
            this.cboCollections.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCollections.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.cboCollections.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.cboCollections.Name = "cboCollections";
            this.cboCollections.Size = new System.Drawing.Size(300, 23);
            this.cboCollections.SelectedIndexChanged += new System.EventHandler(this.cboCollections_SelectedIndexChanged);
            // 
            // dlgFileOpen
            // 
            this.dlgFileOpen.DefaultExt = "*.sdf";
            this.dlgFileOpen.FileName = "dlgFileOpen";
            this.dlgFileOpen.Filter = "sdf files (*.sdf)|*.sdf|db3 files (*.db3)|*.db3|All files (*.*)|*.*";
            // 
            // mnuGMapWhiteSpaceRemove
            // 
            this.mnuGMapWhiteSpaceRemove.Name = "mnuGMapWhiteSpaceRemove";
            this.mnuGMapWhiteSpaceRemove.Size = new System.Drawing.Size(322, 22);
            this.mnuGMapWhiteSpaceRemove.Text = "Remove \"white space\" from Map Cache ";
            this.mnuGMapWhiteSpaceRemove.Click += new System.EventHandler(this.mnuGMapWhiteSpaceRemove_Click);
            // 
            // mainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(904, 881);
            this.Controls.Add(this.tcMain);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.mnuMain);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mnuMain;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "mainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "IrisBG Mobile Synchronizer";
            this.Load += new System.EventHandler(this.mainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.mainForm_FormClosing);
            this.tcMain.ResumeLayout(false);
            this.tpDatabase.ResumeLayout(false);
            this.tpDatabase.PerformLayout();
            this.grbOptions.ResumeLayout(false);
            this.grbOptions.PerformLayout();
            this.pnlLicence.ResumeLayout(false);
            this.pnlLicence.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.gbSyncOptions.ResumeLayout(false);
            this.gbSyncOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tpTextPhrases.ResumeLayout(false);
            this.tpTextPhrases.PerformLayout();
            this.pnlTextPhrases.ResumeLayout(false);
            this.sstTextPhrases.ResumeLayout(false);
            this.sstTextPhrases.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tpMaps.ResumeLayout(false);
            this.tpMaps.PerformLayout();
            this.pnlMapControls.ResumeLayout(false);
            this.panelSettings.ResumeLayout(false);
            this.panelSettings.PerformLayout();
            this.pnlMapSettings.ResumeLayout(false);
            this.lpMapSettings.ResumeLayout(false);
            this.lpMapSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbMapArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbZoomFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbZoomTo)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.sstMaps.ResumeLayout(false);
            this.sstMaps.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbMapSkin)).EndInit();
            this.tpInstall.ResumeLayout(false);
            this.tpInstall.PerformLayout();
            this.grpInstallOptions.ResumeLayout(false);
            this.grpInstallOptions.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.gbInstall.ResumeLayout(false);
            this.gbInstall.PerformLayout();
            this.gbDatabaseSettings.ResumeLayout(false);
            this.gbDatabaseSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
