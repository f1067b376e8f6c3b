namespace IrisPda.UI
{
    partial class dlgCalcCoordinates
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components; // = null
        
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
            this.mainToolbar = new Renvaren.Controls.CommonControls.ToolbarControl();
            this.tbOk = new Renvaren.Controls.CommonControls.ToolbarItem();
            this.tbKeyboard = new Renvaren.Controls.CommonControls.ToolbarItem();
            this.tbCancel = new Renvaren.Controls.CommonControls.ToolbarItem();
            this.mainKeyboard = new Renvaren.Controls.KeyboardPro.KeyboardPro(this, this.components);
            this.lblDialogTitle = new System.Windows.Forms.Label();
            this.cboPlaceId = new Renvaren.Controls.AdvancedComboBox.TouchComboBox();
            this.lblPlaceId = new System.Windows.Forms.Label();
            this.edtAzimuth = new Renvaren.Controls.CommonControls.TouchTextBox();
            this.btnAzimuth = new Renvaren.Controls.CommonControls.TouchTextBoxButton();
            this.lblAzimuth = new System.Windows.Forms.Label();
            this.lblDistance = new System.Windows.Forms.Label();
            this.edtDistance = new Renvaren.Controls.CommonControls.TouchTextBox();
            this.btnDistance = new Renvaren.Controls.CommonControls.TouchTextBoxButton();
            this.btnCalculate = new Renvaren.Controls.OutlookControls.ImageButton();
            this.lblLatitude = new System.Windows.Forms.Label();
            this.lblLongitude = new System.Windows.Forms.Label();
            this.edtLatitude = new Renvaren.Controls.NumericUpDown.NumericUpDown();
            this.edtLongitude = new Renvaren.Controls.NumericUpDown.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.btnCalculate)).BeginInit();
            this.SuspendLayout();
            // 
            // mainToolbar
            // 
            this.mainToolbar.BackColor = System.Drawing.Color.Black;
            this.mainToolbar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mainToolbar.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mainToolbar.Items.Add(this.tbOk);
            this.mainToolbar.Items.Add(this.tbKeyboard);
            this.mainToolbar.Items.Add(this.tbCancel);
            this.mainToolbar.ItemSpacing = 16;
            this.mainToolbar.Location = new System.Drawing.Point(0, 262);
            this.mainToolbar.Name = "mainToolbar";
            this.mainToolbar.Size = new System.Drawing.Size(240, 32);
            this.mainToolbar.TabIndex = 8;
            this.mainToolbar.ItemEntered += new System.EventHandler(this.mainToolbar_ItemEntered);
            // 
            // tbOk
            // 
            this.tbOk.CustomSize = new System.Drawing.Size(32, 32);
            this.tbOk.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbOk.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Large;
            this.tbOk.Name = "tbOk";
            this.tbOk.StretchImage = true;
            this.tbOk.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.Exclusive;
            // 
            // tbKeyboard
            // 
            this.tbKeyboard.CustomSize = new System.Drawing.Size(32, 32);
            this.tbKeyboard.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbKeyboard.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Large;
            this.tbKeyboard.Name = "tbKeyboard";
            this.tbKeyboard.StretchImage = true;
            this.tbKeyboard.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.Exclusive;
            // 
            // tbCancel
            // 
            this.tbCancel.CustomSize = new System.Drawing.Size(32, 32);
            this.tbCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbCancel.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Large;
            this.tbCancel.Name = "tbCancel";
            this.tbCancel.StretchImage = true;
            this.tbCancel.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.Exclusive;
            // 
            // mainKeyboard
            // 
            this.mainKeyboard.PanelPlacement = Renvaren.Controls.KeyboardPro.PanelPlacementType.Popup;
            this.mainKeyboard.TapNotification = "No Sound";
            this.mainKeyboard.VisibilityChanged += new System.EventHandler(this.mainKeyboard_VisibilityChanged);
            // 
            // lblDialogTitle
            // 
            this.lblDialogTitle.BackColor = System.Drawing.Color.Black;
            this.lblDialogTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDialogTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.lblDialogTitle.ForeColor = System.Drawing.Color.White;
            this.lblDialogTitle.Location = new System.Drawing.Point(0, 0);
            this.lblDialogTitle.Name = "lblDialogTitle";
            this.lblDialogTitle.Size = new System.Drawing.Size(240, 22);
            this.lblDialogTitle.Text = "Calculate coordinates";
            this.lblDialogTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cboPlaceId
            // 
            this.cboPlaceId.ArrowBoxArrowSize = 6;
            this.cboPlaceId.ArrowBoxWidth = 24;
            this.cboPlaceId.BackColor = System.Drawing.Color.LightGray;
            this.cboPlaceId.BorderShadow = false;
            this.cboPlaceId.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.None;
            this.cboPlaceId.CancelButtonVisible = true;
            this.cboPlaceId.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.cboPlaceId.FontDropDownList = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.cboPlaceId.FullScreenList = true;
            this.cboPlaceId.ItemHeight = 24;
            this.cboPlaceId.Location = new System.Drawing.Point(8, 44);
            this.cboPlaceId.Name = "cboPlaceId";
            this.cboPlaceId.Size = new System.Drawing.Size(224, 24);
            this.cboPlaceId.TabIndex = 12;
            // 
            // lblPlaceId
            // 
            this.lblPlaceId.ForeColor = System.Drawing.Color.DarkGray;
            this.lblPlaceId.Location = new System.Drawing.Point(8, 26);
            this.lblPlaceId.Name = "lblPlaceId";
            this.lblPlaceId.Size = new System.Drawing.Size(100, 20);
            this.lblPlaceId.Text = "Reference point:";
            // 
            // edtAzimuth
            // 
            this.edtAzimuth.BackColor = System.Drawing.Color.LightGray;
            this.edtAzimuth.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.None;
            this.edtAzimuth.Buttons.Add(this.btnAzimuth);
            this.edtAzimuth.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.edtAzimuth.Location = new System.Drawing.Point(8, 95);
            this.edtAzimuth.Name = "edtAzimuth";
            this.edtAzimuth.Size = new System.Drawing.Size(106, 24);
            this.edtAzimuth.TabIndex = 15;
            this.edtAzimuth.Click += new System.EventHandler(this.edtAzimuth_Click);
            this.edtAzimuth.ButtonClick += new Renvaren.Controls.CommonControls.TouchTextBoxButtonEventHandler(this.edtAzimuth_ButtonClick);
            // 
            // btnAzimuth
            // 
            this.btnAzimuth.Alignment = Renvaren.Controls.CommonControls.TouchTextBoxButtonAlignment.Right;
            this.btnAzimuth.Image = Images.GetImage("Misc.Dropdown");
            this.btnAzimuth.Name = "btnAzimuth";
            // 
            // lblAzimuth
            // 
            this.lblAzimuth.ForeColor = System.Drawing.Color.DarkGray;
            this.lblAzimuth.Location = new System.Drawing.Point(9, 75);
            this.lblAzimuth.Name = "lblAzimuth";
            this.lblAzimuth.Size = new System.Drawing.Size(100, 20);
            this.lblAzimuth.Text = "Azimuth:";
            // 
            // lblDistance
            // 
            this.lblDistance.ForeColor = System.Drawing.Color.DarkGray;
            this.lblDistance.Location = new System.Drawing.Point(124, 75);
            this.lblDistance.Name = "lblDistance";
            this.lblDistance.Size = new System.Drawing.Size(100, 20);
            this.lblDistance.Text = "Distance:";
            // 
            // edtDistance
            // 
            this.edtDistance.BackColor = System.Drawing.Color.LightGray;
            this.edtDistance.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.None;
            this.edtDistance.Buttons.Add(this.btnDistance);
            this.edtDistance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.edtDistance.Location = new System.Drawing.Point(124, 95);
            this.edtDistance.Name = "edtDistance";
            this.edtDistance.Size = new System.Drawing.Size(106, 24);
            this.edtDistance.TabIndex = 19;
            this.edtDistance.Click += new System.EventHandler(this.edtDistance_Click);
            this.edtDistance.ButtonClick += new Renvaren.Controls.CommonControls.TouchTextBoxButtonEventHandler(this.edtDistance_ButtonClick);
            // 
            // btnDistance
            // 
            this.btnDistance.Alignment = Renvaren.Controls.CommonControls.TouchTextBoxButtonAlignment.Right;
            this.btnDistance.Image = Images.GetImage("Misc.Dropdown");
            this.btnDistance.Name = "btnDistance";
            // 
            // btnCalculate
            // 
            this.btnCalculate.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btnCalculate.ForeColor = System.Drawing.Color.Gray;
            this.btnCalculate.ImageAlignment = Renvaren.Controls.OutlookControls.Alignment.TopLeft;
            this.btnCalculate.Location = new System.Drawing.Point(90, 128);
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new System.Drawing.Size(56, 48);
            this.btnCalculate.TabIndex = 21;
            this.btnCalculate.Text = "Calculate";
            this.btnCalculate.TextAlignment = Renvaren.Controls.OutlookControls.Alignment.TopCenter;
            this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
            // 
            // lblLatitude
            // 
            this.lblLatitude.ForeColor = System.Drawing.Color.DarkGray;
            this.lblLatitude.Location = new System.Drawing.Point(10, 178);
            this.lblLatitude.Name = "lblLatitude";
            this.lblLatitude.Size = new System.Drawing.Size(109, 20);
            this.lblLatitude.Text = "Latitude (x):";
            // 
            // lblLongitude
            // 
            this.lblLongitude.ForeColor = System.Drawing.Color.DarkGray;
            this.lblLongitude.Location = new System.Drawing.Point(126, 178);
            this.lblLongitude.Name = "lblLongitude";
            this.lblLongitude.Size = new System.Drawing.Size(112, 20);
            this.lblLongitude.Text = "Longitude (y):";
            // 
            // edtLatitude
            // 
            this.edtLatitude.AllowNoneValue = true;
            this.edtLatitude.BackColor = System.Drawing.Color.LightGray;
            this.edtLatitude.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.edtLatitude.DecimalPlaces = 6;
            this.edtLatitude.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.edtLatitude.Increment = new decimal(new int[] {
            10,
            0,
            0,
            393216});
            this.edtLatitude.Location = new System.Drawing.Point(8, 198);
            this.edtLatitude.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.edtLatitude.Minimum = new decimal(new int[] {
            90,
            0,
            0,
            -2147483648});
            // 
            // edtLatitude.MinusButton
            // 
            this.edtLatitude.MinusButton.BackColor = System.Drawing.Color.LightGray;
            this.edtLatitude.MinusButton.BorderStyle = Renvaren.Controls.NumericUpDown.RenvarenBorderStyle.None;
            this.edtLatitude.MinusButton.Visible = false;
            this.edtLatitude.Name = "edtLatitude";
            // 
            // edtLatitude.PlusButton
            // 
            this.edtLatitude.PlusButton.BackColor = System.Drawing.Color.LightGray;
            this.edtLatitude.PlusButton.BorderStyle = Renvaren.Controls.NumericUpDown.RenvarenBorderStyle.None;
            this.edtLatitude.PlusButton.Visible = false;
            this.edtLatitude.Size = new System.Drawing.Size(107, 24);
            this.edtLatitude.TabIndex = 32;
            this.edtLatitude.UpDownAlign = Renvaren.Controls.NumericUpDown.UpDownAlignment.Right;
            this.edtLatitude.UpDownWidth = 20;
            // 
            // edtLongitude
            // 
            this.edtLongitude.AllowNoneValue = true;
            this.edtLongitude.BackColor = System.Drawing.Color.LightGray;
            this.edtLongitude.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.edtLongitude.DecimalPlaces = 6;
            this.edtLongitude.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.edtLongitude.Increment = new decimal(new int[] {
            10,
            0,
            0,
            393216});
            this.edtLongitude.Location = new System.Drawing.Point(124, 198);
            this.edtLongitude.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.edtLongitude.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            // 
            // edtLongitude.MinusButton
            // 
            this.edtLongitude.MinusButton.BackColor = System.Drawing.Color.LightGray;
            this.edtLongitude.MinusButton.BorderStyle = Renvaren.Controls.NumericUpDown.RenvarenBorderStyle.None;
            this.edtLongitude.MinusButton.Visible = false;
            this.edtLongitude.Name = "edtLongitude";
            // 
            // edtLongitude.PlusButton
            // 
            this.edtLongitude.PlusButton.BackColor = System.Drawing.Color.LightGray;
            this.edtLongitude.PlusButton.BorderStyle = Renvaren.Controls.NumericUpDown.RenvarenBorderStyle.None;
            this.edtLongitude.PlusButton.Visible = false;
            this.edtLongitude.Size = new System.Drawing.Size(107, 24);
            this.edtLongitude.TabIndex = 33;
            this.edtLongitude.UpDownAlign = Renvaren.Controls.NumericUpDown.UpDownAlignment.Right;
            this.edtLongitude.UpDownWidth = 20;
            // 
            // dlgCalcCoordinates
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.edtLongitude);
            this.Controls.Add(this.edtLatitude);
            this.Controls.Add(this.lblLongitude);
            this.Controls.Add(this.lblLatitude);
            this.Controls.Add(this.btnCalculate);
            this.Controls.Add(this.lblDistance);
            this.Controls.Add(this.edtDistance);
            this.Controls.Add(this.lblAzimuth);
            this.Controls.Add(this.edtAzimuth);
            this.Controls.Add(this.cboPlaceId);
            this.Controls.Add(this.lblPlaceId);
            this.Controls.Add(this.lblDialogTitle);
            this.Controls.Add(this.mainToolbar);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "dlgCalcCoordinates";
            this.Text = "IrisBG Mobile";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dlgCalcCoordinates_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.btnCalculate)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private Renvaren.Controls.CommonControls.ToolbarControl mainToolbar;
        private Renvaren.Controls.CommonControls.ToolbarItem tbCancel;
        private Renvaren.Controls.CommonControls.ToolbarItem tbKeyboard;
        private Renvaren.Controls.CommonControls.ToolbarItem tbOk;
        private Renvaren.Controls.KeyboardPro.KeyboardPro mainKeyboard;
        private System.Windows.Forms.Label lblDialogTitle;
        private Renvaren.Controls.AdvancedComboBox.TouchComboBox cboPlaceId;
        private System.Windows.Forms.Label lblPlaceId;
        private Renvaren.Controls.CommonControls.TouchTextBox edtAzimuth;
        private Renvaren.Controls.CommonControls.TouchTextBoxButton btnAzimuth;
        private System.Windows.Forms.Label lblAzimuth;
        private System.Windows.Forms.Label lblDistance;
        private Renvaren.Controls.CommonControls.TouchTextBox edtDistance;
        private Renvaren.Controls.CommonControls.TouchTextBoxButton btnDistance;
        private Renvaren.Controls.OutlookControls.ImageButton btnCalculate;
        private System.Windows.Forms.Label lblLatitude;
        private System.Windows.Forms.Label lblLongitude;
        private Renvaren.Controls.NumericUpDown.NumericUpDown edtLatitude;
        private Renvaren.Controls.NumericUpDown.NumericUpDown edtLongitude;
    }
}
