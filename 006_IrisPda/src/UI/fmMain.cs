/*
 * Runs the app's first screen: a login panel that, after a successful logon, is swapped for a
 * start menu of large buttons for search, tasks, inspections, settings, help and exit. The
 * constructor stops the app if the licence check fails or the device clock is earlier than a fixed
 * cutoff. It then loads login defaults, key mappings and images from the Settings singleton.
 * DoLogin connects to the database, checks its version and the credentials, stores the user in
 * UserDetails and switches panels; repeated failures close the app. Power events close and reopen
 * the database, and closing runs DoBeforeClose then DoAfterClose to record a clean exit and free
 * static instances.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using OpenNETCF.WindowsCE;
using Renvaren.Controls.OutlookControls;
using Renvaren.Controls.CommonControls;
using Microsoft.WindowsMobile;
using System.Reflection;
using Microsoft.WindowsCE.Forms;
using Renvaren.Controls.MessageBox;
using Renvaren.Controls.AdvancedTree;
using IrisPda.Data;
using ZXing;

namespace IrisPda.UI
{
	/// <summary>
	/// Summary description for fmMain.
	/// </summary>
	public class fmMain : System.Windows.Forms.Form 
	{
		/// <summary>
		/// Only pnlLogin and mainToolbar are visible at start; pnlHeader and pnlMain stay hidden
		/// until DoLogin succeeds, which then hides pnlLogin and the toolbar.
		/// </summary>
		private System.Windows.Forms.Panel pnlLogin;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblLicence;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lblCopyright;
		private System.Windows.Forms.Label lblVersion;
		private PictureBox pbLogo;
		private Panel pnlHeader;
		private ImageButton imgLogo;
		private Label lblDescription;
		private Label label1;
		private ToolbarControl mainToolbar;
        private ToolbarItem tbiLogon;
		private ToolbarItem tbiKeyboard;
		private ToolbarItem tbiCancel;
		private Renvaren.Controls.KeyboardPro.KeyboardPro mainKeyboard;
		private Panel pnlMain;
		private ImageButton btnSearch;
		private ImageButton btnExit;
		private ImageButton btnHelp;
		private ImageButton btnSettings;
		private Renvaren.Controls.CommonControls.TouchTextBox edtLoginUserid;
		private Renvaren.Controls.CommonControls.TouchTextBox edtLoginPassword;
		private Renvaren.Controls.CommonControls.TouchCheckBox cbLogonAsGuest;
		private ImageButton btnTasks;
		private ImageButton btnInspections;
        private TouchCheckBox cbShowPassword;
        private Label lblLogonAsGuest;
        private ContextMenu mnuSettings;
        private MenuItem mnuUseNativeKeyboard;
        private ToolbarItem tbiContext;
        private ToolbarItem tbiNone;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Counts every call to DoLogin, successful or not; CheckLoginAttempts compares it with 3
		/// after each rejected logon.
		/// </summary>
		private int m_logonattempts = 0;
		/// <summary>
		/// Set only at the end of a successful DoLogin. It gates the start-menu shortcut keys, the
		/// clean-exit flag written in DoBeforeClose and the form resource release in DoAfterClose.
		/// </summary>
		private bool m_LogonSucceeded = false;
        /// <summary>
        /// Created in code rather than in the designer, and added to Controls so DoLogin can report
        /// a wrong user, password or unavailable guest logon inline instead of in a modal box.
        /// </summary>
        private StatusTooltip tpStatus;

		#region " Dispose Functionality "
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region " Windows Form Designer generated code "
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmMain));
            Renvaren.Controls.OutlookControls.ImageMargin imageMargin7 = new Renvaren.Controls.OutlookControls.ImageMargin(1, 1, 2, 0);
            Renvaren.Controls.OutlookControls.ImageMargin imageMargin8 = new Renvaren.Controls.OutlookControls.ImageMargin(1, 1, 2, 0);
            Renvaren.Controls.OutlookControls.ImageMargin imageMargin9 = new Renvaren.Controls.OutlookControls.ImageMargin(1, 1, 2, 0);
            Renvaren.Controls.OutlookControls.ImageMargin imageMargin10 = new Renvaren.Controls.OutlookControls.ImageMargin(1, 1, 2, 0);
            Renvaren.Controls.OutlookControls.ImageMargin imageMargin11 = new Renvaren.Controls.OutlookControls.ImageMargin(1, 1, 2, 0);
            Renvaren.Controls.OutlookControls.ImageMargin imageMargin12 = new Renvaren.Controls.OutlookControls.ImageMargin(1, 1, 2, 0);
            this.pnlLogin = new System.Windows.Forms.Panel();
            this.mnuSettings = new System.Windows.Forms.ContextMenu();
            this.mnuUseNativeKeyboard = new System.Windows.Forms.MenuItem();
            this.lblLogonAsGuest = new System.Windows.Forms.Label();
            this.cbShowPassword = new Renvaren.Controls.CommonControls.TouchCheckBox();
            this.cbLogonAsGuest = new Renvaren.Controls.CommonControls.TouchCheckBox();
            this.edtLoginPassword = new Renvaren.Controls.CommonControls.TouchTextBox();
            this.edtLoginUserid = new Renvaren.Controls.CommonControls.TouchTextBox();
            this.lblVersion = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblLicence = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.imgLogo = new Renvaren.Controls.OutlookControls.ImageButton();
            this.lblDescription = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.mainToolbar = new Renvaren.Controls.CommonControls.ToolbarControl();
            this.tbiNone = new Renvaren.Controls.CommonControls.ToolbarItem();
            this.tbiLogon = new Renvaren.Controls.CommonControls.ToolbarItem();
            this.tbiKeyboard = new Renvaren.Controls.CommonControls.ToolbarItem();
            this.tbiCancel = new Renvaren.Controls.CommonControls.ToolbarItem();
            this.tbiContext = new Renvaren.Controls.CommonControls.ToolbarItem();
            this.mainKeyboard = new Renvaren.Controls.KeyboardPro.KeyboardPro(this, this.components);
            this.pnlMain = new System.Windows.Forms.Panel();
            this.btnSearch = new Renvaren.Controls.OutlookControls.ImageButton();
            this.btnTasks = new Renvaren.Controls.OutlookControls.ImageButton();
            this.btnSettings = new Renvaren.Controls.OutlookControls.ImageButton();
            this.btnInspections = new Renvaren.Controls.OutlookControls.ImageButton();
            this.btnExit = new Renvaren.Controls.OutlookControls.ImageButton();
            this.btnHelp = new Renvaren.Controls.OutlookControls.ImageButton();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.pnlLogin.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgLogo)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTasks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnInspections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnHelp)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlLogin
            // 
            this.pnlLogin.ContextMenu = this.mnuSettings;
            this.pnlLogin.Controls.Add(this.lblLogonAsGuest);
            this.pnlLogin.Controls.Add(this.pbLogo);
            this.pnlLogin.Controls.Add(this.cbShowPassword);
            this.pnlLogin.Controls.Add(this.cbLogonAsGuest);
            this.pnlLogin.Controls.Add(this.edtLoginPassword);
            this.pnlLogin.Controls.Add(this.edtLoginUserid);
            this.pnlLogin.Controls.Add(this.lblVersion);
            this.pnlLogin.Controls.Add(this.label4);
            this.pnlLogin.Controls.Add(this.lblLicence);
            this.pnlLogin.Controls.Add(this.lblTitle);
            this.pnlLogin.Controls.Add(this.lblCopyright);
            this.pnlLogin.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLogin.Location = new System.Drawing.Point(0, 0);
            this.pnlLogin.Name = "pnlLogin";
            this.pnlLogin.Size = new System.Drawing.Size(240, 220);
            // 
            // mnuSettings
            // 
            this.mnuSettings.MenuItems.Add(this.mnuUseNativeKeyboard);
            this.mnuSettings.Popup += new System.EventHandler(this.mnuSettings_Popup);
            // 
            // mnuUseNativeKeyboard
            // 
            this.mnuUseNativeKeyboard.Text = "Use Built-in Keyboard";
            this.mnuUseNativeKeyboard.Click += new System.EventHandler(this.mnuUseNativeKeyboard_Click);
            // 
            // lblLogonAsGuest
            // 
            this.lblLogonAsGuest.ForeColor = System.Drawing.Color.Gray;
            this.lblLogonAsGuest.Location = new System.Drawing.Point(14, 71);
            this.lblLogonAsGuest.Name = "lblLogonAsGuest";
            this.lblLogonAsGuest.Size = new System.Drawing.Size(100, 20);
            this.lblLogonAsGuest.Text = "Login as guest";
            this.lblLogonAsGuest.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cbShowPassword
            // 
            this.cbShowPassword.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbShowPassword.CheckBoxBorder = false;
            this.cbShowPassword.CheckBoxLocation = Renvaren.Controls.CommonControls.TouchCheckBox.RenvarenCheckBoxLocation.Left;
            this.cbShowPassword.CheckBoxSize = new System.Drawing.Size(60, 20);
            this.cbShowPassword.CheckedImage = ((System.Drawing.Image)(resources.GetObject("cbShowPassword.CheckedImage")));
            this.cbShowPassword.ForeColor = System.Drawing.Color.Gray;
            this.cbShowPassword.Location = new System.Drawing.Point(134, 88);
            this.cbShowPassword.Name = "cbShowPassword";
            this.cbShowPassword.Size = new System.Drawing.Size(68, 26);
            this.cbShowPassword.TabIndex = 2;
            this.cbShowPassword.TabStop = false;
            this.cbShowPassword.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("cbShowPassword.UncheckedImage")));
            this.cbShowPassword.CheckStateChanged += new System.EventHandler(this.cbShowPassword_CheckStateChanged);
            // 
            // cbLogonAsGuest
            // 
            this.cbLogonAsGuest.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbLogonAsGuest.CheckBoxBorder = false;
            this.cbLogonAsGuest.CheckBoxLocation = Renvaren.Controls.CommonControls.TouchCheckBox.RenvarenCheckBoxLocation.Left;
            this.cbLogonAsGuest.CheckBoxSize = new System.Drawing.Size(60, 20);
            this.cbLogonAsGuest.CheckedImage = ((System.Drawing.Image)(resources.GetObject("cbLogonAsGuest.CheckedImage")));
            this.cbLogonAsGuest.ForeColor = System.Drawing.Color.Gray;
            this.cbLogonAsGuest.Location = new System.Drawing.Point(22, 88);
            this.cbLogonAsGuest.Name = "cbLogonAsGuest";
            this.cbLogonAsGuest.Size = new System.Drawing.Size(73, 26);
            this.cbLogonAsGuest.TabIndex = 3;
            this.cbLogonAsGuest.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("cbLogonAsGuest.UncheckedImage")));
            this.cbLogonAsGuest.CheckStateChanged += new System.EventHandler(this.cbLogonAsGuest_CheckStateChanged);
            // 
            // edtLoginPassword
            // 
            this.edtLoginPassword.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.edtLoginPassword.BorderShadow = false;
            this.edtLoginPassword.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.ReadOnly;
            this.edtLoginPassword.DefaultText = "password";
            this.edtLoginPassword.DefaultTextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Italic);
            this.edtLoginPassword.DefaultTextVisibleMode = Renvaren.Controls.CommonControls.TouchTextBoxDefaultTextVisibleMode.ShowUntilFocus;
            this.edtLoginPassword.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.edtLoginPassword.Location = new System.Drawing.Point(123, 37);
            this.edtLoginPassword.Name = "edtLoginPassword";
            this.edtLoginPassword.PasswordChar = '●';
            this.edtLoginPassword.Size = new System.Drawing.Size(103, 26);
            this.edtLoginPassword.TabIndex = 1;
            this.edtLoginPassword.TextChanged += new System.EventHandler(this.edtLoginPassword_TextChanged);
            this.edtLoginPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edtLoginPassword_KeyDown);
            // 
            // edtLoginUserid
            // 
            this.edtLoginUserid.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.edtLoginUserid.BorderShadow = false;
            this.edtLoginUserid.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.ReadOnly;
            this.edtLoginUserid.DefaultText = "User id";
            this.edtLoginUserid.DefaultTextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Italic);
            this.edtLoginUserid.DefaultTextVisibleMode = Renvaren.Controls.CommonControls.TouchTextBoxDefaultTextVisibleMode.ShowUntilFocus;
            this.edtLoginUserid.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.edtLoginUserid.Location = new System.Drawing.Point(14, 37);
            this.edtLoginUserid.Name = "edtLoginUserid";
            this.edtLoginUserid.Size = new System.Drawing.Size(103, 26);
            this.edtLoginUserid.TabIndex = 0;
            this.edtLoginUserid.TextChanged += new System.EventHandler(this.edtLoginUserid_TextChanged);
            // 
            // lblVersion
            // 
            this.lblVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVersion.ForeColor = System.Drawing.Color.YellowGreen;
            this.lblVersion.Location = new System.Drawing.Point(-3, 18);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(249, 14);
            this.lblVersion.Text = "Beta version 0.9.0.0";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.ForeColor = System.Drawing.Color.YellowGreen;
            this.label4.Location = new System.Drawing.Point(-4, 199);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(249, 19);
            this.label4.Text = "www.pelrovia.example";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblLicence
            // 
            this.lblLicence.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLicence.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lblLicence.Location = new System.Drawing.Point(-4, 169);
            this.lblLicence.Name = "lblLicence";
            this.lblLicence.Size = new System.Drawing.Size(249, 16);
            this.lblLicence.Text = "Licenced to: Fernleaf Systems";
            this.lblLicence.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Location = new System.Drawing.Point(-6, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(253, 21);
            this.lblTitle.Text = "Welcome to PelroVia Mobile";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblCopyright
            // 
            this.lblCopyright.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCopyright.ForeColor = System.Drawing.Color.YellowGreen;
            this.lblCopyright.Location = new System.Drawing.Point(-4, 185);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(249, 20);
            this.lblCopyright.Text = "© Fernleaf Systems";
            this.lblCopyright.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.LemonChiffon;
            this.pnlHeader.Controls.Add(this.imgLogo);
            this.pnlHeader.Controls.Add(this.lblDescription);
            this.pnlHeader.Controls.Add(this.label1);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 220);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(240, 40);
            this.pnlHeader.Visible = false;
            // 
            // imgLogo
            // 
            this.imgLogo.ButtonStyle = Renvaren.Controls.OutlookControls.ImageButton.ButtonType.ImageOnly;
            this.imgLogo.ImageDefault = ((System.Drawing.Image)(resources.GetObject("imgLogo.ImageDefault")));
            this.imgLogo.ImageVgaDefault = ((System.Drawing.Image)(resources.GetObject("imgLogo.ImageVgaDefault")));
            this.imgLogo.Location = new System.Drawing.Point(6, 4);
            this.imgLogo.Name = "imgLogo";
            this.imgLogo.Size = new System.Drawing.Size(32, 32);
            this.imgLogo.TabIndex = 2;
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(42, 21);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(198, 16);
            this.lblDescription.Text = "Click search to access collection";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(41, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(184, 20);
            this.label1.Text = "PelroVia Mobile";
            // 
            // mainToolbar
            // 
            this.mainToolbar.BackColor = System.Drawing.Color.White;
            this.mainToolbar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mainToolbar.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mainToolbar.Items.Add(this.tbiNone);
            this.mainToolbar.Items.Add(this.tbiLogon);
            this.mainToolbar.Items.Add(this.tbiKeyboard);
            this.mainToolbar.Items.Add(this.tbiCancel);
            this.mainToolbar.Items.Add(this.tbiContext);
            this.mainToolbar.ItemSpacing = 16;
            this.mainToolbar.Location = new System.Drawing.Point(0, 288);
            this.mainToolbar.Name = "mainToolbar";
            this.mainToolbar.Size = new System.Drawing.Size(240, 32);
            this.mainToolbar.TabIndex = 5;
            this.mainToolbar.ItemEntered += new System.EventHandler(this.mainToolbar_ItemEntered_1);
            // 
            // tbiNone
            // 
            this.tbiNone.CustomSize = new System.Drawing.Size(32, 32);
            this.tbiNone.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbiNone.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Custom;
            this.tbiNone.Name = "tbiNone";
            this.tbiNone.StretchImage = true;
            // 
            // tbiLogon
            // 
            this.tbiLogon.CustomSize = new System.Drawing.Size(32, 32);
            this.tbiLogon.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbiLogon.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Custom;
            this.tbiLogon.Name = "tbiLogon";
            this.tbiLogon.StretchImage = true;
            this.tbiLogon.TextAlignment = Renvaren.Controls.CommonControls.Alignment.MiddleCenter;
            this.tbiLogon.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.Execute;
            // 
            // tbiKeyboard
            // 
            this.tbiKeyboard.CustomSize = new System.Drawing.Size(32, 32);
            this.tbiKeyboard.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbiKeyboard.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Custom;
            this.tbiKeyboard.Name = "tbiKeyboard";
            this.tbiKeyboard.StretchImage = true;
            this.tbiKeyboard.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.Execute;
            // 
            // tbiCancel
            // 
            this.tbiCancel.CustomSize = new System.Drawing.Size(32, 32);
            this.tbiCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbiCancel.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Custom;
            this.tbiCancel.Name = "tbiCancel";
            this.tbiCancel.StretchImage = true;
            this.tbiCancel.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.Execute;
            // 
            // tbiContext
            // 
            this.tbiContext.CustomSize = new System.Drawing.Size(32, 32);
            this.tbiContext.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbiContext.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Custom;
            this.tbiContext.Name = "tbiContext";
            this.tbiContext.StretchImage = true;
            this.tbiContext.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.Execute;
            // 
            // mainKeyboard
            // 
            this.mainKeyboard.TapNotification = "No Sound";
            this.mainKeyboard.VisibilityChanged += new System.EventHandler(this.mainKeyboard_VisibilityChanged);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.btnSearch);
            this.pnlMain.Controls.Add(this.btnTasks);
            this.pnlMain.Controls.Add(this.btnSettings);
            this.pnlMain.Controls.Add(this.btnInspections);
            this.pnlMain.Controls.Add(this.btnExit);
            this.pnlMain.Controls.Add(this.btnHelp);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 260);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(240, 28);
            this.pnlMain.Visible = false;
            // 
            // btnSearch
            // 
            this.btnSearch.BorderColor = System.Drawing.Color.White;
            this.btnSearch.ImageDefault = ((System.Drawing.Image)(resources.GetObject("btnSearch.ImageDefault")));
            this.btnSearch.ImageMargin = imageMargin7;
            this.btnSearch.ImagePressed = ((System.Drawing.Image)(resources.GetObject("btnSearch.ImagePressed")));
            this.btnSearch.ImageVgaDefault = ((System.Drawing.Image)(resources.GetObject("btnSearch.ImageVgaDefault")));
            this.btnSearch.ImageVgaPressed = ((System.Drawing.Image)(resources.GetObject("btnSearch.ImageVgaPressed")));
            this.btnSearch.Location = new System.Drawing.Point(20, 3);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(90, 92);
            this.btnSearch.TabIndex = 0;
            this.btnSearch.Text = "Search";
            this.btnSearch.TextAlignment = Renvaren.Controls.OutlookControls.Alignment.MiddleCenter;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnTasks
            // 
            this.btnTasks.BorderColor = System.Drawing.Color.White;
            this.btnTasks.ImageDefault = ((System.Drawing.Image)(resources.GetObject("btnTasks.ImageDefault")));
            this.btnTasks.ImageMargin = imageMargin8;
            this.btnTasks.ImagePressed = ((System.Drawing.Image)(resources.GetObject("btnTasks.ImagePressed")));
            this.btnTasks.ImageVgaDefault = ((System.Drawing.Image)(resources.GetObject("btnTasks.ImageVgaDefault")));
            this.btnTasks.ImageVgaPressed = ((System.Drawing.Image)(resources.GetObject("btnTasks.ImageVgaPressed")));
            this.btnTasks.Location = new System.Drawing.Point(130, 3);
            this.btnTasks.Name = "btnTasks";
            this.btnTasks.Size = new System.Drawing.Size(90, 92);
            this.btnTasks.TabIndex = 1;
            this.btnTasks.Text = "Tasks";
            this.btnTasks.TextAlignment = Renvaren.Controls.OutlookControls.Alignment.MiddleCenter;
            this.btnTasks.Click += new System.EventHandler(this.btnTasks_Click);
            // 
            // btnSettings
            // 
            this.btnSettings.BorderColor = System.Drawing.Color.White;
            this.btnSettings.ImageDefault = ((System.Drawing.Image)(resources.GetObject("btnSettings.ImageDefault")));
            this.btnSettings.ImageMargin = imageMargin9;
            this.btnSettings.ImagePressed = ((System.Drawing.Image)(resources.GetObject("btnSettings.ImagePressed")));
            this.btnSettings.ImageVgaDefault = ((System.Drawing.Image)(resources.GetObject("btnSettings.ImageVgaDefault")));
            this.btnSettings.ImageVgaPressed = ((System.Drawing.Image)(resources.GetObject("btnSettings.ImageVgaPressed")));
            this.btnSettings.Location = new System.Drawing.Point(130, 93);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(90, 92);
            this.btnSettings.TabIndex = 3;
            this.btnSettings.Text = "Settings";
            this.btnSettings.TextAlignment = Renvaren.Controls.OutlookControls.Alignment.MiddleCenter;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // btnInspections
            // 
            this.btnInspections.BorderColor = System.Drawing.Color.White;
            this.btnInspections.ImageDefault = ((System.Drawing.Image)(resources.GetObject("btnInspections.ImageDefault")));
            this.btnInspections.ImageMargin = imageMargin10;
            this.btnInspections.ImagePressed = ((System.Drawing.Image)(resources.GetObject("btnInspections.ImagePressed")));
            this.btnInspections.ImageVgaDefault = ((System.Drawing.Image)(resources.GetObject("btnInspections.ImageVgaDefault")));
            this.btnInspections.ImageVgaPressed = ((System.Drawing.Image)(resources.GetObject("btnInspections.ImageVgaPressed")));
            this.btnInspections.Location = new System.Drawing.Point(20, 93);
            this.btnInspections.Name = "btnInspections";
            this.btnInspections.Size = new System.Drawing.Size(90, 92);
            this.btnInspections.TabIndex = 2;
            this.btnInspections.Text = "Inspections";
            this.btnInspections.TextAlignment = Renvaren.Controls.OutlookControls.Alignment.MiddleCenter;
            this.btnInspections.Click += new System.EventHandler(this.btnInspections_Click);
            // 
            // btnExit
            // 
            this.btnExit.BorderColor = System.Drawing.Color.White;
            this.btnExit.ImageDefault = ((System.Drawing.Image)(resources.GetObject("btnExit.ImageDefault")));
            this.btnExit.ImageMargin = imageMargin11;
            this.btnExit.ImagePressed = ((System.Drawing.Image)(resources.GetObject("btnExit.ImagePressed")));
            this.btnExit.ImageVgaDefault = ((System.Drawing.Image)(resources.GetObject("btnExit.ImageVgaDefault")));
            this.btnExit.ImageVgaPressed = ((System.Drawing.Image)(resources.GetObject("btnExit.ImageVgaPressed")));
            this.btnExit.Location = new System.Drawing.Point(20, 183);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(90, 92);
            this.btnExit.TabIndex = 6;
            this.btnExit.Text = "Exit";
            this.btnExit.TextAlignment = Renvaren.Controls.OutlookControls.Alignment.MiddleCenter;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.BorderColor = System.Drawing.Color.White;
            this.btnHelp.ImageDefault = ((System.Drawing.Image)(resources.GetObject("btnHelp.ImageDefault")));
            this.btnHelp.ImageMargin = imageMargin12;
            this.btnHelp.ImagePressed = ((System.Drawing.Image)(resources.GetObject("btnHelp.ImagePressed")));
            this.btnHelp.ImageVgaDefault = ((System.Drawing.Image)(resources.GetObject("btnHelp.ImageVgaDefault")));
            this.btnHelp.ImageVgaPressed = ((System.Drawing.Image)(resources.GetObject("btnHelp.ImageVgaPressed")));
            this.btnHelp.Location = new System.Drawing.Point(130, 183);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(90, 92);
            this.btnHelp.TabIndex = 5;
            this.btnHelp.Text = "Help";
            this.btnHelp.TextAlignment = Renvaren.Controls.OutlookControls.Alignment.MiddleCenter;
            this.btnHelp.Click += new System.EventHandler(this.imageButton1_Click);
            // 
            // pbLogo
            // 
            this.pbLogo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pbLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbLogo.Image")));
            this.pbLogo.Location = new System.Drawing.Point(98, 121);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(44, 44);
            this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // fmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.mainToolbar);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.pnlLogin);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "fmMain";
            this.Text = "PelroVia Mobile";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.fmMain_Load);
            this.Closed += new System.EventHandler(this.fmMain_Closed);
            this.Resize += new System.EventHandler(this.fmMain_Resize);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.fmMain_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmMain_KeyDown);
            this.pnlLogin.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgLogo)).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTasks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnInspections)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnHelp)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion

		public fmMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The remaining setup depends on the designer controls, so InitializeComponent must
			// run first.
			FormHelper.CheckDisplayResolution(this);
            tpStatus = new StatusTooltip();
            this.Controls.Add(tpStatus);

            IrisPda.Data.XmlLicence licence = new IrisPda.Data.XmlLicence();
            // A failed licence shows a message and closes the app from inside the constructor.
            // Passing false skips the settings save, and the return keeps the rest of setup from
            // running on a form that is closing.
            if (!licence.VerifyLicense())
            {
                AdvancedMessageBox.Show(IrisPda.Properties.Resources.InvalidLicenceMessage, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                this.DoBeforeClose(false);
                Close();
                return;
            }
            this.lblLicence.Text = String.Format("Licenced to: {0}", licence.CustomerName);


            // Any device time before this fixed cutoff is treated as an unset clock; the message
            // shows the current date and the app closes the same way as for a bad licence.
            DateTime lastValidDate = new DateTime(2016, 4, 1);
            if (lastValidDate > DateTime.Now)
            {
                AdvancedMessageBox.Show(String.Format("The system clock is set to {0}. Please adjust the system clock to current date and try again!", DateTime.Now.ToShortDateString()), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                this.DoBeforeClose(false);
                Close();
                return;
            }

            // check if should login as last user
            Settings settings = Settings.Instance;
            // The stored user is prefilled only when remembering is on and a non-empty name was
            // saved. Focus then goes to the password box, so only the password has to be typed;
            // otherwise focus starts at the user id.
            if (settings.RememberLastUser && settings.LastUser.Length > 0)
            {
                this.edtLoginUserid.Text = settings.LastUser;
                this.edtLoginPassword.Focus();
            }
            else
            {
                this.edtLoginUserid.Focus();
            }
            // The guest checkbox and its label are shown only when the settings allow guest logon,
            // so cbLogonAsGuest.Checked can be true in DoLogin only in that case.
            this.cbLogonAsGuest.Visible = settings.AllowGuestLogin;
            this.lblLogonAsGuest.Visible = settings.AllowGuestLogin;

            // The menu check mark and KeyboardHelper both start from the stored setting;
            // mnuUseNativeKeyboard_Click keeps these two and the setting in step afterwards.
            this.mnuUseNativeKeyboard.Checked = settings.UseNativeKeyboard;
            KeyboardHelper.UseNativeKeyboard = settings.UseNativeKeyboard;

            // Only for the MOTO_ES400 device type is FormHelper asked to pass all key input to
            // this form.
            if (Settings.Instance.DeviceType == OemDeviceType.MOTO_ES400)
            {
                FormHelper.ReceiveAllKeyInputs(this, true);
            }
            // Maps the message box's OK, cancel and scroll keys to the hardware keys configured
            // for the same operations, so dialogs answer to the keys the screens use.
            AdvancedMessageBox.KeyOk = Settings.Instance.KeyOperationToKeyCode(CustomKeyOperation.Ok);
            AdvancedMessageBox.KeyCancel = Settings.Instance.KeyOperationToKeyCode(CustomKeyOperation.Back);
            AdvancedMessageBox.KeyScrollDown = Settings.Instance.KeyOperationToKeyCode(CustomKeyOperation.ScrollDown);
            AdvancedMessageBox.KeyScrollUp = Settings.Instance.KeyOperationToKeyCode(CustomKeyOperation.ScrollUp);

            // Each control gets two images by resource name. For every control except tbiNone the
            // second one is a Busy image.
            ControlImageHelper.AssignImage(tbiNone, "Buttons.None", "Buttons.None");
            ControlImageHelper.AssignImage(tbiLogon, "Buttons.Lock", "Buttons.Busy");
            ControlImageHelper.AssignImage(tbiKeyboard, "Buttons.Keyboard", "Buttons.Busy");
            ControlImageHelper.AssignImage(tbiCancel, "Buttons.Cancel", "Buttons.Busy");
            ControlImageHelper.AssignImage(tbiContext, "Buttons.Context", "Buttons.Busy");
            ControlImageHelper.AssignImage(btnSearch, "ButtonsLarge.Search", "ButtonsLarge.Busy");
            ControlImageHelper.AssignImage(btnHelp, "ButtonsLarge.Help", "ButtonsLarge.Busy");
            ControlImageHelper.AssignImage(btnInspections, "ButtonsLarge.Inspections", "ButtonsLarge.Busy");
            ControlImageHelper.AssignImage(btnSettings, "ButtonsLarge.Settings", "ButtonsLarge.Busy");
            ControlImageHelper.AssignImage(btnExit, "ButtonsLarge.Shutdown", "ButtonsLarge.Busy");
            ControlImageHelper.AssignImage(btnTasks, "ButtonsLarge.Tasks", "ButtonsLarge.Busy");

            // Overrides the designer's tap sound with the value stored in settings.
            mainKeyboard.TapNotification = settings.KeyboardTapTapNotification;

            // Subscribed for the life of the form, so a suspend and resume at any point, even
            // before logon, closes and reopens the database.
            PowerManagement.PowerDown += new DeviceNotification(PowerManagement_PowerDown);
            PowerManagement.PowerUp += new DeviceNotification(PowerManagement_PowerUp);
		}

        /// <summary>
        /// Logs the time and releases the connection before the device suspends.
        /// </summary>
        private void PowerManagement_PowerDown()
        {
            Program.LoggMessage("PowerDown and Close database connection : " + DateTime.Now.ToString());
            CloseDatabaseConnection();
        }

        private void PowerManagement_PowerUp()
        {
            Program.LoggMessage("PowerUp and Reopen database connection : " + DateTime.Now.ToString());
            ReopenDatabaseConnection();
        }

        /// <summary>
        /// The cached CodeResultSets instances are disposed together with the connection, so none
        /// of them is kept holding the closed connection.
        /// </summary>
        private void CloseDatabaseConnection()
        {
            Database.CloseConnection();
            CodeResultSets.DisposeInstances();
        }

        private void ReopenDatabaseConnection()
        {
            // Reopening is skipped when the connection is already open, so a power-up without a
            // preceding power-down does not reconnect the cached forms a second time.
            if (Database.IsOpen==false)
            {
                Database.OpenConnection();

                // Every form or dialog that keeps a static instance is told to reconnect. This
                // must follow OpenConnection, because the new connection has to exist first.
                fmAccession.ReconnectInstance();
                fmBrowse.ReconnectInstance();
                fmTask.ReconnectInstance();
                fmInspection.ReconnectInstance();
                fmCultivation.ReconnectInstance();
                fmInspectionItem.ReconnectInstance();
                dlgLocation.ReconnectInstance();
            }
        }

        private void OpenCultivation()
        {
            // Search goes through the shared browse form instance, which shows its search dialog
            // with this form as owner.
            fmBrowse.Instance(this).SearchDialog(this);
        }

        private void OpenTasks()
        {
            // Tasks and inspections open as modal dialogs through their shared instances, and
            // control returns to the start menu when they close.
            FormHelper.ShowDialogEx(fmTasks.Instance(this), this);
        }
        private void OpenInspections()
        {
           FormHelper.ShowDialogEx(fmInspections.Instance(this), this);
        }

        private void OpenBrowser()
        {
        }

        /// <summary>
        /// The settings form is disposed after every visit, so its instance is not kept in memory
        /// between visits.
        /// </summary>
        private void OpenSettings()
        {
            FormHelper.ShowDialogEx(fmSettings.Instance(this), this);
            fmSettings.DisposeInstance();
        }

        private void DoShowHelp()
        {
            // Opens the help file at the main contents anchor; the Help button handler below opens
            // the same anchor directly.
            System.Windows.Forms.Help.ShowHelp(this, "IrisPda.htm#Main_Contents");
        }

        private void DoExitApp()
        {
            // Only an OK answer closes the app. DoBeforeClose then records a clean exit before
            // Close raises Closed.
            if (AdvancedMessageBox.Show("Exit PelroVia Mobile?", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
            {
                DoBeforeClose();
                Close();
            }
        }

		private void fmMain_Load(object sender, System.EventArgs e)
		{
			// Replaces the designer's placeholder text with the running assembly's version number.
			this.lblVersion.Text = String.Format("Version {0}", Assembly.GetExecutingAssembly().GetName().Version);
            FormHelper.ShowHideSIP_IM(this, false);
		}

		private void mnuLogonOk_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Called only after a rejected logon, when m_logonattempts already includes that attempt.
		/// With the limit of 3, the first and second wrong passwords show a status message, and the
		/// third shows a message box and closes the app.
		/// </summary>
		private bool CheckLoginAttempts()
		{
			if (m_logonattempts >= 3)
			{
                AdvancedMessageBox.Show(IrisPda.Properties.Resources.LogonAttemptsExceedMessage, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				DoBeforeClose();
				Close();
				return false;
			}
			return true;
		}

        /// <summary>
        /// Returns true only after the connection, the version check and the user check all pass.
        /// Connection, version and unexpected errors close the app; wrong credentials leave the
        /// login panel open for another try.
        /// </summary>
        private bool DoLogin()
        {            
            // Counted before connecting, so an attempt that fails on the database also counts,
            // although that path closes the app anyway.
            m_logonattempts++;
            // connect to the database
            try
            {
                // display hourglass cursor
                Cursor.Current = Cursors.WaitCursor;
                // The finally block restores the normal cursor even when Connect throws, before
                // the outer catch shows its message.
                try
                {
                    Database.Connect();
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
                // check if database version is correct
                if (Database.IsValidDatabaseVersion() == false)
                {
                    // The message shows the database version found on the PDA. DoBeforeClose gets
                    // true here, but it saves nothing yet because no logon has succeeded.
                    AdvancedMessageBox.Show(String.Format(IrisPda.Properties.Resources.InvalidDatabaseVersion,Database.CurrentPdaDbVer), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    Application.DoEvents();
                    this.DoBeforeClose();
                    Close();
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any connection failure is logged with its exception and the app closes without
                // saving settings.
                AdvancedMessageBox.Show(IrisPda.Properties.Resources.LogonFailedText, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                Program.LoggException("Logon failed", ex);
                this.DoBeforeClose(false);
                Close();
                return false;
            }
            // check if user can login
            using (IrisPda.Data.UserResultSets results = new IrisPda.Data.UserResultSets())
            {
                // check user access
                try
                {
                    // Guest logon ignores the user id and password boxes;
                    // cbLogonAsGuest_CheckStateChanged hides them while the box is checked.
                    if (cbLogonAsGuest.Checked)
                    {
                        // see if we can login as guest
                        if (!results.LogonGuest())
                        {
                            if (CheckLoginAttempts()) tpStatus.ShowMessage(this, IrisPda.Properties.Resources.LogonGuestNotAvailable, StatusType.Error);
                            return false;
                        }
                    }
                    else
                    {
                        // A failed check returns false, and the status message appears only if
                        // CheckLoginAttempts did not already close the form.
                        if (!results.LogonUser(edtLoginUserid.Text, edtLoginPassword.Text))
                        {
                            if (CheckLoginAttempts()) tpStatus.ShowMessage(this, IrisPda.Properties.Resources.LogonIncorrectUserOrPwd, StatusType.Error);
                            return false;
                        }
                    }
                    // save user initials in static class
                    UserDetails.InitInstance(results.UserAccount.UserInit, results.UserAccount.UserName, results.UserRoleAccess);
                    // save user name for next logon
                    if (IrisPda.Data.Settings.Instance.RememberLastUser)
                    {
                        // Saves whatever is in the user id box, so the next start can prefill it
                        // in the constructor.
                        IrisPda.Data.Settings.Instance.LastUser = this.edtLoginUserid.Text;
                        IrisPda.Data.Settings.Instance.Update();
                    }
                }
                catch (System.Security.SecurityException ex)
                {
                    // A security exception shows its own message text rather than the generic
                    // logon failure, and it is not logged.
                    AdvancedMessageBox.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    this.DoBeforeClose(false);
                    Close();
                    return false;
                }
                catch (Exception ex)
                {
                    AdvancedMessageBox.Show(IrisPda.Properties.Resources.LogonFailedText, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    Program.LoggException("Logon failed", ex);                        
                    this.DoBeforeClose(false);
                    Close();
                    return false;
                }
            }
            // Switches from the login layout to the start menu. The toolbar and the on-screen
            // keyboard are hidden because they serve only the login fields.
            m_LogonSucceeded = true;
            pnlLogin.Visible = false;
            pnlHeader.Visible = true;
            pnlMain.Visible = true;
            // Leaves the borderless maximized startup window for a bordered normal window.
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.WindowState = FormWindowState.Normal;
            this.ResizeAccordingToOrientation();
            this.mainToolbar.Visible = false;
            KeyboardHelper.SetVisible(mainKeyboard, false);
            // OTHERHIGH (large screens) keeps the designer button positions; other resolutions move the buttons up
            // to fit.
            if (FormHelper.ScreenResolution(this) != DisplayResolution.OTHERHIGH )
            {
                FitStartButtonsToScreen();
            }
            // setup minimize event
            Microsoft.WindowsCE.Forms.MobileDevice.Hibernate += new EventHandler(MobileDevice_Hibernate);

            // check if previous process had to be terminated programmatically
            if (Settings.Instance.ApplicationClosedSafely == false)
            {
                // ApplicationClosedSafely is a crash marker. It is set false here and set true
                // only by an orderly close in DoBeforeClose, so a stored false at the next logon
                // means the previous session ended without that step.
                AdvancedMessageBox.Show(IrisPda.Properties.Resources.ApplicationTerminatedText, MessageBoxButtons.OK,
                MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
            }
            // Cleared and saved at once, so the marker stays false if this session ends
            // abnormally.
            Settings.Instance.ApplicationClosedSafely = false;
            Settings.Instance.Update();
            return true;
        }

        /// <summary>
        /// Moves the three rows of buttons up by increasing amounts. Starting from the designer
        /// rows at Y 3, 93 and 183, LowRes gives -21, 65 and 151 and other resolutions give -11, 75
        /// and 161. Both close the row pitch from 90 to 86.
        /// </summary>
        private void FitStartButtonsToScreen()
        {
            if (FormHelper.ScreenResolution(this) == DisplayResolution.OTHERHIGH) return;
            if ( FormHelper.ScreenResolutionGroup(this) == DisplayResolutionGroup.LowRes)                
            {
                btnSearch.Location = new Point(btnSearch.Location.X, btnSearch.Location.Y - 24);
                btnTasks.Location = new Point(btnTasks.Location.X, btnTasks.Location.Y - 24);
                btnInspections.Location = new Point(btnInspections.Location.X, btnInspections.Location.Y - 28);
                btnSettings.Location = new Point(btnSettings.Location.X, btnSettings.Location.Y - 28);
                btnExit.Location = new Point(btnExit.Location.X, btnExit.Location.Y - 32);
                btnHelp.Location = new Point(btnHelp.Location.X, btnHelp.Location.Y - 32);
            }
            else
            {
                btnSearch.Location = new Point(btnSearch.Location.X, btnSearch.Location.Y - 14);
                btnTasks.Location = new Point(btnTasks.Location.X, btnTasks.Location.Y - 14);
                btnInspections.Location = new Point(btnInspections.Location.X, btnInspections.Location.Y - 18);
                btnSettings.Location = new Point(btnSettings.Location.X, btnSettings.Location.Y - 18);
                btnExit.Location = new Point(btnExit.Location.X, btnExit.Location.Y - 22);
                btnHelp.Location = new Point(btnHelp.Location.X, btnHelp.Location.Y - 22);
            }
        }

        /// <summary>
        /// Static so it can run both on hibernate and from DoAfterClose. It asks each form and
        /// dialog class to release what it holds.
        /// </summary>
        public static void ReleaseResources()
        {
            // this will release most of the memory held by this application
            // when it goes to sleep
            dlgCalculator.ReleaseResources();
            dlgLocation.ReleaseResources();
            dlgNewInspection.ReleaseResources();
            dlgNewTask.ReleaseResources();
            dlgLocation.ReleaseResources();
            dlgTaxon.ReleaseResources();
            dlgTexteditor.ReleaseResources();
            dlgTextphrases.ReleaseResources();
            dlgUpdateCollEvents.ReleaseResources();
            dlgAddToCollEvent.ReleaseResources();
            dlgCalcCoordinates.ReleaseResources();
            fmAccession.ReleaseResources();
            fmCultivation.ReleaseResources();
            fmImage.ReleaseResources();
            fmTasks.ReleaseResources();
            fmTask.ReleaseResources();
            fmInspections.ReleaseResources();
            fmInspection.ReleaseResources();
            fmInspectionItem.ReleaseResources();
            fmImage.ReleaseResources();
            fmSettings.ReleaseResources();
        }


		/// <summary>
		/// Subscribed in DoLogin, so memory is released on hibernate only after a successful logon.
		/// </summary>
		private void MobileDevice_Hibernate(object sender, System.EventArgs e)
		{
            ReleaseResources();
		}

		/// <summary>
		/// Closes and records a clean exit, the same as the cancel toolbar item.
		/// </summary>
		private void mnuLogonCancel_Click(object sender, System.EventArgs e)
		{
			DoBeforeClose();
			Close();
		}

        /// <summary>
        /// The user id, password and show-password controls are shown only while guest logon is
        /// unchecked.
        /// </summary>
        private void cbLogonAsGuest_CheckStateChanged(object sender, System.EventArgs e)
        {
            this.edtLoginPassword.Visible = !this.cbLogonAsGuest.Checked;
            this.edtLoginUserid.Visible = !this.cbLogonAsGuest.Checked;
            this.cbShowPassword.Visible = !this.cbLogonAsGuest.Checked;
        }

        private void ResizeAccordingToOrientation()
        {
        }
		
		private void fmMain_Resize(object sender, System.EventArgs e)
		{
			this.ResizeAccordingToOrientation();
		}

		/// <summary>
		/// Saves settings by default; the startup and logon failure paths call the overload with
		/// false.
		/// </summary>
		private void DoBeforeClose()
		{
            this.DoBeforeClose(true);
		}
        private void DoBeforeClose(bool saveSettings)
		{
            // Nothing is written during a forced shutdown. Otherwise the flag is saved only when
            // saving was requested and a logon succeeded.
            if (Program.ForcedShutDown == false)
            {

                if (saveSettings && m_LogonSucceeded)
                {
                    Settings.Instance.ApplicationClosedSafely = true;
                    Settings.Instance.Update();
                }
            }
		}
		
		/// <summary>
		/// Form resources are released only after a logon. The static settings, map, code and user
		/// instances are always disposed, and the database is disconnected last.
		/// </summary>
		private void DoAfterClose()
		{
            if ( m_LogonSucceeded) ReleaseResources();
            // free static objects
            IrisPda.Data.GMapProviderTypes.ReleaseResources();
            IrisPda.Data.CodeResultSets.DisposeInstances();
            IrisPda.Data.MapSettings.DisposeInstance();
            IrisPda.Data.Settings.DisposeInstance();
            IrisPda.Data.UserDetails.DisposeInstance();
            Database.Disconnect();
		}


		/// <summary>
		/// Runs on every close. DoBeforeClose may already have run on the path that called Close;
		/// running it again only writes the same flag.
		/// </summary>
		private void fmMain_Closed(object sender, System.EventArgs e)
		{
			DoBeforeClose();
			DoAfterClose();
		}

        private void fmMain_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
            DoShowHelp();
        }

        private void osbMain_SelectedShortcutIndexChanged(object sender, Renvaren.Controls.OutlookControls.SelectedIndexChangedEventArgs e)
        {
        }

        /// <summary>
        /// Dispatches on the selected toolbar item: logon, keyboard toggle, close, or the settings
        /// menu. tbiNone matches no branch and does nothing.
        /// </summary>
        private void mainToolbar_ItemEntered_1(object sender, System.EventArgs e)
        {
            if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbiLogon)
            {
                this.DoLogin();
            }
            else if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbiKeyboard)
            {
                KeyboardHelper.ToggleVisibility(mainKeyboard);
            }
            else if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbiCancel)
            {
                this.DoBeforeClose();
                Close();
            }
            else if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbiContext)
            {
                FormHelper.ShowToolbarMenu(this.mnuSettings, mainToolbar);
            }
        }

        /// <summary>
        /// When shown, the keyboard takes the configured language and is placed so that its bottom
        /// edge sits on top of the toolbar, measured from the full screen height.
        /// </summary>
        private void mainKeyboard_VisibilityChanged(object sender, EventArgs e)
        {
            if (mainKeyboard.Visible)
            {
                mainKeyboard.Language = Settings.Instance.KeyboardLanguage;
                mainKeyboard.Bottom = Screen.PrimaryScreen.Bounds.Height - mainToolbar.Height;
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            OpenCultivation();
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            OpenSettings();
        }

        private void imageButton1_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Help.ShowHelp(this, "IrisPda.htm#Main_Contents");
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.DoExitApp();
        }

        /// <summary>
        /// Enter and the configured accept key both try to log in. The configured cancel key closes
        /// the app without asking.
        /// </summary>
        private void edtLoginPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                this.DoLogin();
            }
            else if ( e.KeyCode == Settings.Instance.KeyOperationToKeyCode( CustomKeyOperation.Ok))
            {
                this.DoLogin();
            }
            else if (e.KeyCode == Settings.Instance.KeyOperationToKeyCode(CustomKeyOperation.Back))
            {
                this.DoBeforeClose();
                Close();
            }
        }

        /// <summary>
        /// KeyPreview lets the form see keys before its controls. Before logon these keys are
        /// ignored here, so the password box handles them. Afterwards, accept opens search and
        /// cancel asks to exit, and both are marked handled.
        /// </summary>
        private void fmMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (!this.m_LogonSucceeded) return;
            switch ( Settings.Instance.KeyCodeOperation( e.KeyCode))
            {
                case CustomKeyOperation.Ok:
                    this.OpenCultivation();
                    e.Handled = true;
                    break;
                case CustomKeyOperation.Back:
                    this.DoExitApp();
                    e.Handled = true;
                    break;
            }
        }

        private void cbSearchByItem_CheckStateChanged(object sender, EventArgs e)
        {

        }

        private void edtLoginUserid_TextChanged(object sender, EventArgs e)
        {

        }

        private void edtLoginPassword_TextChanged(object sender, EventArgs e)
        {

        }

        private void btnTasks_Click(object sender, EventArgs e)
        {
            OpenTasks();
        }

        private void btnInspections_Click(object sender, EventArgs e)
        {
            this.OpenInspections();
        }

        /// <summary>
        /// A PasswordChar of '\0' shows the password as plain text, and the bullet character masks
        /// it again.
        /// </summary>
        private void cbShowPassword_CheckStateChanged(object sender, EventArgs e)
        {
            if (cbShowPassword.CheckState == CheckState.Checked)
            {
                edtLoginPassword.PasswordChar = '\0';
            }
            else
            {
                edtLoginPassword.PasswordChar = '●';
            }
        }

        private void mnuSettings_Popup(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Flips the check mark and applies the new value both to KeyboardHelper and to the stored
        /// setting, which is saved at once so the constructor reads it at the next start.
        /// </summary>
        private void mnuUseNativeKeyboard_Click(object sender, EventArgs e)
        {
            this.mnuUseNativeKeyboard.Checked = !this.mnuUseNativeKeyboard.Checked;
            KeyboardHelper.UseNativeKeyboard = this.mnuUseNativeKeyboard.Checked;
            IrisPda.Data.Settings.Instance.UseNativeKeyboard = this.mnuUseNativeKeyboard.Checked;
            IrisPda.Data.Settings.Instance.Update();
        }
	}
}
