namespace IrisPda.UI
{
    public partial class fmCultivation
    {
        private void InitializeComponent()
        {
            components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resource = new global::System.ComponentModel.ComponentResourceManager(typeof(fmCultivation));
            rowTemplate1 = new global::Renvaren.Controls.AdvancedList.RowTemplate();
            crCultno = new global::Renvaren.Controls.AdvancedList.TextCell();
            crCultStatusName = new global::Renvaren.Controls.AdvancedList.TextCell();
            crCultStatusDate = new global::Renvaren.Controls.AdvancedList.TextCell();
            crPlaceName = new global::Renvaren.Controls.AdvancedList.TextCell();
            crSelect = new global::Renvaren.Controls.AdvancedList.ButtonCell();
            dviAccDetDate = new global::Renvaren.Controls.DetailView.ItemDateTime();
            mnuContext = new global::System.Windows.Forms.ContextMenu();
            mnuHelp = new global::System.Windows.Forms.MenuItem();
            mnuBack = new global::System.Windows.Forms.MenuItem();
            alCultivations = new global::Renvaren.Controls.AdvancedList.AdvancedList();
            dvAccession = new global::Renvaren.Controls.DetailView.DetailView();
            dviAccFamilyName = new global::Renvaren.Controls.DetailView.ItemTextBox();
            dviDetLevelName = new global::Renvaren.Controls.DetailView.ItemTextBox();
            dvCultivation = new global::Renvaren.Controls.DetailView.DetailView();
            dvcItemAccNoFull = new global::Renvaren.Controls.DetailView.ItemTextBox();
            dvcCultSpecimenCount = new global::Renvaren.Controls.DetailView.ItemComboBox();
            dvcCultPlaceId = new global::Renvaren.Controls.DetailView.ItemAdvancedComboBox();
            itemTemplate1 = new global::Renvaren.Controls.AdvancedComboBox.ItemTemplate();
            textCell3 = new global::Renvaren.Controls.AdvancedComboBox.TextCell();
            textCell4 = new global::Renvaren.Controls.AdvancedComboBox.TextCell();
            itemTemplate2 = new global::Renvaren.Controls.AdvancedComboBox.ItemTemplate();
            textCell5 = new global::Renvaren.Controls.AdvancedComboBox.TextCell();
            itemTemplate3 = new global::Renvaren.Controls.AdvancedComboBox.ItemTemplate();
            textCell11 = new global::Renvaren.Controls.AdvancedComboBox.TextCell();
            textCell12 = new global::Renvaren.Controls.AdvancedComboBox.TextCell();
            dvcItemCultPlaceCode = new global::Renvaren.Controls.DetailView.ItemTextBox();
            dvcCondition = new global::Renvaren.Controls.DetailView.ItemComboBox();
            dvcCultStatusId = new global::Renvaren.Controls.DetailView.ItemAdvancedComboBox();
            itemTemplate4 = new global::Renvaren.Controls.AdvancedComboBox.ItemTemplate();
            textCell13 = new global::Renvaren.Controls.AdvancedComboBox.TextCell();
            itemTemplate5 = new global::Renvaren.Controls.AdvancedComboBox.ItemTemplate();
            textCell14 = new global::Renvaren.Controls.AdvancedComboBox.TextCell();
            dvcCultStatusDateTime = new global::Renvaren.Controls.DetailView.ItemUIDateTime();
            dvcCultLabelType = new global::Renvaren.Controls.DetailView.ItemComboBox();
            dvcCultLabelCount = new global::Renvaren.Controls.DetailView.ItemNumeric();
            dvcCultLabelStatus = new global::Renvaren.Controls.DetailView.ItemComboBox();
            dvcCultLabelType2 = new global::Renvaren.Controls.DetailView.ItemComboBox();
            dvcCultLabelCount2 = new global::Renvaren.Controls.DetailView.ItemNumeric();
            dvcCultLabelStatus2 = new global::Renvaren.Controls.DetailView.ItemComboBox();
            dvcCultComment = new global::Renvaren.Controls.DetailView.ItemTextBox();
            dvcCultNo = new global::Renvaren.Controls.DetailView.ItemNumeric();
            dvcCultPageDetails = new global::Renvaren.Controls.DetailView.ItemPageBreak();
            dvcCultHeight = new ItemLinkButton();
            dvcCultTrunks = new global::Renvaren.Controls.DetailView.ItemNumeric();
            dvcCultStemGirth = new ItemLinkButton();
            dvcCultStemDiam = new ItemLinkButton();
            dvcCultCrownN = new ItemLinkButton();
            dvcCultCrownS = new ItemLinkButton();
            dvcCultCrownE = new ItemLinkButton();
            dvcCultCrownW = new ItemLinkButton();
            dvcCultPageMeasurements = new global::Renvaren.Controls.DetailView.ItemPageBreak();
            dvcPropMaterial = new global::Renvaren.Controls.DetailView.ItemComboBox();
            dvcPropQuantity = new global::Renvaren.Controls.DetailView.ItemComboBox();
            dvcPropTreatment = new global::Renvaren.Controls.DetailView.ItemComboBox();
            dvcPropEnvironment = new global::Renvaren.Controls.DetailView.ItemComboBox();
            dvcPropMedium = new global::Renvaren.Controls.DetailView.ItemComboBox();
            dvcPropContainer = new global::Renvaren.Controls.DetailView.ItemComboBox();
            dvcPropDuration = new global::Renvaren.Controls.DetailView.ItemComboBox();
            dvcPropFailure = new global::Renvaren.Controls.DetailView.ItemComboBox();
            dvcPropComment = new global::Renvaren.Controls.DetailView.ItemTextBox();
            dvcCultPagePropagation = new global::Renvaren.Controls.DetailView.ItemPageBreak();
            SIZEL14 = new global::Renvaren.Controls.AdvancedComboBox.ItemTemplate();
            textCell6 = new global::Renvaren.Controls.AdvancedComboBox.TextCell();
            textCell7 = new global::Renvaren.Controls.AdvancedComboBox.TextCell();
            SIZEL12 = new global::Renvaren.Controls.AdvancedComboBox.ItemTemplate();
            textCell8 = new global::Renvaren.Controls.AdvancedComboBox.TextCell();
            SIZEL14A = new global::Renvaren.Controls.AdvancedComboBox.ItemTemplate();
            textCell9 = new global::Renvaren.Controls.AdvancedComboBox.TextCell();
            textCell10 = new global::Renvaren.Controls.AdvancedComboBox.TextCell();
            SIZE14 = new global::Renvaren.Controls.AdvancedComboBox.ItemTemplate();
            textCell1 = new global::Renvaren.Controls.AdvancedComboBox.TextCell();
            SIZE12 = new global::Renvaren.Controls.AdvancedComboBox.ItemTemplate();
            textCell2 = new global::Renvaren.Controls.AdvancedComboBox.TextCell();
            pnlPhotos = new global::System.Windows.Forms.Panel();
            btnStartStopGps = new global::Renvaren.Controls.OutlookControls.ImageButton();
            btnGpsAccept = new global::Renvaren.Controls.OutlookControls.ImageButton();
            lblGPSMeters = new global::System.Windows.Forms.Label();
            lblCoordLong = new global::System.Windows.Forms.Label();
            lblCoordLat = new global::System.Windows.Forms.Label();
            pnlAccessionHeading = new global::System.Windows.Forms.Panel();
            tpTaxonName = new global::Renvaren.Controls.CommonControls.TouchPanel();
            lblTaxonName = new global::System.Windows.Forms.Label();
            button5 = new global::System.Windows.Forms.Button();
            button6 = new global::System.Windows.Forms.Button();
            label18 = new global::System.Windows.Forms.Label();
            progressBar2 = new global::System.Windows.Forms.ProgressBar();
            label19 = new global::System.Windows.Forms.Label();
            label20 = new global::System.Windows.Forms.Label();
            cmnuPhoto = new global::System.Windows.Forms.ContextMenu();
            mnuPhotoEdit = new global::System.Windows.Forms.MenuItem();
            mnuPhotoView = new global::System.Windows.Forms.MenuItem();
            mnuPhotoRemove = new global::System.Windows.Forms.MenuItem();
            rtcMain = new global::Renvaren.Controls.CommonControls.TabControl();
            rtpAccession = new global::Renvaren.Controls.CommonControls.TabPage();
            rtpCultivation = new global::Renvaren.Controls.CommonControls.TabPage();
            rtpImages = new global::Renvaren.Controls.CommonControls.TabPage();
            rtpMap = new global::Renvaren.Controls.CommonControls.TabPage();
            pnlMapEditTrack = new global::System.Windows.Forms.Panel();
            cbMapMovePrecision = new global::Renvaren.Controls.ScrollBar.HScrollBar();
            cbmTrack = new global::Renvaren.Controls.ScrollBar.ScrollBarTrack();
            cbmThumb = new global::Renvaren.Controls.ScrollBar.ScrollBarThumb();
            pnlMapEditContainer = new global::System.Windows.Forms.Panel();
            pnlMapEdit = new global::System.Windows.Forms.Panel();
            btnMapMoveNorth = new global::Renvaren.Controls.OutlookControls.ImageButton();
            btnMapMoveSouth = new global::Renvaren.Controls.OutlookControls.ImageButton();
            lblMapMovePrecision = new global::System.Windows.Forms.Label();
            btnMapMoveEast = new global::Renvaren.Controls.OutlookControls.ImageButton();
            btnMapMoveWest = new global::Renvaren.Controls.OutlookControls.ImageButton();
            rtpGPS = new global::Renvaren.Controls.CommonControls.TabPage();
            tabControl1 = new global::Renvaren.Controls.CommonControls.TabControl();
            tpLocationGPS = new global::Renvaren.Controls.CommonControls.TabPage();
            pbGPSquality = new global::Renvaren.Controls.ProgressBar.ProgressBar();
            lblGPSsat = new global::System.Windows.Forms.Label();
            gpLocationMAP = new global::Renvaren.Controls.CommonControls.TabPage();
            imgMap = new global::Renvaren.Controls.ImageBox.ImageBox();
            pnlGpsHeader = new global::System.Windows.Forms.Panel();
            edtGPSAltitude = new global::Renvaren.Controls.NumericUpDown.NumericUpDown();
            btnEditAltitude = new global::Renvaren.Controls.NumericUpDown.SpinButton();
            edtAltitude = new global::Renvaren.Controls.NumericUpDown.NumericUpDown();
            btnEditLong = new global::Renvaren.Controls.NumericUpDown.SpinButton();
            btnEditLat = new global::Renvaren.Controls.NumericUpDown.SpinButton();
            lblGpsPlaceName = new global::System.Windows.Forms.Label();
            lblGpsCultNo = new global::System.Windows.Forms.Label();
            label1 = new global::System.Windows.Forms.Label();
            edtGPSLong = new global::Renvaren.Controls.NumericUpDown.NumericUpDown();
            edtGPSLat = new global::Renvaren.Controls.NumericUpDown.NumericUpDown();
            edtCoordLongDD = new global::Renvaren.Controls.NumericUpDown.NumericUpDown();
            lblGPSLocation = new global::System.Windows.Forms.Label();
            edtCoordLatDD = new global::Renvaren.Controls.NumericUpDown.NumericUpDown();
            label6 = new global::System.Windows.Forms.Label();
            lblCoord = new global::System.Windows.Forms.Label();
            lblAltitude = new global::System.Windows.Forms.Label();
            mainToolbar = new global::Renvaren.Controls.CommonControls.ToolbarControl();
            tbBack = new global::Renvaren.Controls.CommonControls.ToolbarItem();
            tbKeyboard = new global::Renvaren.Controls.CommonControls.ToolbarItem();
            tbSave = new global::Renvaren.Controls.CommonControls.ToolbarItem();
            tbEdit = new global::Renvaren.Controls.CommonControls.ToolbarItem();
            tbZoomin = new global::Renvaren.Controls.CommonControls.ToolbarItem();
            tbZoomout = new global::Renvaren.Controls.CommonControls.ToolbarItem();
            tbCanceledit = new global::Renvaren.Controls.CommonControls.ToolbarItem();
            tbCommitedit = new global::Renvaren.Controls.CommonControls.ToolbarItem();
            tbEditmapmarker = new global::Renvaren.Controls.CommonControls.ToolbarItem();
            tbShowMarkersnearby = new global::Renvaren.Controls.CommonControls.ToolbarItem();
            tbHideMarkersnearby = new global::Renvaren.Controls.CommonControls.ToolbarItem();
            tbPrior = new global::Renvaren.Controls.CommonControls.ToolbarItem();
            tbNext = new global::Renvaren.Controls.CommonControls.ToolbarItem();
            tbPhoto = new global::Renvaren.Controls.CommonControls.ToolbarItem();
            tbImage = new global::Renvaren.Controls.CommonControls.ToolbarItem();
            tbAdd = new global::Renvaren.Controls.CommonControls.ToolbarItem();
            tbAddToTask = new global::Renvaren.Controls.CommonControls.ToolbarItem();
            tbCalcAzimuth = new global::Renvaren.Controls.CommonControls.ToolbarItem();
            mainKeyboard = new global::Renvaren.Controls.KeyboardPro.KeyboardPro(this, components);
            mnuMapGoogleHyb = new global::System.Windows.Forms.MenuItem();
            vScrollBar1 = new global::Renvaren.Controls.ScrollBar.VScrollBar();
            timerKeepAlive = new global::System.Windows.Forms.Timer();
            toolTip1 = new global::Renvaren.Controls.OutlookControls.ToolTip();
            pnlKeyboard = new global::System.Windows.Forms.Panel();

            ((global::System.ComponentModel.ISupportInitialize)(btnStartStopGps)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(btnGpsAccept)).BeginInit();
            pnlAccessionHeading.SuspendLayout();
            tpTaxonName.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(rtcMain)).BeginInit();
            rtcMain.SuspendLayout();
            rtpAccession.SuspendLayout();
            rtpCultivation.SuspendLayout();
            rtpImages.SuspendLayout();
            rtpMap.SuspendLayout();
            pnlMapEditTrack.SuspendLayout();
            pnlMapEditContainer.SuspendLayout();
            pnlMapEdit.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(btnMapMoveNorth)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(btnMapMoveSouth)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(btnMapMoveEast)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(btnMapMoveWest)).BeginInit();
            rtpGPS.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(tabControl1)).BeginInit();
            tabControl1.SuspendLayout();
            tpLocationGPS.SuspendLayout();
            gpLocationMAP.SuspendLayout();
            pnlGpsHeader.SuspendLayout();
            SuspendLayout();
            // 
            // rowTemplate1
            // 
            rowTemplate1.CellTemplates.Add(crCultno);
            rowTemplate1.CellTemplates.Add(crCultStatusName);
            rowTemplate1.CellTemplates.Add(crCultStatusDate);
            rowTemplate1.CellTemplates.Add(crPlaceName);
            rowTemplate1.CellTemplates.Add(crSelect);
            rowTemplate1.Height = 38;
            rowTemplate1.Name = "rowTemplate1";
            // 
            // crCultno
            // 
            crCultno.Alignment = global::Renvaren.Controls.AdvancedList.Alignment.TopRight;
            crCultno.CellSource.ColumnName = "CultNo";
            crCultno.DesignName = "crCultno";
            crCultno.Location = new System.Drawing.Point(0, 2);
            crCultno.Name = "crCultno";
            crCultno.Size = new System.Drawing.Size(-1, 14);
            // 
            // crCultStatusName
            // 
            crCultStatusName.Alignment = global::Renvaren.Controls.AdvancedList.Alignment.TopLeft;
            crCultStatusName.Anchor = (global::System.Windows.Forms.AnchorStyles.Top | (global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right));
            crCultStatusName.CellSource.ColumnName = "CultStatusName";
            crCultStatusName.DesignName = "crCultStatusName";
            crCultStatusName.Location = new System.Drawing.Point(0, 2);
            crCultStatusName.Name = "crCultStatusName";
            crCultStatusName.Size = new System.Drawing.Size(215, 14);
            // 
            // crCultStatusDate
            // 
            crCultStatusDate.Alignment = global::Renvaren.Controls.AdvancedList.Alignment.TopCenter;
            crCultStatusDate.Anchor = (global::System.Windows.Forms.AnchorStyles.Top | (global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right));
            crCultStatusDate.CellSource.ColumnName = "CultStatusDateTimeString";
            crCultStatusDate.DesignName = "crCultStatusDate";
            crCultStatusDate.Location = new System.Drawing.Point(0, 2);
            crCultStatusDate.Name = "crCultStatusDate";
            crCultStatusDate.Size = new System.Drawing.Size(215, 14);
            // 
            // crPlaceName
            // 
            crPlaceName.AutoHeight = true;
            crPlaceName.CellSource.ColumnName = "PlaceName";
            crPlaceName.DesignName = "crPlaceName";
            crPlaceName.Location = new System.Drawing.Point(0, 16);
            crPlaceName.Size = new System.Drawing.Size(215, 20);
            crPlaceName.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            // 
            // crSelect
            // 
            crSelect.Anchor = (global::System.Windows.Forms.AnchorStyles.Top | (global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right));
            crSelect.BorderColor = global::System.Drawing.Color.Transparent;
            crSelect.DesignName = "crSelect";
            crSelect.ImageAlignment = global::Renvaren.Controls.AdvancedList.Alignment.TopCenter;
            crSelect.Location = new System.Drawing.Point(216, 0);
            crSelect.PressedBackColor = global::System.Drawing.Color.Transparent;
            crSelect.PressedBorderColor = global::System.Drawing.Color.Transparent;
            crSelect.Selectable = true;
            crSelect.Size = new System.Drawing.Size(24, 38);
            // 
            // dviAccDetDate
            // 
            dviAccDetDate.CalendarTitleVistaStyle = true;
            dviAccDetDate.DataMember = "DetDateTime";
            dviAccDetDate.DateTimeStyle = global::Renvaren.Controls.DetailView.RenvarenDateTimePickerStyle.DateTimePicker;
            dviAccDetDate.Height = 21;
            dviAccDetDate.ItemBorder = global::Renvaren.Controls.DetailView.ItemBorder.None;
            dviAccDetDate.Label = "Date";
            dviAccDetDate.LabelAlignment = global::System.Windows.Forms.HorizontalAlignment.Left;
            dviAccDetDate.LabelFont = new System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular);
            dviAccDetDate.LabelForeColor = global::System.Drawing.Color.DarkGray;
            dviAccDetDate.LineAlign = global::Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            dviAccDetDate.Name = "dviAccDetDate";
            dviAccDetDate.Style = global::Renvaren.Controls.DetailView.RenvarenItemStyle.Normal;
            dviAccDetDate.TextBackColor = global::System.Drawing.Color.LightGray;
            dviAccDetDate.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            dviAccDetDate.Visible = false;

            // 
            // mnuContext
            // 
            mnuContext.MenuItems.Add(mnuHelp);
            mnuContext.MenuItems.Add(mnuBack);
            mnuContext.Popup += new global::System.EventHandler(mnuContext_Popup);
            // 
            // mnuHelp
            // 
            mnuHelp.Text = "Help";
            mnuHelp.Click += new global::System.EventHandler(mnuHelp_Click);
            // 
            // mnuBack
            // 
            mnuBack.Text = "Back to search";
            mnuBack.Click += new global::System.EventHandler(mnuBack_Click);
            // 
            // alCultivations
            // 
            alCultivations.DataRows.Clear();
            alCultivations.Dock = global::System.Windows.Forms.DockStyle.Fill;
            alCultivations.GridColor = global::System.Drawing.Color.Gainsboro;
            alCultivations.Location = new System.Drawing.Point(0, 92);
            alCultivations.Name = "alCultivations";
            alCultivations.Size = new System.Drawing.Size(240, 102);
            alCultivations.TabIndex = 44;
            alCultivations.Templates.Add(rowTemplate1);
            alCultivations.TouchScrolling = true;
            alCultivations.ButtonClick += new global::Renvaren.Controls.AdvancedList.ButtonEventHandler(alCultivations_ButtonClick);
            alCultivations.LinkClick += new global::Renvaren.Controls.AdvancedList.LinkEventHandler(alCultivations_LinkClick);
            // 
            // dvAccession
            // 
            dvAccession.DisabledForeColor = global::System.Drawing.Color.DimGray;
            dvAccession.Dock = global::System.Windows.Forms.DockStyle.Top;
            dvAccession.Items.Add(dviAccFamilyName);
            dvAccession.Items.Add(dviDetLevelName);
            dvAccession.Items.Add(dviAccDetDate);
            dvAccession.LabelWidth = 55;
            dvAccession.Location = new System.Drawing.Point(0, 0);
            dvAccession.Name = "dvAccession";
            dvAccession.Size = new System.Drawing.Size(240, 92);
            dvAccession.TabIndex = 16;
            dvAccession.UseClickVisualize = true;
            dvAccession.ItemChanged += new global::Renvaren.Controls.DetailView.ItemEventHandler(dvAccession_ItemChanged);
            // 
            // dviAccFamilyName
            // 
            dviAccFamilyName.DataMember = "FamilyName";
            dviAccFamilyName.Enabled = false;
            dviAccFamilyName.Height = 21;
            dviAccFamilyName.ItemBorder = global::Renvaren.Controls.DetailView.ItemBorder.None;
            dviAccFamilyName.Label = "Family";
            dviAccFamilyName.LabelAlignment = global::System.Windows.Forms.HorizontalAlignment.Left;
            dviAccFamilyName.LabelFont = new System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular);
            dviAccFamilyName.LabelForeColor = global::System.Drawing.Color.DarkGray;
            dviAccFamilyName.LineAlign = global::Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            dviAccFamilyName.Name = "dviAccFamilyName";
            dviAccFamilyName.Style = global::Renvaren.Controls.DetailView.RenvarenItemStyle.Normal;
            dviAccFamilyName.TextBackColor = global::System.Drawing.Color.LightGray;
            dviAccFamilyName.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            // 
            // dviDetLevelName
            // 
            dviDetLevelName.DataMember = "DetLevelName";
            dviDetLevelName.Enabled = false;
            dviDetLevelName.Height = 21;
            dviDetLevelName.ItemBorder = global::Renvaren.Controls.DetailView.ItemBorder.None;
            dviDetLevelName.Label = "Determination level";
            dviDetLevelName.LabelAlignment = global::System.Windows.Forms.HorizontalAlignment.Left;
            dviDetLevelName.LabelFont = new System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular);
            dviDetLevelName.LabelForeColor = global::System.Drawing.Color.DarkGray;
            dviDetLevelName.LineAlign = global::Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            dviDetLevelName.Name = "dviDetLevelName";
            dviDetLevelName.Style = global::Renvaren.Controls.DetailView.RenvarenItemStyle.Normal;
            dviDetLevelName.TextBackColor = global::System.Drawing.Color.LightGray;
            dviDetLevelName.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            // 
            // dvCultivation
            // 
            dvCultivation.AutoValidate = global::System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            dvCultivation.BackColor = global::System.Drawing.SystemColors.Window;
            dvCultivation.DisabledForeColor = global::System.Drawing.Color.DimGray;
            dvCultivation.Dock = global::System.Windows.Forms.DockStyle.Fill;
            dvCultivation.Items.Add(dvcItemAccNoFull);
            dvCultivation.Items.Add(dvcCultSpecimenCount);
            dvCultivation.Items.Add(dvcCultPlaceId);
            dvCultivation.Items.Add(dvcItemCultPlaceCode);
            dvCultivation.Items.Add(dvcCondition);
            dvCultivation.Items.Add(dvcCultStatusId);
            dvCultivation.Items.Add(dvcCultStatusDateTime);
            dvCultivation.Items.Add(dvcCultLabelType);
            dvCultivation.Items.Add(dvcCultLabelCount);
            dvCultivation.Items.Add(dvcCultLabelStatus);
            dvCultivation.Items.Add(dvcCultLabelType2);
            dvCultivation.Items.Add(dvcCultLabelCount2);
            dvCultivation.Items.Add(dvcCultLabelStatus2);
            dvCultivation.Items.Add(dvcCultComment);
            dvCultivation.Items.Add(dvcCultNo);
            dvCultivation.Items.Add(dvcCultPageDetails);
            dvCultivation.Items.Add(dvcCultHeight);
            dvCultivation.Items.Add(dvcCultTrunks);
            dvCultivation.Items.Add(dvcCultStemGirth);
            dvCultivation.Items.Add(dvcCultStemDiam);
            dvCultivation.Items.Add(dvcCultCrownN);
            dvCultivation.Items.Add(dvcCultCrownS);
            dvCultivation.Items.Add(dvcCultCrownE);
            dvCultivation.Items.Add(dvcCultCrownW);
            dvCultivation.Items.Add(dvcCultPageMeasurements);
            dvCultivation.Items.Add(dvcPropMaterial);
            dvCultivation.Items.Add(dvcPropQuantity);
            dvCultivation.Items.Add(dvcPropTreatment);
            dvCultivation.Items.Add(dvcPropEnvironment);
            dvCultivation.Items.Add(dvcPropMedium);
            dvCultivation.Items.Add(dvcPropContainer);
            dvCultivation.Items.Add(dvcPropDuration);
            dvCultivation.Items.Add(dvcPropFailure);
            dvCultivation.Items.Add(dvcPropComment);
            dvCultivation.Items.Add(dvcCultPagePropagation);
            dvCultivation.LabelWidth = 37;
            dvCultivation.Location = new System.Drawing.Point(0, 0);
            dvCultivation.Name = "dvCultivation";
            dvCultivation.PagingStyle = global::Renvaren.Controls.DetailView.RenvarenPageStyle.Buttons;
            dvCultivation.Size = new System.Drawing.Size(240, 194);
            dvCultivation.TabIndex = 39;
            dvCultivation.TabStop = false;
            dvCultivation.TouchScrolling = true;
            dvCultivation.UseClickVisualize = true;
            dvCultivation.ItemClick += new global::Renvaren.Controls.DetailView.ItemEventHandler(dvCultivation_ItemClick);
            dvCultivation.ItemGotFocus += new global::Renvaren.Controls.DetailView.ItemEventHandler(dvCultivation_ItemGotFocus);
            dvCultivation.ItemValidating += new global::Renvaren.Controls.DetailView.ItemValidatingEventHandler(dvCultivation_ItemValidating);
            dvCultivation.ItemChanged += new global::Renvaren.Controls.DetailView.ItemEventHandler(dvCultivation_ItemChanged);
            // 
            // dvcItemAccNoFull
            // 
            dvcItemAccNoFull.AutoHeight = true;
            dvcItemAccNoFull.DataMember = "ItemAccNoFull";
            dvcItemAccNoFull.Height = 27;
            dvcItemAccNoFull.ItemBorder = global::Renvaren.Controls.DetailView.ItemBorder.None;
            dvcItemAccNoFull.ItemWidth = 125;
            dvcItemAccNoFull.Label = "Item no";
            dvcItemAccNoFull.LabelAlignment = global::System.Windows.Forms.HorizontalAlignment.Left;
            dvcItemAccNoFull.LabelFont = new System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular);
            dvcItemAccNoFull.LabelForeColor = global::System.Drawing.Color.Gray;
            dvcItemAccNoFull.LabelHeight = 24;
            dvcItemAccNoFull.LineAlign = global::Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            dvcItemAccNoFull.Name = "dvcItemAccNoFull";
            dvcItemAccNoFull.ReadOnly = true;
            dvcItemAccNoFull.Style = global::Renvaren.Controls.DetailView.RenvarenItemStyle.Normal;
            dvcItemAccNoFull.TextBackColor = global::System.Drawing.Color.LightGray;
            dvcItemAccNoFull.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            // 
            // dvcCultSpecimenCount
            // 
            dvcCultSpecimenCount.DataMember = "SpecimenCount";
            dvcCultSpecimenCount.Height = 26;
            dvcCultSpecimenCount.ItemBorder = global::Renvaren.Controls.DetailView.ItemBorder.None;
            dvcCultSpecimenCount.Label = "No. specimens";
            dvcCultSpecimenCount.LabelAlignment = global::System.Windows.Forms.HorizontalAlignment.Left;
            dvcCultSpecimenCount.LabelFont = new System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular);
            dvcCultSpecimenCount.LabelForeColor = global::System.Drawing.Color.DarkGray;
            dvcCultSpecimenCount.LabelHeight = 24;
            dvcCultSpecimenCount.LineAlign = global::Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            dvcCultSpecimenCount.Name = "dvcCultSpecimenCount";
            dvcCultSpecimenCount.NewLine = false;
            dvcCultSpecimenCount.Style = global::Renvaren.Controls.DetailView.RenvarenItemStyle.Normal;
            dvcCultSpecimenCount.TextBackColor = global::System.Drawing.Color.LightGray;
            dvcCultSpecimenCount.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            // 
            // dvcCultPlaceId
            // 
            dvcCultPlaceId.AlternateTemplateIndex = 2;
            dvcCultPlaceId.CancelButtonVisible = true;
            dvcCultPlaceId.DataMember = "Placeid";
            dvcCultPlaceId.DisplayMember = "PlaceName";
            dvcCultPlaceId.FullScreenList = true;
            dvcCultPlaceId.Height = 21;
            dvcCultPlaceId.ItemBorder = global::Renvaren.Controls.DetailView.ItemBorder.None;
            dvcCultPlaceId.Label = "Garden location";
            dvcCultPlaceId.LabelAlignment = global::System.Windows.Forms.HorizontalAlignment.Left;
            dvcCultPlaceId.LabelFont = new System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular);
            dvcCultPlaceId.LabelForeColor = global::System.Drawing.Color.DarkGray;
            dvcCultPlaceId.LabelHeight = 24;
            dvcCultPlaceId.LineAlign = global::Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            dvcCultPlaceId.Name = "dvcCultPlaceId";
            dvcCultPlaceId.Style = global::Renvaren.Controls.DetailView.RenvarenItemStyle.Normal;
            dvcCultPlaceId.Templates.Add(itemTemplate1);
            dvcCultPlaceId.Templates.Add(itemTemplate2);
            dvcCultPlaceId.Templates.Add(itemTemplate3);
            dvcCultPlaceId.TextBackColor = global::System.Drawing.Color.LightGray;
            dvcCultPlaceId.TextBoxTemplateIndex = 1;
            dvcCultPlaceId.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            dvcCultPlaceId.TouchScrolling = true;
            // 
            // itemTemplate1
            // 
            itemTemplate1.CellTemplates.Add(textCell3);
            itemTemplate1.CellTemplates.Add(textCell4);
            itemTemplate1.Height = 32;
            itemTemplate1.Name = "itemTemplate1";
            // 
            // textCell3
            // 
            textCell3.CellSource.ColumnIndex = 2;
            textCell3.DesignName = "textCell3";
            textCell3.Location = new System.Drawing.Point(0, 0);
            textCell3.Size = new System.Drawing.Size(-1, 13);
            // 
            // textCell4
            // 
            textCell4.CellSource.ColumnIndex = 3;
            textCell4.DesignName = "textCell4";
            textCell4.Location = new System.Drawing.Point(0, 13);
            textCell4.Selectable = true;
            textCell4.Size = new System.Drawing.Size(-1, 21);
            textCell4.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            // 
            // itemTemplate2
            // 
            itemTemplate2.CellTemplates.Add(textCell5);
            itemTemplate2.Height = 19;
            itemTemplate2.Name = "itemTemplate2";
            // 
            // textCell5
            // 
            textCell5.CellSource.ColumnIndex = 3;
            textCell5.DesignName = "textCell5";
            textCell5.Location = new System.Drawing.Point(0, 0);
            textCell5.Size = new System.Drawing.Size(-1, 21);
            textCell5.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            // 
            // itemTemplate3
            // 
            itemTemplate3.CellTemplates.Add(textCell11);
            itemTemplate3.CellTemplates.Add(textCell12);
            itemTemplate3.Height = 32;
            itemTemplate3.Name = "itemTemplate3";
            // 
            // textCell11
            // 
            textCell11.BackColor = global::System.Drawing.Color.LightGray;
            textCell11.CellSource.ColumnIndex = 2;
            textCell11.DesignName = "textCell11";
            textCell11.Location = new System.Drawing.Point(0, 0);
            textCell11.Size = new System.Drawing.Size(-1, 13);
            // 
            // textCell12
            // 
            textCell12.BackColor = global::System.Drawing.Color.LightGray;
            textCell12.CellSource.ColumnIndex = 3;
            textCell12.DesignName = "textCell12";
            textCell12.Location = new System.Drawing.Point(0, 13);
            textCell12.Size = new System.Drawing.Size(-1, 21);
            textCell12.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);

            // 
            // dvcItemCultPlaceCode
            //
            dvcItemCultPlaceCode.AutoHeight = true;
            dvcItemCultPlaceCode.DataMember = "PlaceCode";
            dvcItemCultPlaceCode.Height = 27;
            dvcItemCultPlaceCode.ItemBorder = global::Renvaren.Controls.DetailView.ItemBorder.None;
            dvcItemCultPlaceCode.ItemWidth = 125;
            dvcItemCultPlaceCode.Label = "Location code";
            dvcItemCultPlaceCode.LabelAlignment = global::System.Windows.Forms.HorizontalAlignment.Left;
            dvcItemCultPlaceCode.LabelFont = new System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular);
            dvcItemCultPlaceCode.LabelForeColor = global::System.Drawing.Color.DarkGray;
            dvcItemCultPlaceCode.LabelHeight = 24;
            dvcItemCultPlaceCode.LineAlign = global::Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            dvcItemCultPlaceCode.Name = "dvcItemCultPlaceCode";
            dvcItemCultPlaceCode.ReadOnly = true;
            dvcItemCultPlaceCode.Style = global::Renvaren.Controls.DetailView.RenvarenItemStyle.Normal;
            dvcItemCultPlaceCode.TextBackColor = global::System.Drawing.Color.LightGray;
            dvcItemCultPlaceCode.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            // 
            // dvcCondition
            // 
            dvcCondition.DataMember = "Condition";
            dvcCondition.DropDownStyle = global::Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
            dvcCondition.ErrorBackground = global::Renvaren.Controls.DetailView.ErrorBackground.ControlBackColor;
            dvcCondition.Height = 26;
            dvcCondition.ItemBorder = global::Renvaren.Controls.DetailView.ItemBorder.None;
            dvcCondition.Label = "Condition";
            dvcCondition.LabelAlignment = global::System.Windows.Forms.HorizontalAlignment.Left;
            dvcCondition.LabelFont = new System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular);
            dvcCondition.LabelForeColor = global::System.Drawing.Color.DarkGray;
            dvcCondition.LabelHeight = 24;
            dvcCondition.LineAlign = global::Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            dvcCondition.Name = "dvcCondition";
            dvcCondition.NewLine = false;
            dvcCondition.Style = global::Renvaren.Controls.DetailView.RenvarenItemStyle.Normal;
            dvcCondition.TextBackColor = global::System.Drawing.Color.LightGray;
            dvcCondition.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            //
            // dvcCultStatusId
            //
            dvcCultStatusId.CancelButtonVisible = true;
            dvcCultStatusId.DataMember = "CultStatusId";
            dvcCultStatusId.DisplayMember = "CultStatusName";
            dvcCultStatusId.ErrorBackground = global::Renvaren.Controls.DetailView.ErrorBackground.ControlBackColor;
            dvcCultStatusId.FullScreenList = true;
            dvcCultStatusId.Height = 21;
            dvcCultStatusId.ItemBorder = global::Renvaren.Controls.DetailView.ItemBorder.None;
            dvcCultStatusId.ItemWidth = 125;
            dvcCultStatusId.Label = "Status";
            dvcCultStatusId.LabelAlignment = global::System.Windows.Forms.HorizontalAlignment.Left;
            dvcCultStatusId.LabelFont = new System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular);
            dvcCultStatusId.LabelForeColor = global::System.Drawing.Color.DarkGray;
            dvcCultStatusId.LabelHeight = 24;
            dvcCultStatusId.LineAlign = global::Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            dvcCultStatusId.Name = "dvcCultStatusId";
            dvcCultStatusId.Style = global::Renvaren.Controls.DetailView.RenvarenItemStyle.Normal;
            dvcCultStatusId.Templates.Add(itemTemplate4);
            dvcCultStatusId.Templates.Add(itemTemplate5);
            dvcCultStatusId.TextBackColor = global::System.Drawing.Color.LightGray;
            dvcCultStatusId.TextBoxTemplateIndex = 1;
            dvcCultStatusId.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            dvcCultStatusId.TouchScrolling = true;
            dvcCultStatusId.ValueMember = "CultStatusId";
            // 
            // itemTemplate4
            // 
            itemTemplate4.CellTemplates.Add(textCell13);
            itemTemplate4.Height = 26;
            itemTemplate4.Name = "itemTemplate4";
            // 
            // textCell13
            // 
            textCell13.CellSource.ColumnIndex = 1;
            textCell13.DesignName = "textCell13";
            textCell13.Location = new System.Drawing.Point(0, 0);
            textCell13.Selectable = true;
            textCell13.Size = new System.Drawing.Size(-1, 26);
            textCell13.TextFont = new System.Drawing.Font("Tahoma", 14F, global::System.Drawing.FontStyle.Regular);
            // 
            // itemTemplate5
            // 
            itemTemplate5.CellTemplates.Add(textCell14);
            itemTemplate5.Height = 19;
            itemTemplate5.Name = "itemTemplate5";
            // 
            // textCell14
            // 
            textCell14.CellSource.ColumnIndex = 1;
            textCell14.DesignName = "textCell14";
            textCell14.Location = new System.Drawing.Point(0, 0);
            textCell14.Size = new System.Drawing.Size(-1, 19);
            textCell14.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            // 
            // dvcCultStatusDateTime
            // 
            dvcCultStatusDateTime.DataMember = "CultStatusDateTime";
            dvcCultStatusDateTime.DateTimeStyle = global::Renvaren.Controls.DetailView.RenvarenDateTimePickerStyle.DateTimePicker;
            dvcCultStatusDateTime.Height = 21;
            dvcCultStatusDateTime.ItemBorder = global::Renvaren.Controls.DetailView.ItemBorder.None;
            dvcCultStatusDateTime.Label = "Date";
            dvcCultStatusDateTime.LabelAlignment = global::System.Windows.Forms.HorizontalAlignment.Left;
            dvcCultStatusDateTime.LabelFont = new System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular);
            dvcCultStatusDateTime.LabelForeColor = global::System.Drawing.Color.DarkGray;
            dvcCultStatusDateTime.LabelHeight = 24;
            dvcCultStatusDateTime.LineAlign = global::Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            dvcCultStatusDateTime.MaxDate = new global::System.DateTime(9999, 12, 31, 23, 59, 59, 0);
            dvcCultStatusDateTime.MinDate = new global::System.DateTime(((long)(0)));
            dvcCultStatusDateTime.Name = "dvcCultStatusDateTime";
            dvcCultStatusDateTime.NewLine = false;
            dvcCultStatusDateTime.Style = global::Renvaren.Controls.DetailView.RenvarenItemStyle.Normal;
            dvcCultStatusDateTime.TextBackColor = global::System.Drawing.Color.LightGray;
            dvcCultStatusDateTime.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            // 
            // dvcCultLabelType
            // 
            dvcCultLabelType.DataMember = "LabelType";
            dvcCultLabelType.DisplayMember = "LabelName";
            dvcCultLabelType.DropDownStyle = global::Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
            dvcCultLabelType.Height = 21;
            dvcCultLabelType.ItemBorder = global::Renvaren.Controls.DetailView.ItemBorder.None;
            dvcCultLabelType.Label = "Plant labels";
            dvcCultLabelType.LabelAlignment = global::System.Windows.Forms.HorizontalAlignment.Left;
            dvcCultLabelType.LabelFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            dvcCultLabelType.LabelForeColor = global::System.Drawing.Color.Gray;
            dvcCultLabelType.LabelHeight = 38;
            dvcCultLabelType.LineAlign = global::Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            dvcCultLabelType.Name = "dvcCultLabelType";
            dvcCultLabelType.Style = global::Renvaren.Controls.DetailView.RenvarenItemStyle.Normal;
            dvcCultLabelType.TextBackColor = global::System.Drawing.Color.LightGray;
            dvcCultLabelType.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            dvcCultLabelType.ValueMember = "LabelType";
            // 
            // dvcCultLabelCount
            // 
            dvcCultLabelCount.AllowNoneValue = true;
            dvcCultLabelCount.DataMember = "LabelCount";
            dvcCultLabelCount.Height = 21;
            dvcCultLabelCount.ItemBorder = global::Renvaren.Controls.DetailView.ItemBorder.None;
            dvcCultLabelCount.Label = "No. of labels (1)";
            dvcCultLabelCount.LabelAlignment = global::System.Windows.Forms.HorizontalAlignment.Left;
            dvcCultLabelCount.LabelFont = new System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular);
            dvcCultLabelCount.LabelForeColor = global::System.Drawing.Color.Gray;
            dvcCultLabelCount.LabelHeight = 24;
            dvcCultLabelCount.LineAlign = global::Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            dvcCultLabelCount.Name = "dvcCultLabelCount";
            dvcCultLabelCount.NoneText = "";
            dvcCultLabelCount.Style = global::Renvaren.Controls.DetailView.RenvarenItemStyle.Normal;
            dvcCultLabelCount.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
            dvcCultLabelCount.TextBackColor = global::System.Drawing.Color.LightGray;
            dvcCultLabelCount.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            dvcCultLabelCount.UpDownAlign = global::Renvaren.Controls.NumericUpDown.UpDownAlignment.Right;
            dvcCultLabelCount.UpDownStyle = global::Renvaren.Controls.NumericUpDown.UpDownStyle.Decimal;
            dvcCultLabelCount.UpDownWidth = 21;

            // dvcCultLabelStatus
            dvcCultLabelStatus.DataMember = "LabelStatusID";
            dvcCultLabelStatus.DropDownStyle = global::Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
            dvcCultLabelStatus.Height = 21;
            dvcCultLabelStatus.ItemBorder = global::Renvaren.Controls.DetailView.ItemBorder.None;
            dvcCultLabelStatus.Label = "Label status (1)";
            dvcCultLabelStatus.LabelAlignment = global::System.Windows.Forms.HorizontalAlignment.Left;
            dvcCultLabelStatus.LabelFont = new System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular);
            dvcCultLabelStatus.LabelForeColor = global::System.Drawing.Color.Gray;
            dvcCultLabelStatus.LabelHeight = 24;
            dvcCultLabelStatus.LineAlign = global::Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            dvcCultLabelStatus.Name = "dvcCultLabelStatus";
            dvcCultLabelStatus.NewLine = false;
            dvcCultLabelStatus.Style = global::Renvaren.Controls.DetailView.RenvarenItemStyle.Normal;
            dvcCultLabelStatus.TextBackColor = global::System.Drawing.Color.LightGray;
            dvcCultLabelStatus.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);

            // 
            // dvcCultLabelType2
            // 
            dvcCultLabelType2.DataMember = "LabelTypeID2";
            dvcCultLabelType2.DisplayMember = "LabelName";
            dvcCultLabelType2.DropDownStyle = global::Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
            dvcCultLabelType2.Height = 21;
            dvcCultLabelType2.ItemBorder = global::Renvaren.Controls.DetailView.ItemBorder.None;
            dvcCultLabelType2.Label = "Label (2)";
            dvcCultLabelType2.LabelAlignment = global::System.Windows.Forms.HorizontalAlignment.Left;
            dvcCultLabelType2.LabelFont = new System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular);
            dvcCultLabelType2.LabelForeColor = global::System.Drawing.Color.Gray;
            dvcCultLabelType2.LabelHeight = 24;
            dvcCultLabelType2.LineAlign = global::Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            dvcCultLabelType2.Name = "dvcCultLabelType2";
            dvcCultLabelType2.Style = global::Renvaren.Controls.DetailView.RenvarenItemStyle.Normal;
            dvcCultLabelType2.TextBackColor = global::System.Drawing.Color.LightGray;
            dvcCultLabelType2.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            dvcCultLabelType2.ValueMember = "LabelTypeID2";
            // 
            // dvcCultLabelCount2
            // 
            dvcCultLabelCount2.AllowNoneValue = true;
            dvcCultLabelCount2.DataMember = "LabelCount2";
            dvcCultLabelCount2.Height = 21;
            dvcCultLabelCount2.ItemBorder = global::Renvaren.Controls.DetailView.ItemBorder.None;
            dvcCultLabelCount2.Label = "No. of labels (2)";
            dvcCultLabelCount2.LabelAlignment = global::System.Windows.Forms.HorizontalAlignment.Left;
            dvcCultLabelCount2.LabelFont = new System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular);
            dvcCultLabelCount2.LabelForeColor = global::System.Drawing.Color.Gray;
            dvcCultLabelCount2.LabelHeight = 24;
            dvcCultLabelCount2.LineAlign = global::Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            dvcCultLabelCount2.Name = "dvcCultLabelCount2";
            dvcCultLabelCount2.NoneText = "";
            dvcCultLabelCount2.Style = global::Renvaren.Controls.DetailView.RenvarenItemStyle.Normal;
            dvcCultLabelCount2.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
            dvcCultLabelCount2.TextBackColor = global::System.Drawing.Color.LightGray;
            dvcCultLabelCount2.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            dvcCultLabelCount2.UpDownAlign = global::Renvaren.Controls.NumericUpDown.UpDownAlignment.Right;
            dvcCultLabelCount2.UpDownStyle = global::Renvaren.Controls.NumericUpDown.UpDownStyle.Decimal;
            dvcCultLabelCount2.UpDownWidth = 21;

            // dvcCultLabelStatus2
            dvcCultLabelStatus2.DataMember = "LabelStatusID2";
            dvcCultLabelStatus2.DropDownStyle = global::Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
            dvcCultLabelStatus2.Height = 21;
            dvcCultLabelStatus2.ItemBorder = global::Renvaren.Controls.DetailView.ItemBorder.None;
            dvcCultLabelStatus2.Label = "Label status (2)";
            dvcCultLabelStatus2.LabelAlignment = global::System.Windows.Forms.HorizontalAlignment.Left;
            dvcCultLabelStatus2.LabelFont = new System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular);
            dvcCultLabelStatus2.LabelForeColor = global::System.Drawing.Color.Gray;
            dvcCultLabelStatus2.LabelHeight = 24;
            dvcCultLabelStatus2.LineAlign = global::Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            dvcCultLabelStatus2.Name = "dvcCultLabelStatus2";
            dvcCultLabelStatus2.NewLine = false;
            dvcCultLabelStatus2.Style = global::Renvaren.Controls.DetailView.RenvarenItemStyle.Normal;
            dvcCultLabelStatus2.TextBackColor = global::System.Drawing.Color.LightGray;
            dvcCultLabelStatus2.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            // 
            // dvcCultComment
            // 
            dvcCultComment.AutoHeight = true;
            dvcCultComment.DataMember = "Comment";
            dvcCultComment.Height = 27;
            dvcCultComment.ItemBorder = global::Renvaren.Controls.DetailView.ItemBorder.None;
            dvcCultComment.Label = "Comment";
            dvcCultComment.LabelAlignment = global::System.Windows.Forms.HorizontalAlignment.Left;
            dvcCultComment.LabelFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            dvcCultComment.LabelForeColor = global::System.Drawing.Color.Gray;
            dvcCultComment.LabelHeight = 38;
            dvcCultComment.LineAlign = global::Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            dvcCultComment.MultiLine = true;
            dvcCultComment.Name = "dvcCultComment";
            dvcCultComment.Style = global::Renvaren.Controls.DetailView.RenvarenItemStyle.Normal;
            dvcCultComment.TextBackColor = global::System.Drawing.Color.LightGray;
            dvcCultComment.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            dvcCultComment.WordWrap = true;
            // 
            // dvcCultNo
            // 
            dvcCultNo.DataMember = "CultNo";
            dvcCultNo.Height = 21;
            dvcCultNo.ItemBorder = global::Renvaren.Controls.DetailView.ItemBorder.None;
            dvcCultNo.ItemWidth = 125;
            dvcCultNo.Label = "Planting no.";
            dvcCultNo.LabelAlignment = global::System.Windows.Forms.HorizontalAlignment.Left;
            dvcCultNo.LabelFont = new System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular);
            dvcCultNo.LabelForeColor = global::System.Drawing.Color.DarkGray;
            dvcCultNo.LabelHeight = 24;
            dvcCultNo.LineAlign = global::Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            dvcCultNo.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            dvcCultNo.Name = "dvcCultNo";
            dvcCultNo.NoneText = "";
            dvcCultNo.Style = global::Renvaren.Controls.DetailView.RenvarenItemStyle.Normal;
            dvcCultNo.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
            dvcCultNo.TextBackColor = global::System.Drawing.Color.LightGray;
            dvcCultNo.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            dvcCultNo.UpDownAlign = global::Renvaren.Controls.NumericUpDown.UpDownAlignment.Right;
            dvcCultNo.UpDownWidth = 21;
            dvcCultNo.Visible = false;
            // 
            // dvcCultPageDetails
            // 
            dvcCultPageDetails.Name = "dvcCultPageDetails";
            dvcCultPageDetails.TabPageColor = System.Drawing.Color.Black;
            dvcCultPageDetails.Text = "Details";
            // 
            // dvcCultHeight
            // 
            dvcCultHeight.ButtonLike = true;
            dvcCultHeight.DataMember = "Height";
            dvcCultHeight.Height = 21;
            dvcCultHeight.ItemBorder = global::Renvaren.Controls.DetailView.ItemBorder.None;
            dvcCultHeight.Label = "Height";
            dvcCultHeight.LabelAlignment = global::System.Windows.Forms.HorizontalAlignment.Left;
            dvcCultHeight.LabelFont = new System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular);
            dvcCultHeight.LabelForeColor = global::System.Drawing.Color.Gray;
            dvcCultHeight.LabelHeight = 24;
            dvcCultHeight.LineAlign = global::Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            dvcCultHeight.Name = "dvcCultHeight";
            dvcCultHeight.Style = global::Renvaren.Controls.DetailView.RenvarenItemStyle.Normal;
            dvcCultHeight.TextBackColor = global::System.Drawing.Color.LightGray;
            dvcCultHeight.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            // 
            // dvcCultTrunks
            // 
            dvcCultTrunks.AllowNoneValue = true;
            dvcCultTrunks.DataMember = "Trunks";
            dvcCultTrunks.Height = 21;
            dvcCultTrunks.ItemBorder = global::Renvaren.Controls.DetailView.ItemBorder.None;
            dvcCultTrunks.Label = "Trunks";
            dvcCultTrunks.LabelAlignment = global::System.Windows.Forms.HorizontalAlignment.Left;
            dvcCultTrunks.LabelFont = new System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular);
            dvcCultTrunks.LabelForeColor = global::System.Drawing.Color.Gray;
            dvcCultTrunks.LabelHeight = 24;
            dvcCultTrunks.LineAlign = global::Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            dvcCultTrunks.Name = "dvcCultTrunks";
            dvcCultTrunks.NewLine = false;
            dvcCultTrunks.NoneText = "";
            dvcCultTrunks.Style = global::Renvaren.Controls.DetailView.RenvarenItemStyle.Normal;
            dvcCultTrunks.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
            dvcCultTrunks.TextBackColor = global::System.Drawing.Color.LightGray;
            dvcCultTrunks.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            dvcCultTrunks.UpDownAlign = global::Renvaren.Controls.NumericUpDown.UpDownAlignment.Right;
            dvcCultTrunks.UpDownStyle = global::Renvaren.Controls.NumericUpDown.UpDownStyle.Decimal;
            dvcCultTrunks.UpDownWidth = 21;

            // dvcCultStemGirth
            dvcCultStemGirth.ButtonLike = true;
            dvcCultStemGirth.DataMember = "StemGirth";
            dvcCultStemGirth.Height = 21;
            dvcCultStemGirth.ItemBorder = global::Renvaren.Controls.DetailView.ItemBorder.None;
            dvcCultStemGirth.Label = "Girth";
            dvcCultStemGirth.LabelAlignment = global::System.Windows.Forms.HorizontalAlignment.Left;
            dvcCultStemGirth.LabelFont = new System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular);
            dvcCultStemGirth.LabelForeColor = global::System.Drawing.Color.Gray;
            dvcCultStemGirth.LabelHeight = 24;
            dvcCultStemGirth.LineAlign = global::Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            dvcCultStemGirth.Name = "dvcCultStemGirth";
            dvcCultStemGirth.Style = global::Renvaren.Controls.DetailView.RenvarenItemStyle.Normal;
            dvcCultStemGirth.TextBackColor = global::System.Drawing.Color.LightGray;
            dvcCultStemGirth.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);

            // dvcCultStemDiam
            dvcCultStemDiam.ButtonLike = true;
            dvcCultStemDiam.DataMember = "StemDiam";
            dvcCultStemDiam.Height = 21;
            dvcCultStemDiam.ItemBorder = global::Renvaren.Controls.DetailView.ItemBorder.None;
            dvcCultStemDiam.Label = "Diameter";
            dvcCultStemDiam.LabelAlignment = global::System.Windows.Forms.HorizontalAlignment.Left;
            dvcCultStemDiam.LabelFont = new System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular);
            dvcCultStemDiam.LabelForeColor = global::System.Drawing.Color.Gray;
            dvcCultStemDiam.LabelHeight = 24;
            dvcCultStemDiam.LineAlign = global::Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            dvcCultStemDiam.Name = "dvcCultStemDiam";
            dvcCultStemDiam.NewLine = false;
            dvcCultStemDiam.Style = global::Renvaren.Controls.DetailView.RenvarenItemStyle.Normal;
            dvcCultStemDiam.TextBackColor = global::System.Drawing.Color.LightGray;
            dvcCultStemDiam.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);

            // 
            // dvcCultCrownN
            // 
            dvcCultCrownN.ButtonLike = true;
            dvcCultCrownN.DataMember = "CrownN";
            dvcCultCrownN.Height = 21;
            dvcCultCrownN.ItemBorder = global::Renvaren.Controls.DetailView.ItemBorder.None;
            dvcCultCrownN.Label = "Crown w. north";
            dvcCultCrownN.LabelAlignment = global::System.Windows.Forms.HorizontalAlignment.Left;
            dvcCultCrownN.LabelFont = new System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular);
            dvcCultCrownN.LabelForeColor = global::System.Drawing.Color.Gray;
            dvcCultCrownN.LabelHeight = 24;
            dvcCultCrownN.LineAlign = global::Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            dvcCultCrownN.Name = "dvcCultCrownN";
            dvcCultCrownN.Style = global::Renvaren.Controls.DetailView.RenvarenItemStyle.Normal;
            dvcCultCrownN.TextBackColor = global::System.Drawing.Color.LightGray;
            dvcCultCrownN.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            // 
            // dvcCultCrownS
            // 
            dvcCultCrownS.ButtonLike = true;
            dvcCultCrownS.DataMember = "CrownS";
            dvcCultCrownS.Height = 21;
            dvcCultCrownS.ItemBorder = global::Renvaren.Controls.DetailView.ItemBorder.None;
            dvcCultCrownS.Label = "Crown w. south";
            dvcCultCrownS.LabelAlignment = global::System.Windows.Forms.HorizontalAlignment.Left;
            dvcCultCrownS.LabelFont = new System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular);
            dvcCultCrownS.LabelForeColor = global::System.Drawing.Color.Gray;
            dvcCultCrownS.LabelHeight = 24;
            dvcCultCrownS.LineAlign = global::Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            dvcCultCrownS.Name = "dvcCultCrownS";
            dvcCultCrownS.NewLine = false;
            dvcCultCrownS.Style = global::Renvaren.Controls.DetailView.RenvarenItemStyle.Normal;
            dvcCultCrownS.TextBackColor = global::System.Drawing.Color.LightGray;
            dvcCultCrownS.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            // 
            // dvcCultCrownE
            // 
            dvcCultCrownE.ButtonLike = true;
            dvcCultCrownE.DataMember = "CrownE";
            dvcCultCrownE.Height = 21;
            dvcCultCrownE.ItemBorder = global::Renvaren.Controls.DetailView.ItemBorder.None;
            dvcCultCrownE.Label = "Crown w. east";
            dvcCultCrownE.LabelAlignment = global::System.Windows.Forms.HorizontalAlignment.Left;
            dvcCultCrownE.LabelFont = new System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular);
            dvcCultCrownE.LabelForeColor = global::System.Drawing.Color.Gray;
            dvcCultCrownE.LabelHeight = 24;
            dvcCultCrownE.LineAlign = global::Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            dvcCultCrownE.Name = "dvcCultCrownE";
            dvcCultCrownE.Style = global::Renvaren.Controls.DetailView.RenvarenItemStyle.Normal;
            dvcCultCrownE.TextBackColor = global::System.Drawing.Color.LightGray;
            dvcCultCrownE.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            // 
            // dvcCultCrownW
            // 
            dvcCultCrownW.ButtonLike = true;
            dvcCultCrownW.DataMember = "CrownW";
            dvcCultCrownW.Height = 21;
            dvcCultCrownW.ItemBorder = global::Renvaren.Controls.DetailView.ItemBorder.None;
            dvcCultCrownW.Label = "Crown w. west";
            dvcCultCrownW.LabelAlignment = global::System.Windows.Forms.HorizontalAlignment.Left;
            dvcCultCrownW.LabelFont = new System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular);
            dvcCultCrownW.LabelForeColor = global::System.Drawing.Color.Gray;
            dvcCultCrownW.LabelHeight = 24;
            dvcCultCrownW.LineAlign = global::Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            dvcCultCrownW.Name = "dvcCultCrownW";
            dvcCultCrownW.NewLine = false;
            dvcCultCrownW.Style = global::Renvaren.Controls.DetailView.RenvarenItemStyle.Normal;
            dvcCultCrownW.TextBackColor = global::System.Drawing.Color.LightGray;
            dvcCultCrownW.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            // 
            // dvcCultPageMeasurements
            // 
            dvcCultPageMeasurements.Name = "dvcCultPageMeasurements";
            dvcCultPageMeasurements.TabPageColor = System.Drawing.Color.Black;
            dvcCultPageMeasurements.Text = "Measurements";
            // 
            // dvcPropMaterial
            // 
            dvcPropMaterial.DataMember = "PropMaterial";
            dvcPropMaterial.Height = 21;
            dvcPropMaterial.ItemBorder = global::Renvaren.Controls.DetailView.ItemBorder.None;
            dvcPropMaterial.ItemWidth = 150;
            dvcPropMaterial.Label = "Propagule";
            dvcPropMaterial.LabelAlignment = global::System.Windows.Forms.HorizontalAlignment.Left;
            dvcPropMaterial.LabelFont = new System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular);
            dvcPropMaterial.LabelForeColor = global::System.Drawing.Color.DarkGray;
            dvcPropMaterial.LabelHeight = 24;
            dvcPropMaterial.LineAlign = global::Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            dvcPropMaterial.Name = "dvcPropMaterial";
            dvcPropMaterial.Style = global::Renvaren.Controls.DetailView.RenvarenItemStyle.Normal;
            dvcPropMaterial.TextBackColor = global::System.Drawing.Color.LightGray;
            dvcPropMaterial.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            // 
            // dvcPropQuantity
            // 
            dvcPropQuantity.DataMember = "PropQuantity";
            dvcPropQuantity.Height = 21;
            dvcPropQuantity.ItemBorder = global::Renvaren.Controls.DetailView.ItemBorder.None;
            dvcPropQuantity.Label = "Quantity";
            dvcPropQuantity.LabelAlignment = global::System.Windows.Forms.HorizontalAlignment.Left;
            dvcPropQuantity.LabelFont = new System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular);
            dvcPropQuantity.LabelForeColor = global::System.Drawing.Color.DarkGray;
            dvcPropQuantity.LabelHeight = 24;
            dvcPropQuantity.LineAlign = global::Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            dvcPropQuantity.Name = "dvcPropQuantity";
            dvcPropQuantity.NewLine = false;
            dvcPropQuantity.Style = global::Renvaren.Controls.DetailView.RenvarenItemStyle.Normal;
            dvcPropQuantity.TextBackColor = global::System.Drawing.Color.LightGray;
            dvcPropQuantity.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            // 
            // dvcPropTreatment
            // 
            dvcPropTreatment.DataMember = "PropTreatment";
            dvcPropTreatment.Height = 21;
            dvcPropTreatment.ItemBorder = global::Renvaren.Controls.DetailView.ItemBorder.None;
            dvcPropTreatment.Label = "Treatment";
            dvcPropTreatment.LabelAlignment = global::System.Windows.Forms.HorizontalAlignment.Left;
            dvcPropTreatment.LabelFont = new System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular);
            dvcPropTreatment.LabelForeColor = global::System.Drawing.Color.DarkGray;
            dvcPropTreatment.LabelHeight = 24;
            dvcPropTreatment.LineAlign = global::Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            dvcPropTreatment.Name = "dvcPropTreatment";
            dvcPropTreatment.Style = global::Renvaren.Controls.DetailView.RenvarenItemStyle.Normal;
            dvcPropTreatment.TextBackColor = global::System.Drawing.Color.LightGray;
            dvcPropTreatment.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            // 
            // dvcPropEnvironment
            // 
            dvcPropEnvironment.DataMember = "PropEnvironment";
            dvcPropEnvironment.Height = 21;
            dvcPropEnvironment.ItemBorder = global::Renvaren.Controls.DetailView.ItemBorder.None;
            dvcPropEnvironment.Label = "Environment";
            dvcPropEnvironment.LabelAlignment = global::System.Windows.Forms.HorizontalAlignment.Left;
            dvcPropEnvironment.LabelFont = new System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular);
            dvcPropEnvironment.LabelForeColor = global::System.Drawing.Color.DarkGray;
            dvcPropEnvironment.LabelHeight = 24;
            dvcPropEnvironment.LineAlign = global::Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            dvcPropEnvironment.Name = "dvcPropEnvironment";
            dvcPropEnvironment.Style = global::Renvaren.Controls.DetailView.RenvarenItemStyle.Normal;
            dvcPropEnvironment.TextBackColor = global::System.Drawing.Color.LightGray;
            dvcPropEnvironment.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            // 
            // dvcPropMedium
            // 
            dvcPropMedium.DataMember = "PropMedium";
            dvcPropMedium.Height = 21;
            dvcPropMedium.ItemBorder = global::Renvaren.Controls.DetailView.ItemBorder.None;
            dvcPropMedium.Label = "Medium";
            dvcPropMedium.LabelAlignment = global::System.Windows.Forms.HorizontalAlignment.Left;
            dvcPropMedium.LabelFont = new System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular);
            dvcPropMedium.LabelForeColor = global::System.Drawing.Color.DarkGray;
            dvcPropMedium.LabelHeight = 24;
            dvcPropMedium.LineAlign = global::Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            dvcPropMedium.Name = "dvcPropMedium";
            dvcPropMedium.Style = global::Renvaren.Controls.DetailView.RenvarenItemStyle.Normal;
            dvcPropMedium.TextBackColor = global::System.Drawing.Color.LightGray;
            dvcPropMedium.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            // 
            // dvcPropContainer
            // 
            dvcPropContainer.DataMember = "PropContainer";
            dvcPropContainer.Height = 21;
            dvcPropContainer.ItemBorder = global::Renvaren.Controls.DetailView.ItemBorder.None;
            dvcPropContainer.Label = "Container";
            dvcPropContainer.LabelAlignment = global::System.Windows.Forms.HorizontalAlignment.Left;
            dvcPropContainer.LabelFont = new System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular);
            dvcPropContainer.LabelForeColor = global::System.Drawing.Color.DarkGray;
            dvcPropContainer.LabelHeight = 24;
            dvcPropContainer.LineAlign = global::Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            dvcPropContainer.Name = "dvcPropContainer";
            dvcPropContainer.Style = global::Renvaren.Controls.DetailView.RenvarenItemStyle.Normal;
            dvcPropContainer.TextBackColor = global::System.Drawing.Color.LightGray;
            dvcPropContainer.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            // 
            // dvcPropDuration
            // 
            dvcPropDuration.DataMember = "PropDuration";
            dvcPropDuration.Height = 21;
            dvcPropDuration.ItemBorder = global::Renvaren.Controls.DetailView.ItemBorder.None;
            dvcPropDuration.Label = "Duration";
            dvcPropDuration.LabelAlignment = global::System.Windows.Forms.HorizontalAlignment.Left;
            dvcPropDuration.LabelFont = new System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular);
            dvcPropDuration.LabelForeColor = global::System.Drawing.Color.DarkGray;
            dvcPropDuration.LabelHeight = 24;
            dvcPropDuration.LineAlign = global::Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            dvcPropDuration.Name = "dvcPropDuration";
            dvcPropDuration.NewLine = false;
            dvcPropDuration.Style = global::Renvaren.Controls.DetailView.RenvarenItemStyle.Normal;
            dvcPropDuration.TextBackColor = global::System.Drawing.Color.LightGray;
            dvcPropDuration.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            // 
            // dvcPropFailure
            // 
            dvcPropFailure.DataMember = "PropFailure";
            dvcPropFailure.Height = 21;
            dvcPropFailure.ItemBorder = global::Renvaren.Controls.DetailView.ItemBorder.None;
            dvcPropFailure.Label = "Failure";
            dvcPropFailure.LabelAlignment = global::System.Windows.Forms.HorizontalAlignment.Left;
            dvcPropFailure.LabelFont = new System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular);
            dvcPropFailure.LabelForeColor = global::System.Drawing.Color.DarkGray;
            dvcPropFailure.LabelHeight = 24;
            dvcPropFailure.LineAlign = global::Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            dvcPropFailure.Name = "dvcPropFailure";
            dvcPropFailure.Style = global::Renvaren.Controls.DetailView.RenvarenItemStyle.Normal;
            dvcPropFailure.TextBackColor = global::System.Drawing.Color.LightGray;
            dvcPropFailure.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            // 
            // dvcPropComment
            // 
            dvcPropComment.AutoHeight = true;
            dvcPropComment.DataMember = "PropComment";
            dvcPropComment.Height = 27;
            dvcPropComment.ItemBorder = global::Renvaren.Controls.DetailView.ItemBorder.None;
            dvcPropComment.Label = "Comment";
            dvcPropComment.LabelAlignment = global::System.Windows.Forms.HorizontalAlignment.Left;
            dvcPropComment.LabelFont = new System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular);
            dvcPropComment.LabelForeColor = global::System.Drawing.Color.Gray;
            dvcPropComment.LabelHeight = 24;
            dvcPropComment.LineAlign = global::Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
            dvcPropComment.MultiLine = true;
            dvcPropComment.Name = "dvcPropComment";
            dvcPropComment.Style = global::Renvaren.Controls.DetailView.RenvarenItemStyle.Normal;
            dvcPropComment.TextBackColor = global::System.Drawing.Color.LightGray;
            dvcPropComment.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            // 
            // dvcCultPagePropagation
            // 
            dvcCultPagePropagation.Name = "dvcCultPagePropagation";
            dvcCultPagePropagation.Text = "Propagation";
            // 
            // SIZEL14
            // 
            SIZEL14.CellTemplates.Add(textCell6);
            SIZEL14.CellTemplates.Add(textCell7);
            SIZEL14.Height = 32;
            SIZEL14.Name = "SIZEL14";
            // 
            // textCell6
            // 
            textCell6.CellSource.ColumnIndex = 2;
            textCell6.DesignName = "textCell6";
            textCell6.Location = new System.Drawing.Point(0, 0);
            textCell6.Size = new System.Drawing.Size(-1, 13);
            // 
            // textCell7
            // 
            textCell7.CellSource.ColumnIndex = 3;
            textCell7.DesignName = "textCell7";
            textCell7.Location = new System.Drawing.Point(0, 13);
            textCell7.Selectable = true;
            textCell7.Size = new System.Drawing.Size(-1, 21);
            textCell7.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            // 
            // SIZEL12
            // 
            SIZEL12.CellTemplates.Add(textCell8);
            SIZEL12.Height = 19;
            SIZEL12.Name = "SIZEL12";
            // 
            // textCell8
            // 
            textCell8.CellSource.ColumnIndex = 3;
            textCell8.DesignName = "textCell8";
            textCell8.Location = new System.Drawing.Point(0, 0);
            textCell8.Size = new System.Drawing.Size(-1, 21);
            textCell8.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            // 
            // SIZEL14A
            // 
            SIZEL14A.CellTemplates.Add(textCell9);
            SIZEL14A.CellTemplates.Add(textCell10);
            SIZEL14A.Height = 32;
            SIZEL14A.Name = "SIZEL14A";
            // 
            // textCell9
            // 
            textCell9.BackColor = global::System.Drawing.Color.LightGray;
            textCell9.CellSource.ColumnIndex = 2;
            textCell9.DesignName = "textCell9";
            textCell9.Location = new System.Drawing.Point(0, 0);
            textCell9.Size = new System.Drawing.Size(-1, 13);
            // 
            // textCell10
            // 
            textCell10.BackColor = global::System.Drawing.Color.LightGray;
            textCell10.CellSource.ColumnIndex = 3;
            textCell10.DesignName = "textCell10";
            textCell10.Location = new System.Drawing.Point(0, 13);
            textCell10.Size = new System.Drawing.Size(-1, 21);
            textCell10.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            // 
            // SIZE14
            // 
            SIZE14.CellTemplates.Add(textCell1);
            SIZE14.Height = 26;
            SIZE14.Name = "SIZE14";
            // 
            // textCell1
            // 
            textCell1.CellSource.ColumnIndex = 1;
            textCell1.DesignName = "textCell1";
            textCell1.Location = new System.Drawing.Point(0, 0);
            textCell1.Selectable = true;
            textCell1.Size = new System.Drawing.Size(-1, 26);
            textCell1.TextFont = new System.Drawing.Font("Tahoma", 14F, global::System.Drawing.FontStyle.Regular);
            // 
            // SIZE12
            // 
            SIZE12.CellTemplates.Add(textCell2);
            SIZE12.Height = 19;
            SIZE12.Name = "SIZE12";
            // 
            // textCell2
            // 
            textCell2.CellSource.ColumnIndex = 1;
            textCell2.DesignName = "textCell2";
            textCell2.Location = new System.Drawing.Point(0, 0);
            textCell2.Size = new System.Drawing.Size(-1, 19);
            textCell2.TextFont = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            // 
            // pnlPhotos
            // 
            pnlPhotos.AutoScroll = true;
            pnlPhotos.ContextMenu = mnuContext;
            pnlPhotos.Dock = global::System.Windows.Forms.DockStyle.Fill;
            pnlPhotos.Location = new System.Drawing.Point(0, 0);
            pnlPhotos.Name = "pnlPhotos";
            pnlPhotos.Size = new System.Drawing.Size(240, 194);

            btnStartStopGps.ButtonStyle = global::Renvaren.Controls.OutlookControls.ImageButton.ButtonType.TextOnTop;
            btnStartStopGps.Font = new System.Drawing.Font("Tahoma", 8F, global::System.Drawing.FontStyle.Regular);
            btnStartStopGps.ForeColor = global::System.Drawing.Color.Gray;
            btnStartStopGps.ImageAlignment = global::Renvaren.Controls.OutlookControls.Alignment.TopCenter;
            btnStartStopGps.Location = new System.Drawing.Point(4, 4);
            btnStartStopGps.Name = "btnStartStopGps";
            btnStartStopGps.Size = new System.Drawing.Size(56, 48);
            btnStartStopGps.TabIndex = 12;
            btnStartStopGps.Text = "GPS";
            btnStartStopGps.TextAlignment = global::Renvaren.Controls.OutlookControls.Alignment.BottomCenter;
            btnStartStopGps.Click += new global::System.EventHandler(btnStartStopGps_Click);
            // 
            // btnGpsAccept
            //
            btnGpsAccept.Font = new System.Drawing.Font("Tahoma", 8F, global::System.Drawing.FontStyle.Regular);
            btnGpsAccept.ForeColor = global::System.Drawing.Color.Gray;
            btnGpsAccept.ImageAlignment = global::Renvaren.Controls.OutlookControls.Alignment.TopCenter;
            btnGpsAccept.Location = new System.Drawing.Point(180, 4);
            btnGpsAccept.Name = "btnGpsAccept";
            btnGpsAccept.Size = new System.Drawing.Size(56, 48);
            btnGpsAccept.TabIndex = 22;
            btnGpsAccept.Text = "Use loca.";
            btnGpsAccept.TextAlignment = global::Renvaren.Controls.OutlookControls.Alignment.BottomCenter;
            btnGpsAccept.Click += new global::System.EventHandler(btnGpsAccept_Click);
            // 
            // lblGPSMeters
            // 
            lblGPSMeters.Anchor = (global::System.Windows.Forms.AnchorStyles.Top | (global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right));
            lblGPSMeters.Font = new System.Drawing.Font("Tahoma", 14F, global::System.Drawing.FontStyle.Bold);
            lblGPSMeters.Location = new System.Drawing.Point(83, 10);
            lblGPSMeters.Name = "lblGPSMeters";
            lblGPSMeters.Size = new System.Drawing.Size(64, 28);
            lblGPSMeters.Text = "~ m";
            lblGPSMeters.TextAlign = global::System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblCoordLong
            // 
            lblCoordLong.Font = new System.Drawing.Font("Tahoma", 8F, global::System.Drawing.FontStyle.Regular);
            lblCoordLong.ForeColor = global::System.Drawing.Color.Gray;
            lblCoordLong.Location = new System.Drawing.Point(2, 86);
            lblCoordLong.Name = "lblCoordLong";
            lblCoordLong.Size = new System.Drawing.Size(46, 22);
            lblCoordLong.Text = "Lon(x)";
            // 
            // lblCoordLat
            // 
            lblCoordLat.Font = new System.Drawing.Font("Tahoma", 8F, global::System.Drawing.FontStyle.Regular);
            lblCoordLat.ForeColor = global::System.Drawing.Color.Gray;
            lblCoordLat.Location = new System.Drawing.Point(2, 62);
            lblCoordLat.Name = "lblCoordLat";
            lblCoordLat.Size = new System.Drawing.Size(46, 22);
            lblCoordLat.Text = "Lat(y)";
            // 
            // pnlAccessionHeading
            // 
            pnlAccessionHeading.Controls.Add(tpTaxonName);
            pnlAccessionHeading.Dock = global::System.Windows.Forms.DockStyle.Top;
            pnlAccessionHeading.Location = new System.Drawing.Point(0, 0);
            pnlAccessionHeading.Name = "pnlAccessionHeading";
            pnlAccessionHeading.Size = new System.Drawing.Size(240, 22);
            // 
            // tpTaxonName
            // 
            tpTaxonName.BackColor = System.Drawing.Color.Black;
            tpTaxonName.Controls.Add(lblTaxonName);
            tpTaxonName.Dock = global::System.Windows.Forms.DockStyle.Top;
            tpTaxonName.HScrollBarProperties.Show = false;
            tpTaxonName.Location = new System.Drawing.Point(0, 0);
            tpTaxonName.Name = "tpTaxonName";
            tpTaxonName.Size = new System.Drawing.Size(240, 20);
            tpTaxonName.VScrollBarProperties.Enabled = false;
            // 
            // lblTaxonName
            // 
            lblTaxonName.BackColor = System.Drawing.Color.Black;
            lblTaxonName.ContextMenu = mnuContext;
            lblTaxonName.Font = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            lblTaxonName.ForeColor = System.Drawing.Color.White;
            lblTaxonName.Location = new System.Drawing.Point(0, 0);
            lblTaxonName.Name = "lblTaxonName";
            lblTaxonName.Size = new System.Drawing.Size(500, 20);
            lblTaxonName.Text = "2012/123 Skimmia japonica";
            lblTaxonName.ParentChanged += new global::System.EventHandler(lblTaxonName_ParentChanged);
            // 
            // button5
            //
            button5.Location = new System.Drawing.Point(84, 154);
            button5.Name = "button5";
            button5.Size = new System.Drawing.Size(72, 20);
            button5.TabIndex = 5;
            button5.Text = "Accept";
            // 
            // button6
            // 
            button6.Location = new System.Drawing.Point(3, 154);
            button6.Name = "button6";
            button6.Size = new System.Drawing.Size(72, 20);
            button6.TabIndex = 4;
            button6.Text = "Start";
            // 
            // label18
            // 
            label18.Location = new System.Drawing.Point(3, 105);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(PreviewImageStandardWidth, 20);
            label18.Text = "Signal quality:";
            // 
            // progressBar2
            // 
            progressBar2.Location = new System.Drawing.Point(3, 128);
            progressBar2.Name = "progressBar2";
            progressBar2.Size = new System.Drawing.Size(164, 20);
            // 
            // label19
            // 
            label19.Location = new System.Drawing.Point(3, 73);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(PreviewImageStandardWidth, 20);
            label19.Text = "Longditude:";
            // 
            // label20
            // 
            label20.Location = new System.Drawing.Point(3, 37);
            label20.Name = "label20";
            label20.Size = new System.Drawing.Size(PreviewImageStandardWidth, 20);
            label20.Text = "Latitude(x):";
            // 
            // cmnuPhoto
            // 
            cmnuPhoto.MenuItems.Add(mnuPhotoEdit);
            cmnuPhoto.MenuItems.Add(mnuPhotoView);
            cmnuPhoto.MenuItems.Add(mnuPhotoRemove);
            cmnuPhoto.Popup += new global::System.EventHandler(cmnuPhoto_Popup);
            // 
            // mnuPhotoEdit
            // 
            mnuPhotoEdit.Text = "Edit";
            mnuPhotoEdit.Click += new global::System.EventHandler(mnuPhotoEdit_Click);
            // 
            // mnuPhotoView
            // 
            mnuPhotoView.Text = "View";
            mnuPhotoView.Click += new global::System.EventHandler(mnuPhotoView_Click);
            // 
            // mnuPhotoRemove
            // 
            mnuPhotoRemove.Text = "Remove";
            mnuPhotoRemove.Click += new global::System.EventHandler(mnuPhotoRemove_Click);
            // 
            // rtcMain
            // 
            rtcMain.BackColor = System.Drawing.Color.Black;
            rtcMain.Dock = global::System.Windows.Forms.DockStyle.Fill;
            rtcMain.Location = new System.Drawing.Point(0, 22);
            rtcMain.Name = "rtcMain";
            rtcMain.SelectedIndex = 1;
            rtcMain.Size = new System.Drawing.Size(240, 220);
            rtcMain.TabIndex = 42;
            rtcMain.TabPages.Add(rtpAccession);
            rtcMain.TabPages.Add(rtpCultivation);
            rtcMain.TabPages.Add(rtpImages);
            rtcMain.TabPages.Add(rtpMap);
            rtcMain.TabPages.Add(rtpGPS);
            rtcMain.TabSpacing = 1;
            rtcMain.Text = "rtcMain";
            rtcMain.ToolbarSize = new System.Drawing.Size(240, 26);
            rtcMain.SelectedIndexChanged += new global::System.EventHandler(rtcMain_SelectedIndexChanged);
            // 
            // rtpAccession
            // 
            rtpAccession.BackColor = global::System.Drawing.Color.White;
            rtpAccession.Controls.Add(alCultivations);
            rtpAccession.Controls.Add(dvAccession);
            rtpAccession.Location = new System.Drawing.Point(0, 0);
            rtpAccession.Name = "rtpAccession";
            rtpAccession.Size = new System.Drawing.Size(240, 194);
            rtpAccession.TabItem.BackColor = System.Drawing.Color.Black;
            rtpAccession.TabItem.CustomSize = new System.Drawing.Size(45, 26);
            rtpAccession.TabItem.FocusedColor = System.Drawing.Color.White;
            rtpAccession.TabItem.FocusedFont = new System.Drawing.Font("Tahoma", 14F, global::System.Drawing.FontStyle.Regular);
            rtpAccession.TabItem.Font = new System.Drawing.Font("Tahoma", 14F, global::System.Drawing.FontStyle.Regular);
            rtpAccession.TabItem.ImageDefault = (global::System.Drawing.Bitmap)(resource.GetObject("resource.ImageDefault"));
            rtpAccession.TabItem.ImageDefaultVGA = (global::System.Drawing.Bitmap)(resource.GetObject("resource.ImageDefaultVGA"));
            rtpAccession.TabItem.ImagePressed = (global::System.Drawing.Bitmap)(resource.GetObject("resource.ImagePressed"));
            rtpAccession.TabItem.ImagePressedVGA = (global::System.Drawing.Bitmap)(resource.GetObject("resource.ImagePressedVGA"));
            rtpAccession.TabItem.ItemSizeType = global::Renvaren.Controls.CommonControls.ToolbarItemSizeType.CustomSize;
            rtpAccession.TabItem.Name = "";
            rtpAccession.TabItem.TextAlignment = global::Renvaren.Controls.CommonControls.Alignment.Left;
            // 
            // rtpCultivation
            // 
            rtpCultivation.BackColor = global::System.Drawing.Color.White;
            rtpCultivation.Controls.Add(dvCultivation);
            rtpCultivation.Location = new System.Drawing.Point(0, 0);
            rtpCultivation.Name = "rtpCultivation";
            rtpCultivation.Size = new System.Drawing.Size(240, 194);
            rtpCultivation.TabItem.BackColor = System.Drawing.Color.Black;
            rtpCultivation.TabItem.CustomSize = new System.Drawing.Size(45, 26);
            rtpCultivation.TabItem.FocusedColor = System.Drawing.Color.White;
            rtpCultivation.TabItem.ForeColor = System.Drawing.Color.Silver;
            rtpCultivation.TabItem.ImageDefault = (global::System.Drawing.Bitmap)(resource.GetObject("resource.ImageDefault1"));
            rtpCultivation.TabItem.ImageDefaultVGA = (global::System.Drawing.Bitmap)(resource.GetObject("resource.ImageDefaultVGA1"));
            rtpCultivation.TabItem.ImagePressed = (global::System.Drawing.Bitmap)(resource.GetObject("resource.ImagePressed1"));
            rtpCultivation.TabItem.ImagePressedVGA = (global::System.Drawing.Bitmap)(resource.GetObject("resource.ImagePressedVGA1"));
            rtpCultivation.TabItem.ItemSizeType = global::Renvaren.Controls.CommonControls.ToolbarItemSizeType.CustomSize;
            rtpCultivation.TabItem.Name = "";
            rtpCultivation.TabItem.Text = "1/2";
            rtpCultivation.TabItem.TextAlignment = global::Renvaren.Controls.CommonControls.Alignment.Right;
            // 
            // rtpImages
            // 
            rtpImages.BackColor = global::System.Drawing.Color.White;
            rtpImages.Controls.Add(pnlPhotos);
            rtpImages.Location = new System.Drawing.Point(0, 0);
            rtpImages.Name = "rtpImages";
            rtpImages.Size = new System.Drawing.Size(240, 194);
            rtpImages.TabItem.BackColor = System.Drawing.Color.Black;
            rtpImages.TabItem.CustomSize = new System.Drawing.Size(45, 26);
            rtpImages.TabItem.FocusedColor = System.Drawing.Color.White;
            rtpImages.TabItem.ForeColor = System.Drawing.Color.Silver;
            rtpImages.TabItem.ImageDefault = (global::System.Drawing.Bitmap)(resource.GetObject("resource.ImageDefault2"));
            rtpImages.TabItem.ImageDefaultVGA = (global::System.Drawing.Bitmap)(resource.GetObject("resource.ImageDefaultVGA2"));
            rtpImages.TabItem.ImagePressed = (global::System.Drawing.Bitmap)(resource.GetObject("resource.ImagePressed2"));
            rtpImages.TabItem.ImagePressedVGA = (global::System.Drawing.Bitmap)(resource.GetObject("resource.ImagePressedVGA2"));
            rtpImages.TabItem.ItemSizeType = global::Renvaren.Controls.CommonControls.ToolbarItemSizeType.CustomSize;
            rtpImages.TabItem.Name = "";
            rtpImages.TabItem.Text = "2";
            rtpImages.TabItem.TextAlignment = global::Renvaren.Controls.CommonControls.Alignment.Right;
            // 
            // rtpMap
            // 
            rtpMap.BackColor = System.Drawing.Color.FromArgb(192, 224, 255);
            rtpMap.Controls.Add(pnlMapEditTrack);
            rtpMap.Controls.Add(pnlMapEditContainer);
            rtpMap.Location = new System.Drawing.Point(0, 0);
            rtpMap.Name = "rtpMap";
            rtpMap.Size = new System.Drawing.Size(240, 194);
            rtpMap.TabItem.BackColor = System.Drawing.Color.Black;
            rtpMap.TabItem.CustomSize = new System.Drawing.Size(45, 26);
            rtpMap.TabItem.FocusedColor = System.Drawing.Color.White;
            rtpMap.TabItem.FocusedFont = new System.Drawing.Font("Tahoma", 14F, global::System.Drawing.FontStyle.Regular);
            rtpMap.TabItem.Font = new System.Drawing.Font("Tahoma", 14F, global::System.Drawing.FontStyle.Regular);
            rtpMap.TabItem.ForeColor = System.Drawing.Color.Silver;
            rtpMap.TabItem.ImageDefault = (global::System.Drawing.Bitmap)(resource.GetObject("resource.ImageDefault3"));
            rtpMap.TabItem.ImageDefaultVGA = (global::System.Drawing.Bitmap)(resource.GetObject("resource.ImageDefaultVGA3"));
            rtpMap.TabItem.ImagePressed = (global::System.Drawing.Bitmap)(resource.GetObject("resource.ImagePressed3"));
            rtpMap.TabItem.ImagePressedVGA = (global::System.Drawing.Bitmap)(resource.GetObject("resource.ImagePressedVGA3"));
            rtpMap.TabItem.ItemSizeType = global::Renvaren.Controls.CommonControls.ToolbarItemSizeType.CustomSize;
            rtpMap.TabItem.Name = "";
            rtpMap.TabItem.TextAlignment = global::Renvaren.Controls.CommonControls.Alignment.Left;
            // 
            // pnlMapEditTrack
            // 
            pnlMapEditTrack.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right)));
            pnlMapEditTrack.BackColor = System.Drawing.Color.DarkGray;
            pnlMapEditTrack.Controls.Add(cbMapMovePrecision);
            pnlMapEditTrack.Location = new System.Drawing.Point(0, 170);
            pnlMapEditTrack.Name = "pnlMapEditTrack";
            pnlMapEditTrack.Size = new System.Drawing.Size(143, 24);
            // 
            // cbMapMovePrecision
            // 
            cbMapMovePrecision.ArrowButtonsLayout = global::Renvaren.Controls.ScrollBar.ScrollBarArrowButtonsLayout.AllOnSamePlace;
            cbMapMovePrecision.BackColor = System.Drawing.Color.DarkGray;
            cbMapMovePrecision.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            cbMapMovePrecision.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            cbMapMovePrecision.HighTrack = cbmTrack;
            cbMapMovePrecision.LargeChange = 1;
            cbMapMovePrecision.Location = new System.Drawing.Point(0, 0);
            cbMapMovePrecision.LowTrack = cbmTrack;
            cbMapMovePrecision.Maximum = 10;
            cbMapMovePrecision.Minimum = 1;
            cbMapMovePrecision.MinimumThumbWidth = 14;
            cbMapMovePrecision.Name = "cbMapMovePrecision";
            cbMapMovePrecision.Size = new System.Drawing.Size(143, 24);
            cbMapMovePrecision.TabIndex = 1;
            cbMapMovePrecision.Thumb = cbmThumb;
            cbMapMovePrecision.Value = 3;
            cbMapMovePrecision.ValueChanged += new global::System.EventHandler(cbMapMovePrecision_ValueChanged);
            // 
            // cbmTrack
            // 
            cbmTrack.BorderStyle = global::Renvaren.Controls.ScrollBar.ScrollBarBorderStyle.None;
            cbmTrack.Color = global::System.Drawing.Color.WhiteSmoke;
            // 
            // cbmThumb
            // 
            cbmThumb.BorderColor = System.Drawing.Color.Black;
            cbmThumb.BorderStyle = global::Renvaren.Controls.ScrollBar.ScrollBarBorderStyle.Simple;
            cbmThumb.Color = System.Drawing.Color.Black;
            cbmThumb.GripColor = System.Drawing.Color.White;
            cbmThumb.GripStyle = global::Renvaren.Controls.ScrollBar.ScrollBarThumb.ScrollBarThumbGripStyle.Lines;
            // 
            // pnlMapEditContainer
            // 
            pnlMapEditContainer.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Right | global::System.Windows.Forms.AnchorStyles.Bottom)));
            pnlMapEditContainer.BackColor = System.Drawing.Color.DarkGray;
            pnlMapEditContainer.Controls.Add(pnlMapEdit);
            pnlMapEditContainer.Location = new System.Drawing.Point(142, 127);
            pnlMapEditContainer.Name = "pnlMapEditContainer";
            pnlMapEditContainer.Size = new System.Drawing.Size(98, 68);
            // 
            // pnlMapEdit
            // 
            pnlMapEdit.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlMapEdit.Controls.Add(btnMapMoveNorth);
            pnlMapEdit.Controls.Add(btnMapMoveSouth);
            pnlMapEdit.Controls.Add(lblMapMovePrecision);
            pnlMapEdit.Controls.Add(btnMapMoveEast);
            pnlMapEdit.Controls.Add(btnMapMoveWest);
            pnlMapEdit.Location = new System.Drawing.Point(3, 3);
            pnlMapEdit.Name = "pnlMapEdit";
            pnlMapEdit.Size = new System.Drawing.Size(96, 64);

            // 
            // btnMapMoveNorth
            // 
            btnMapMoveNorth.BackColor = System.Drawing.Color.White;
            btnMapMoveNorth.BorderColor = System.Drawing.Color.Transparent;
            btnMapMoveNorth.BorderCornerSize = 16;
            btnMapMoveNorth.BorderStyle = global::Renvaren.Controls.RenvarenBorderStyle.RoundRect;
            btnMapMoveNorth.Location = new System.Drawing.Point(32, 0);
            btnMapMoveNorth.Name = "btnMapMoveNorth";
            btnMapMoveNorth.PressedBackColor = System.Drawing.Color.White;
            btnMapMoveNorth.Size = new System.Drawing.Size(32, 32);
            btnMapMoveNorth.TabIndex = 0;
            btnMapMoveNorth.Click += new global::System.EventHandler(btnMapMoveNorth_Click);
            //
            // btnMapMoveSouth
            // 
            btnMapMoveSouth.BackColor = System.Drawing.Color.White;
            btnMapMoveSouth.BorderColor = System.Drawing.Color.Transparent;
            btnMapMoveSouth.BorderCornerSize = 16;
            btnMapMoveSouth.BorderStyle = global::Renvaren.Controls.RenvarenBorderStyle.RoundRect;
            btnMapMoveSouth.Location = new System.Drawing.Point(32, 32);
            btnMapMoveSouth.Name = "btnMapMoveSouth";
            btnMapMoveSouth.PressedBackColor = System.Drawing.Color.White;
            btnMapMoveSouth.Size = new System.Drawing.Size(32, 32);
            btnMapMoveSouth.TabIndex = 2;
            btnMapMoveSouth.Click += new global::System.EventHandler(btnMapMoveSouth_Click);
            // 
            // lblMapMovePrecision
            // 
            lblMapMovePrecision.Font = new System.Drawing.Font("Tahoma", 8F, global::System.Drawing.FontStyle.Regular);
            lblMapMovePrecision.Location = new System.Drawing.Point(-2, 49);
            lblMapMovePrecision.Name = "lblMapMovePrecision";
            lblMapMovePrecision.Size = new System.Drawing.Size(50, 15);
            lblMapMovePrecision.Text = "~1m";
            // 
            // btnMapMoveEast
            // 
            btnMapMoveEast.BackColor = System.Drawing.Color.White;
            btnMapMoveEast.BorderColor = System.Drawing.Color.Transparent;
            btnMapMoveEast.BorderCornerSize = 16;
            btnMapMoveEast.BorderStyle = global::Renvaren.Controls.RenvarenBorderStyle.RoundRect;
            btnMapMoveEast.Location = new System.Drawing.Point(64, 16);
            btnMapMoveEast.Name = "btnMapMoveEast";
            btnMapMoveEast.PressedBackColor = System.Drawing.Color.White;
            btnMapMoveEast.Size = new System.Drawing.Size(32, 32);
            btnMapMoveEast.TabIndex = 1;
            btnMapMoveEast.Click += new global::System.EventHandler(btnMapMoveEast_Click);
            // 
            // btnMapMoveWest
            // 
            btnMapMoveWest.BackColor = System.Drawing.Color.White;
            btnMapMoveWest.BorderColor = System.Drawing.Color.Transparent;
            btnMapMoveWest.BorderCornerSize = 16;
            btnMapMoveWest.BorderStyle = global::Renvaren.Controls.RenvarenBorderStyle.RoundRect;
            btnMapMoveWest.Location = new System.Drawing.Point(0, 16);
            btnMapMoveWest.Name = "btnMapMoveWest";
            btnMapMoveWest.PressedBackColor = System.Drawing.Color.White;
            btnMapMoveWest.Size = new System.Drawing.Size(32, 32);
            btnMapMoveWest.TabIndex = 3;
            btnMapMoveWest.Click += new global::System.EventHandler(btnMapMoveWest_Click);
            //
            // rtpGPS
            // 
            rtpGPS.BackColor = global::System.Drawing.Color.White;
            rtpGPS.ContextMenu = mnuContext;
            rtpGPS.Controls.Add(tabControl1);
            rtpGPS.Controls.Add(pnlGpsHeader);
            rtpGPS.Location = new System.Drawing.Point(0, 0);
            rtpGPS.Name = "rtpGPS";
            rtpGPS.Size = new System.Drawing.Size(240, 194);
            rtpGPS.TabItem.BackColor = System.Drawing.Color.Black;
            rtpGPS.TabItem.CustomSize = new System.Drawing.Size(45, 26);
            rtpGPS.TabItem.FocusedColor = System.Drawing.Color.White;
            rtpGPS.TabItem.FocusedFont = new System.Drawing.Font("Tahoma", 14F, global::System.Drawing.FontStyle.Regular);
            rtpGPS.TabItem.Font = new System.Drawing.Font("Tahoma", 14F, global::System.Drawing.FontStyle.Regular);
            rtpGPS.TabItem.ForeColor = System.Drawing.Color.Silver;
            rtpGPS.TabItem.ImageDefault = (global::System.Drawing.Bitmap)(resource.GetObject("resource.ImageDefault6"));
            rtpGPS.TabItem.ImageDefaultVGA = (global::System.Drawing.Bitmap)(resource.GetObject("resource.ImageDefaultVGA6"));
            rtpGPS.TabItem.ImagePressed = (global::System.Drawing.Bitmap)(resource.GetObject("resource.ImagePressed6"));
            rtpGPS.TabItem.ImagePressedVGA = (global::System.Drawing.Bitmap)(resource.GetObject("resource.ImagePressedVGA6"));
            rtpGPS.TabItem.ItemSizeType = global::Renvaren.Controls.CommonControls.ToolbarItemSizeType.CustomSize;
            rtpGPS.TabItem.Name = "";
            rtpGPS.TabItem.TextAlignment = global::Renvaren.Controls.CommonControls.Alignment.Left;
            // 
            // tabControl1
            // 
            tabControl1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            tabControl1.DockType = global::Renvaren.Controls.CommonControls.TabsDockType.Top;
            tabControl1.Location = new System.Drawing.Point(0, 132);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(240, 62);
            tabControl1.TabIndex = 35;
            tabControl1.TabPages.Add(tpLocationGPS);
            tabControl1.TabPages.Add(gpLocationMAP);
            tabControl1.Text = "tabControl1";
            tabControl1.ToolbarSize = new System.Drawing.Size(0, 62);
            // 
            // tpLocationGPS
            // 
            tpLocationGPS.Controls.Add(pbGPSquality);
            tpLocationGPS.Controls.Add(lblGPSMeters);
            tpLocationGPS.Controls.Add(btnStartStopGps);
            tpLocationGPS.Controls.Add(btnGpsAccept);
            tpLocationGPS.Controls.Add(lblGPSsat);
            tpLocationGPS.Location = new System.Drawing.Point(0, 0);
            tpLocationGPS.Name = "tpLocationGPS";
            tpLocationGPS.Size = new System.Drawing.Size(240, 62);
            tpLocationGPS.TabItem.CustomSize = new System.Drawing.Size(24, 48);
            tpLocationGPS.TabItem.FocusedFont = new System.Drawing.Font("Tahoma", 8F, global::System.Drawing.FontStyle.Bold);
            tpLocationGPS.TabItem.ForeColor = System.Drawing.Color.DarkGray;
            tpLocationGPS.TabItem.ImageDefault = (global::System.Drawing.Bitmap)(resource.GetObject("resource.ImageDefault4"));
            tpLocationGPS.TabItem.ImageDefaultVGA = (global::System.Drawing.Bitmap)(resource.GetObject("resource.ImageDefaultVGA4"));
            tpLocationGPS.TabItem.ImagePressed = (global::System.Drawing.Bitmap)(resource.GetObject("resource.ImagePressed4"));
            tpLocationGPS.TabItem.ImagePressedVGA = (global::System.Drawing.Bitmap)(resource.GetObject("resource.ImagePressedVGA4"));
            tpLocationGPS.TabItem.ItemSizeType = global::Renvaren.Controls.CommonControls.ToolbarItemSizeType.CustomSize;
            tpLocationGPS.TabItem.Name = "";

            // 
            // pbGPSquality
            // 
            pbGPSquality.BackgroundColor = System.Drawing.Color.White;
            pbGPSquality.BarBlockSpace = 4;
            pbGPSquality.BarBlockWidth = 30;
            pbGPSquality.BarBorderStyle = global::Renvaren.Controls.ProgressBar.ProgressBarBorderStyle.Simple;
            pbGPSquality.BarColor = System.Drawing.Color.DarkGray;
            pbGPSquality.BarStyle = global::Renvaren.Controls.ProgressBar.ProgressBarBarStyle.Block;
            pbGPSquality.BorderStyle = global::Renvaren.Controls.ProgressBar.ProgressBarBorderStyle.None;
            pbGPSquality.Location = new System.Drawing.Point(16, 56);
            pbGPSquality.MarqueeBlockCount = 2;
            pbGPSquality.Maximum = 6;
            pbGPSquality.Name = "pbGPSquality";
            pbGPSquality.Size = new System.Drawing.Size(204, 10);
            pbGPSquality.TabIndex = 37;
            pbGPSquality.Text = "100 %";
            pbGPSquality.Value = 6;
            // 
            // lblGPSsat
            // 
            lblGPSsat.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | (global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right))));
            lblGPSsat.Font = new System.Drawing.Font("Tahoma", 8F, global::System.Drawing.FontStyle.Regular);
            lblGPSsat.ForeColor = global::System.Drawing.Color.Gray;
            lblGPSsat.Location = new System.Drawing.Point(67, 35);
            lblGPSsat.Name = "lblGPSsat";
            lblGPSsat.Size = new System.Drawing.Size(93, 24);
            lblGPSsat.Text = "No satellites";
            lblGPSsat.TextAlign = global::System.Drawing.ContentAlignment.TopCenter;
            // 
            // gpLocationMAP
            // 
            gpLocationMAP.Controls.Add(imgMap);
            gpLocationMAP.Location = new System.Drawing.Point(0, 0);
            gpLocationMAP.Name = "gpLocationMAP";
            gpLocationMAP.Size = new System.Drawing.Size(240, 62);
            gpLocationMAP.TabItem.CustomSize = new System.Drawing.Size(24, 48);
            gpLocationMAP.TabItem.ImageDefault = (global::System.Drawing.Bitmap)(resource.GetObject("resource.ImageDefault5"));
            gpLocationMAP.TabItem.ImageDefaultVGA = (global::System.Drawing.Bitmap)(resource.GetObject("resource.ImageDefaultVGA5"));
            gpLocationMAP.TabItem.ImagePressed = (global::System.Drawing.Bitmap)(resource.GetObject("resource.ImagePressed5"));
            gpLocationMAP.TabItem.ImagePressedVGA = (global::System.Drawing.Bitmap)(resource.GetObject("resource.ImagePressedVGA5"));
            gpLocationMAP.TabItem.ItemSizeType = global::Renvaren.Controls.CommonControls.ToolbarItemSizeType.CustomSize;
            gpLocationMAP.TabItem.Name = "";
            // 
            // imgMap
            // 
            imgMap.BackColor = System.Drawing.Color.White;
            imgMap.Dock = global::System.Windows.Forms.DockStyle.Fill;
            imgMap.Location = new System.Drawing.Point(0, 0);
            imgMap.Name = "imgMap";
            imgMap.Size = new System.Drawing.Size(240, 62);
            imgMap.TabIndex = 0;
            //
            // pnlGpsHeader
            //
            pnlGpsHeader.Controls.Add(edtGPSAltitude);
            pnlGpsHeader.Controls.Add(btnEditAltitude);
            pnlGpsHeader.Controls.Add(edtAltitude);
            pnlGpsHeader.Controls.Add(btnEditLong);
            pnlGpsHeader.Controls.Add(btnEditLat);
            pnlGpsHeader.Controls.Add(lblGpsPlaceName);
            pnlGpsHeader.Controls.Add(lblGpsCultNo);
            pnlGpsHeader.Controls.Add(label1);
            pnlGpsHeader.Controls.Add(edtGPSLong);
            pnlGpsHeader.Controls.Add(edtGPSLat);
            pnlGpsHeader.Controls.Add(edtCoordLongDD);
            pnlGpsHeader.Controls.Add(lblGPSLocation);
            pnlGpsHeader.Controls.Add(edtCoordLatDD);
            pnlGpsHeader.Controls.Add(lblCoordLong);
            pnlGpsHeader.Controls.Add(lblCoordLat);
            pnlGpsHeader.Controls.Add(label6);
            pnlGpsHeader.Controls.Add(lblCoord);
            pnlGpsHeader.Controls.Add(lblAltitude);
            pnlGpsHeader.Dock = global::System.Windows.Forms.DockStyle.Top;
            pnlGpsHeader.Location = new System.Drawing.Point(0, 0);
            pnlGpsHeader.Name = "pnlGpsHeader";
            pnlGpsHeader.Size = new System.Drawing.Size(240, 132);

            //
            // edtGPSAltitude
            //
            edtGPSAltitude.AllowNoneValue = true;
            edtGPSAltitude.BackColor = System.Drawing.Color.LightGray;
            edtGPSAltitude.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
            edtGPSAltitude.DecimalPlaces = 2;
            edtGPSAltitude.Increment = new decimal(new int[] {
            10,
            0,
            0,
            393216});
            edtGPSAltitude.Location = new System.Drawing.Point(156, 108);
            edtGPSAltitude.Maximum = new decimal(new int[] {
            15000,
            0,
            0,
            0});
            edtGPSAltitude.Minimum = new decimal(new int[] {
            15000,
            0,
            0,
            -2147483648});
            edtGPSAltitude.MinusButton.AdornmentType = global::Renvaren.Controls.NumericUpDown.AdornmentType.MinusRect;
            edtGPSAltitude.MinusButton.BackColor = System.Drawing.Color.LightGray;
            edtGPSAltitude.MinusButton.BorderStyle = global::Renvaren.Controls.NumericUpDown.RenvarenBorderStyle.None;
            edtGPSAltitude.MinusButton.Visible = false;
            edtGPSAltitude.Name = "edtGPSAltitude";
            edtGPSAltitude.PlusButton.AdornmentType = global::Renvaren.Controls.NumericUpDown.AdornmentType.PlusRect;
            edtGPSAltitude.PlusButton.BackColor = System.Drawing.Color.LightGray;
            edtGPSAltitude.PlusButton.BorderStyle = global::Renvaren.Controls.NumericUpDown.RenvarenBorderStyle.None;
            edtGPSAltitude.PlusButton.Visible = false;
            edtGPSAltitude.Size = new System.Drawing.Size(80, 22);
            edtGPSAltitude.TabIndex = 57;
            edtGPSAltitude.UpDownAlign = global::Renvaren.Controls.NumericUpDown.UpDownAlignment.Left;
            edtGPSAltitude.UpDownStyle = global::Renvaren.Controls.NumericUpDown.UpDownStyle.Decimal;
            edtGPSAltitude.UpDownWidth = 20;
            //
            // btnEditAltitude
            //
            btnEditAltitude.AdornmentType = global::Renvaren.Controls.NumericUpDown.AdornmentType.None;
            btnEditAltitude.BackColor = System.Drawing.Color.LightGray;
            btnEditAltitude.BorderStyle = global::Renvaren.Controls.NumericUpDown.RenvarenBorderStyle.None;
            btnEditAltitude.Location = new System.Drawing.Point(106, 108);
            btnEditAltitude.Name = "btnEditAltitude";
            btnEditAltitude.Size = new System.Drawing.Size(32, 22);
            btnEditAltitude.TabIndex = 52;
            btnEditAltitude.Text = "spinButton1";
            btnEditAltitude.Click += new global::System.EventHandler(btnEditAltitude_Click);
            //
            // edtAltitude
            //
            edtAltitude.AllowNoneValue = true;
            edtAltitude.BackColor = System.Drawing.Color.LightGray;
            edtAltitude.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
            edtAltitude.DecimalPlaces = 2;
            edtAltitude.Increment = new decimal(new int[] {
            10,
            0,
            0,
            393216});
            edtAltitude.Location = new System.Drawing.Point(37, 108);
            edtAltitude.Maximum = new decimal(new int[] {
            15000,
            0,
            0,
            0});
            edtAltitude.Minimum = new decimal(new int[] {
            15000,
            0,
            0,
            -2147483648});
            edtAltitude.MinusButton.AdornmentType = global::Renvaren.Controls.NumericUpDown.AdornmentType.MinusRect;
            edtAltitude.MinusButton.BackColor = System.Drawing.Color.LightGray;
            edtAltitude.MinusButton.BorderStyle = global::Renvaren.Controls.NumericUpDown.RenvarenBorderStyle.None;
            edtAltitude.MinusButton.Visible = false;
            edtAltitude.Name = "edtAltitude";
            edtAltitude.PlusButton.AdornmentType = global::Renvaren.Controls.NumericUpDown.AdornmentType.PlusRect;
            edtAltitude.PlusButton.BackColor = System.Drawing.Color.LightGray;
            edtAltitude.PlusButton.BorderStyle = global::Renvaren.Controls.NumericUpDown.RenvarenBorderStyle.None;
            edtAltitude.PlusButton.Visible = false;
            edtAltitude.Size = new System.Drawing.Size(70, 22);
            edtAltitude.TabIndex = 51;
            edtAltitude.UpDownAlign = global::Renvaren.Controls.NumericUpDown.UpDownAlignment.Left;
            edtAltitude.UpDownStyle = global::Renvaren.Controls.NumericUpDown.UpDownStyle.Decimal;
            edtAltitude.UpDownWidth = 20;
            //
            // btnEditLong
            //
            btnEditLong.AdornmentType = global::Renvaren.Controls.NumericUpDown.AdornmentType.None;
            btnEditLong.BackColor = System.Drawing.Color.LightGray;
            btnEditLong.BorderStyle = global::Renvaren.Controls.NumericUpDown.RenvarenBorderStyle.None;
            btnEditLong.Location = new System.Drawing.Point(106, 83);
            btnEditLong.Name = "btnEditLong";
            btnEditLong.Size = new System.Drawing.Size(32, 22);
            btnEditLong.TabIndex = 41;
            btnEditLong.Text = "spinButton1";
            btnEditLong.Click += new global::System.EventHandler(btnEditLong_Click);
            //
            // btnEditLat
            //
            btnEditLat.AdornmentType = global::Renvaren.Controls.NumericUpDown.AdornmentType.None;
            btnEditLat.BackColor = System.Drawing.Color.LightGray;
            btnEditLat.BorderStyle = global::Renvaren.Controls.NumericUpDown.RenvarenBorderStyle.None;
            btnEditLat.Location = new System.Drawing.Point(106, 58);
            btnEditLat.Name = "btnEditLat";
            btnEditLat.Size = new System.Drawing.Size(32, 22);
            btnEditLat.TabIndex = 40;
            btnEditLat.Text = "spinButton1";
            btnEditLat.Click += new global::System.EventHandler(btnEditLat_Click);
            // 
            // lblGpsPlaceName
            // 
            lblGpsPlaceName.Anchor = (global::System.Windows.Forms.AnchorStyles.Top | (global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right));
            lblGpsPlaceName.BackColor = System.Drawing.Color.White;
            lblGpsPlaceName.Font = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            lblGpsPlaceName.ForeColor = System.Drawing.Color.Black;
            lblGpsPlaceName.Location = new System.Drawing.Point(5, 22);
            lblGpsPlaceName.Name = "lblGpsPlaceName";
            lblGpsPlaceName.Size = new System.Drawing.Size(232, 22);
            lblGpsPlaceName.Text = "West border";
            // 
            // lblGpsCultNo
            // 
            lblGpsCultNo.BackColor = System.Drawing.Color.White;
            lblGpsCultNo.Font = new System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Regular);
            lblGpsCultNo.ForeColor = System.Drawing.Color.Black;
            lblGpsCultNo.Location = new System.Drawing.Point(62, 2);
            lblGpsCultNo.Name = "lblGpsCultNo";
            lblGpsCultNo.Size = new System.Drawing.Size(178, 22);
            lblGpsCultNo.Text = "123";
            // 
            // label1
            // 
            label1.Font = new System.Drawing.Font("Tahoma", 8F, global::System.Drawing.FontStyle.Regular);
            label1.ForeColor = System.Drawing.Color.Gray;
            label1.Location = new System.Drawing.Point(4, 6);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(74, 22);
            label1.Text = "Item. no.:";
            // 
            // edtGPSLong
            //
            edtGPSLong.AllowNoneValue = true;
            edtGPSLong.BackColor = System.Drawing.Color.LightGray;
            edtGPSLong.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
            edtGPSLong.DecimalPlaces = 6;
            edtGPSLong.Increment = new decimal(new int[] {
            10,
            0,
            0,
            393216});
            edtGPSLong.Location = new System.Drawing.Point(156, 83);
            edtGPSLong.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            edtGPSLong.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            edtGPSLong.MinusButton.AdornmentType = global::Renvaren.Controls.NumericUpDown.AdornmentType.MinusRect;
            edtGPSLong.MinusButton.BackColor = System.Drawing.Color.LightGray;
            edtGPSLong.MinusButton.BorderStyle = global::Renvaren.Controls.NumericUpDown.RenvarenBorderStyle.None;
            edtGPSLong.Name = "edtGPSLong";
            edtGPSLong.PlusButton.AdornmentType = global::Renvaren.Controls.NumericUpDown.AdornmentType.PlusRect;
            edtGPSLong.PlusButton.BackColor = System.Drawing.Color.LightGray;
            edtGPSLong.PlusButton.BorderStyle = global::Renvaren.Controls.NumericUpDown.RenvarenBorderStyle.None;
            edtGPSLong.ReadOnly = true;
            edtGPSLong.Size = new System.Drawing.Size(80, 22);
            edtGPSLong.TabIndex = 32;
            edtGPSLong.UpDownStyle = global::Renvaren.Controls.NumericUpDown.UpDownStyle.Decimal;
            edtGPSLong.UpDownWidth = 0;
            // 
            // edtGPSLat
            //
            edtGPSLat.AllowNoneValue = true;
            edtGPSLat.BackColor = System.Drawing.Color.LightGray;
            edtGPSLat.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
            edtGPSLat.DecimalPlaces = 6;
            edtGPSLat.Increment = new decimal(new int[] {
            10,
            0,
            0,
            393216});
            edtGPSLat.Location = new System.Drawing.Point(156, 58);
            edtGPSLat.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            edtGPSLat.Minimum = new decimal(new int[] {
            90,
            0,
            0,
            -2147483648});
            edtGPSLat.MinusButton.BackColor = System.Drawing.Color.LightGray;
            edtGPSLat.MinusButton.BorderStyle = global::Renvaren.Controls.NumericUpDown.RenvarenBorderStyle.None;
            edtGPSLat.Name = "edtGPSLat";
            edtGPSLat.PlusButton.BackColor = System.Drawing.Color.LightGray;
            edtGPSLat.PlusButton.BorderStyle = global::Renvaren.Controls.NumericUpDown.RenvarenBorderStyle.None;
            edtGPSLat.ReadOnly = true;
            edtGPSLat.Size = new System.Drawing.Size(80, 22);
            edtGPSLat.TabIndex = 33;
            edtGPSLat.UpDownWidth = 0;
            // 
            // edtCoordLongDD
            //
            edtCoordLongDD.AllowNoneValue = true;
            edtCoordLongDD.BackColor = System.Drawing.Color.LightGray;
            edtCoordLongDD.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
            edtCoordLongDD.DecimalPlaces = 6;
            edtCoordLongDD.Increment = new decimal(new int[] {
            10,
            0,
            0,
            393216});
            edtCoordLongDD.Location = new System.Drawing.Point(37, 83);
            edtCoordLongDD.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            edtCoordLongDD.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            edtCoordLongDD.MinusButton.AdornmentType = global::Renvaren.Controls.NumericUpDown.AdornmentType.MinusRect;
            edtCoordLongDD.MinusButton.BackColor = System.Drawing.Color.LightGray;
            edtCoordLongDD.MinusButton.BorderStyle = global::Renvaren.Controls.NumericUpDown.RenvarenBorderStyle.None;
            edtCoordLongDD.MinusButton.Visible = false;
            edtCoordLongDD.Name = "edtCoordLongDD";
            edtCoordLongDD.PlusButton.AdornmentType = global::Renvaren.Controls.NumericUpDown.AdornmentType.PlusRect;
            edtCoordLongDD.PlusButton.BackColor = System.Drawing.Color.LightGray;
            edtCoordLongDD.PlusButton.BorderStyle = global::Renvaren.Controls.NumericUpDown.RenvarenBorderStyle.None;
            edtCoordLongDD.PlusButton.Visible = false;
            edtCoordLongDD.Size = new System.Drawing.Size(70, 22);
            edtCoordLongDD.TabIndex = 31;
            edtCoordLongDD.UpDownAlign = global::Renvaren.Controls.NumericUpDown.UpDownAlignment.Left;
            edtCoordLongDD.UpDownStyle = global::Renvaren.Controls.NumericUpDown.UpDownStyle.Decimal;
            edtCoordLongDD.UpDownWidth = 20;
            //
            // lblGPSLocation
            //
            lblGPSLocation.Font = new System.Drawing.Font("Tahoma", 8F, global::System.Drawing.FontStyle.Regular);
            lblGPSLocation.ForeColor = System.Drawing.Color.Gray;
            lblGPSLocation.Location = new System.Drawing.Point(153, 43);
            lblGPSLocation.Name = "lblGPSLocation";
            lblGPSLocation.Size = new System.Drawing.Size(90, 22);
            lblGPSLocation.Text = "GPS location";
            // 
            // edtCoordLatDD
            //
            edtCoordLatDD.AllowNoneValue = true;
            edtCoordLatDD.BackColor = System.Drawing.Color.LightGray;
            edtCoordLatDD.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
            edtCoordLatDD.DecimalPlaces = 6;
            edtCoordLatDD.Increment = new decimal(new int[] {
            10,
            0,
            0,
            393216});
            edtCoordLatDD.Location = new System.Drawing.Point(37, 58);
            edtCoordLatDD.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            edtCoordLatDD.Minimum = new decimal(new int[] {
            90,
            0,
            0,
            -2147483648});
            edtCoordLatDD.MinusButton.BackColor = System.Drawing.Color.LightGray;
            edtCoordLatDD.MinusButton.BorderStyle = global::Renvaren.Controls.NumericUpDown.RenvarenBorderStyle.None;
            edtCoordLatDD.MinusButton.Visible = false;
            edtCoordLatDD.Name = "edtCoordLatDD";
            edtCoordLatDD.PlusButton.BackColor = System.Drawing.Color.LightGray;
            edtCoordLatDD.PlusButton.BorderStyle = global::Renvaren.Controls.NumericUpDown.RenvarenBorderStyle.None;
            edtCoordLatDD.PlusButton.Visible = false;
            edtCoordLatDD.Size = new System.Drawing.Size(70, 22);
            edtCoordLatDD.TabIndex = 29;
            edtCoordLatDD.UpDownAlign = global::Renvaren.Controls.NumericUpDown.UpDownAlignment.Left;
            edtCoordLatDD.UpDownWidth = 20;
            // 
            // label6
            // 
            label6.Font = new System.Drawing.Font("Tahoma", 8F, global::System.Drawing.FontStyle.Regular);
            label6.ForeColor = System.Drawing.Color.Gray;
            label6.Location = new System.Drawing.Point(2, 62);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(46, 22);
            label6.Text = "Lat(x)";
            // 
            // lblCoord
            // 
            lblCoord.Font = new System.Drawing.Font("Tahoma", 8F, global::System.Drawing.FontStyle.Regular);
            lblCoord.ForeColor = System.Drawing.Color.Gray;
            lblCoord.Location = new System.Drawing.Point(37, 43);
            lblCoord.Name = "lblCoord";
            lblCoord.Size = new System.Drawing.Size(104, 22);
            lblCoord.Text = "Recorded location";
            // 
            // lblAltitude
            // 
            lblAltitude.Font = new System.Drawing.Font("Tahoma", 8F, global::System.Drawing.FontStyle.Regular);
            lblAltitude.ForeColor = System.Drawing.Color.Gray;
            lblAltitude.Location = new System.Drawing.Point(2, 112);
            lblAltitude.Name = "lblAltitude";
            lblAltitude.Size = new System.Drawing.Size(46, 22);
            lblAltitude.Text = "Alt";
            // 
            // mainToolbar
            //
            mainToolbar.BackColor = System.Drawing.Color.Black;
            mainToolbar.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            mainToolbar.ForeColor = System.Drawing.SystemColors.WindowText;
            mainToolbar.Items.Add(tbBack);
            mainToolbar.Items.Add(tbKeyboard);
            mainToolbar.Items.Add(tbSave);
            mainToolbar.Items.Add(tbEdit);
            mainToolbar.Items.Add(tbZoomin);
            mainToolbar.Items.Add(tbZoomout);
            mainToolbar.Items.Add(tbCanceledit);
            mainToolbar.Items.Add(tbCommitedit);
            mainToolbar.Items.Add(tbEditmapmarker);
            mainToolbar.Items.Add(tbShowMarkersnearby);
            mainToolbar.Items.Add(tbHideMarkersnearby);
            mainToolbar.Items.Add(tbPrior);
            mainToolbar.Items.Add(tbNext);
            mainToolbar.Items.Add(tbPhoto);
            mainToolbar.Items.Add(tbImage);
            mainToolbar.Items.Add(tbAdd);
            mainToolbar.Items.Add(tbAddToTask);
            mainToolbar.Items.Add(tbCalcAzimuth);
            mainToolbar.ItemSpacing = 16;
            mainToolbar.Location = new System.Drawing.Point(0, 262);
            mainToolbar.Name = "mainToolbar";
            mainToolbar.Size = new System.Drawing.Size(240, 32);
            mainToolbar.TabIndex = 44;
            mainToolbar.ItemEntered += new global::System.EventHandler(mainToolbar_ItemEntered);
            // 
            // tbBack
            //

            tbBack.CustomSize = new System.Drawing.Size(32, 32);
            tbBack.ForeColor = System.Drawing.SystemColors.ControlText;
            tbBack.ItemSizeType = global::Renvaren.Controls.CommonControls.ToolbarItemSizeType.CustomSize;
            tbBack.Name = "tbBack";
            tbBack.StretchImage = true;
            tbBack.ToolbarItemBehavior = global::Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.HiLightAndClick;
            // 
            // tbKeyboard
            // 
            tbKeyboard.CustomSize = new System.Drawing.Size(32, 32);
            tbKeyboard.ForeColor = System.Drawing.SystemColors.ControlText;
            tbKeyboard.ItemSizeType = global::Renvaren.Controls.CommonControls.ToolbarItemSizeType.CustomSize;
            tbKeyboard.Name = "tbKeyboard";
            tbKeyboard.StretchImage = true;
            tbKeyboard.ToolbarItemBehavior = global::Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.HiLightAndClick;
            // 
            // tbSave
            // 
            tbSave.CustomSize = new System.Drawing.Size(32, 32);
            tbSave.ForeColor = System.Drawing.SystemColors.ControlText;
            tbSave.ItemSizeType = global::Renvaren.Controls.CommonControls.ToolbarItemSizeType.CustomSize;
            tbSave.Name = "tbSave";
            tbSave.StretchImage = true;
            tbSave.ToolbarItemBehavior = global::Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.HiLightAndClick;
            // 
            // tbEdit
            // 
            tbEdit.CustomSize = new System.Drawing.Size(32, 32);
            tbEdit.ForeColor = System.Drawing.SystemColors.ControlText;
            tbEdit.ItemSizeType = global::Renvaren.Controls.CommonControls.ToolbarItemSizeType.CustomSize;
            tbEdit.Name = "tbEdit";
            tbEdit.StretchImage = true;
            tbEdit.ToolbarItemBehavior = global::Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.HiLightAndClick;
            tbEdit.Visible = false;
            // 
            // tbZoomin
            // 
            tbZoomin.CustomSize = new System.Drawing.Size(32, 32);
            tbZoomin.ForeColor = System.Drawing.SystemColors.ControlText;
            tbZoomin.ItemSizeType = global::Renvaren.Controls.CommonControls.ToolbarItemSizeType.CustomSize;
            tbZoomin.Name = "tbZoomin";
            tbZoomin.StretchImage = true;
            tbZoomin.ToolbarItemBehavior = global::Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.HiLightAndClick;
            tbZoomin.Visible = false;
            // 
            // tbZoomout
            // 
            tbZoomout.CustomSize = new System.Drawing.Size(32, 32);
            tbZoomout.ForeColor = System.Drawing.SystemColors.ControlText;
            tbZoomout.ItemSizeType = global::Renvaren.Controls.CommonControls.ToolbarItemSizeType.CustomSize;
            tbZoomout.Name = "tbZoomout";
            tbZoomout.StretchImage = true;
            tbZoomout.ToolbarItemBehavior = global::Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.HiLightAndClick;
            tbZoomout.Visible = false;
            // 
            // tbCanceledit
            // 
            tbCanceledit.CustomSize = new System.Drawing.Size(32, 32);
            tbCanceledit.ForeColor = System.Drawing.SystemColors.ControlText;
            tbCanceledit.ItemSizeType = global::Renvaren.Controls.CommonControls.ToolbarItemSizeType.CustomSize;
            tbCanceledit.Name = "tbCanceledit";
            tbCanceledit.StretchImage = true;
            tbCanceledit.ToolbarItemBehavior = global::Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.HiLightAndClick;
            tbCanceledit.Visible = false;
            // 
            // tbCommitedit
            // 
            tbCommitedit.CustomSize = new System.Drawing.Size(32, 32);
            tbCommitedit.ForeColor = System.Drawing.SystemColors.ControlText;
            tbCommitedit.ItemSizeType = global::Renvaren.Controls.CommonControls.ToolbarItemSizeType.CustomSize;
            tbCommitedit.Name = "tbCommitedit";
            tbCommitedit.StretchImage = true;
            tbCommitedit.ToolbarItemBehavior = global::Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.HiLightAndClick;
            tbCommitedit.Visible = false;
            // 
            // tbEditmapmarker
            // 
            tbEditmapmarker.CustomSize = new System.Drawing.Size(32, 32);
            tbEditmapmarker.ForeColor = System.Drawing.SystemColors.ControlText;
            tbEditmapmarker.ItemSizeType = global::Renvaren.Controls.CommonControls.ToolbarItemSizeType.CustomSize;
            tbEditmapmarker.Name = "tbEditmapmarker";
            tbEditmapmarker.StretchImage = true;
            tbEditmapmarker.ToolbarItemBehavior = global::Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.HiLightAndClick;
            tbEditmapmarker.Visible = false;
            // 
            // tbShowMarkersnearby
            // 
            tbShowMarkersnearby.CustomSize = new System.Drawing.Size(32, 32);
            tbShowMarkersnearby.ForeColor = System.Drawing.SystemColors.ControlText;
            tbShowMarkersnearby.ItemSizeType = global::Renvaren.Controls.CommonControls.ToolbarItemSizeType.CustomSize;
            tbShowMarkersnearby.Name = "tbShowMarkersnearby";
            tbShowMarkersnearby.StretchImage = true;
            tbShowMarkersnearby.ToolbarItemBehavior = global::Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.HiLightAndClick;
            tbShowMarkersnearby.Visible = false;
            // 
            // tbHideMarkersnearby
            // 
            tbHideMarkersnearby.CustomSize = new System.Drawing.Size(32, 32);
            tbHideMarkersnearby.ForeColor = System.Drawing.SystemColors.ControlText;
            tbHideMarkersnearby.ItemSizeType = global::Renvaren.Controls.CommonControls.ToolbarItemSizeType.CustomSize;
            tbHideMarkersnearby.Name = "tbHideMarkersnearby";
            tbHideMarkersnearby.StretchImage = true;
            tbHideMarkersnearby.ToolbarItemBehavior = global::Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.HiLightAndClick;
            tbHideMarkersnearby.Visible = false;
            // 
            // tbPrior
            // 
            tbPrior.CustomSize = new System.Drawing.Size(32, 32);
            tbPrior.ForeColor = System.Drawing.SystemColors.ControlText;
            tbPrior.ItemSizeType = global::Renvaren.Controls.CommonControls.ToolbarItemSizeType.CustomSize;
            tbPrior.Name = "tbPrior";
            tbPrior.StretchImage = true;
            tbPrior.ToolbarItemBehavior = global::Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.HiLightAndClick;
            // 
            // tbNext
            // 
            tbNext.CustomSize = new System.Drawing.Size(32, 32);
            tbNext.ForeColor = System.Drawing.SystemColors.ControlText;
            tbNext.ItemSizeType = global::Renvaren.Controls.CommonControls.ToolbarItemSizeType.CustomSize;
            tbNext.Name = "tbNext";
            tbNext.StretchImage = true;
            tbNext.ToolbarItemBehavior = global::Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.HiLightAndClick;
            // 
            // tbPhoto
            // 
            tbPhoto.CustomSize = new System.Drawing.Size(32, 32);
            tbPhoto.ForeColor = System.Drawing.SystemColors.ControlText;
            tbPhoto.ItemSizeType = global::Renvaren.Controls.CommonControls.ToolbarItemSizeType.CustomSize;
            tbPhoto.Name = "tbPhoto";
            tbPhoto.StretchImage = true;
            tbPhoto.ToolbarItemBehavior = global::Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.HiLightAndClick;
            tbPhoto.Visible = false;
            // 
            // tbImage
            // 
            tbImage.CustomSize = new System.Drawing.Size(32, 32);
            tbImage.ForeColor = System.Drawing.SystemColors.ControlText;
            tbImage.ItemSizeType = global::Renvaren.Controls.CommonControls.ToolbarItemSizeType.CustomSize;
            tbImage.Name = "tbImage";
            tbImage.StretchImage = true;
            tbImage.ToolbarItemBehavior = global::Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.HiLightAndClick;
            tbImage.Visible = false;
            // 
            // tbAdd
            // 
            tbAdd.CustomSize = new System.Drawing.Size(32, 32);
            tbAdd.ForeColor = System.Drawing.SystemColors.ControlText;
            tbAdd.ItemSizeType = global::Renvaren.Controls.CommonControls.ToolbarItemSizeType.CustomSize;
            tbAdd.Name = "tbAdd";
            tbAdd.StretchImage = true;
            tbAdd.ToolbarItemBehavior = global::Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.HiLightAndClick;
            tbAdd.Visible = false;
            // 
            // tbAddToTask
            // 
            tbAddToTask.CustomSize = new System.Drawing.Size(32, 32);
            tbAddToTask.ForeColor = System.Drawing.SystemColors.ControlText;
            tbAddToTask.ItemSizeType = global::Renvaren.Controls.CommonControls.ToolbarItemSizeType.CustomSize;
            tbAddToTask.Name = "tbAddToTask";
            tbAddToTask.StretchImage = true;
            tbAddToTask.ToolbarItemBehavior = global::Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.HiLightAndClick;
            tbAddToTask.Visible = false;
            // 
            // tbCalcAzimuth
            // 
            tbCalcAzimuth.CustomSize = new System.Drawing.Size(32, 32);
            tbCalcAzimuth.ForeColor = System.Drawing.SystemColors.ControlText;
            tbCalcAzimuth.ItemSizeType = global::Renvaren.Controls.CommonControls.ToolbarItemSizeType.CustomSize;
            tbCalcAzimuth.Name = "tbCalcAzimuth";
            tbCalcAzimuth.StretchImage = true;
            tbCalcAzimuth.ToolbarItemBehavior = global::Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.HiLightAndClick;
            tbCalcAzimuth.Visible = false;
            // 
            // mainKeyboard
            // 
            mainKeyboard.PanelPlacement = global::Renvaren.Controls.KeyboardPro.PanelPlacementType.InplaceBottom;
            mainKeyboard.TapNotification = "No Sound";
            mainKeyboard.VisibilityChanged += new global::System.EventHandler(mainKeyboard_VisibilityChanged);
            // 
            // mnuMapGoogleHyb
            // 
            mnuMapGoogleHyb.Text = "Google Hybrid";
            // 
            // vScrollBar1
            // 
            vScrollBar1.BackColor = global::System.Drawing.SystemColors.Control;
            vScrollBar1.Dock = global::System.Windows.Forms.DockStyle.Left;
            vScrollBar1.Location = new System.Drawing.Point(32, 0);
            vScrollBar1.Name = "vScrollBar1";
            vScrollBar1.Size = new System.Drawing.Size(13, 90);
            vScrollBar1.TabIndex = 5;
            vScrollBar1.Thumb = cbmThumb;
            // 
            // timerKeepAlive
            // 
            timerKeepAlive.Tick += new global::System.EventHandler(timerKeepAlive_Tick);
            // 
            // toolTip1
            // 
            toolTip1.ForeColor = global::System.Drawing.SystemColors.InfoText;
            toolTip1.GradientBackColor = new global::Renvaren.Controls.OutlookControls.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, 50, 50, global::Renvaren.Controls.OutlookControls.FillDirection.FromLeft);
            toolTip1.Location = new System.Drawing.Point(0, 0);
            toolTip1.Name = "toolTip1";
            toolTip1.Size = new System.Drawing.Size(150, 150);
            toolTip1.TabIndex = 0;
            toolTip1.Text = "toolTip1";
            // 
            // pnlKeyboard
            //
            pnlKeyboard.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            pnlKeyboard.Location = new System.Drawing.Point(0, 242);
            pnlKeyboard.Name = "pnlKeyboard";
            pnlKeyboard.Size = new System.Drawing.Size(240, 20);
            // 
            // fmCultivation
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Dpi;
            AutoScroll = true;
            BackColor = System.Drawing.Color.Black;
            ClientSize = new System.Drawing.Size(240, 294);
            ControlBox = false;
            Controls.Add(rtcMain);
            Controls.Add(pnlAccessionHeading);
            Controls.Add(pnlKeyboard);
            Controls.Add(mainToolbar);
            KeyPreview = true;
            MinimizeBox = false;
            Name = "fmCultivation";
            Text = " ";
            Load += new global::System.EventHandler(fmCultivation_Load);
            Closed += new global::System.EventHandler(fmCultivation_Closed);
            Closing += new global::System.ComponentModel.CancelEventHandler(fmCultivation_Closing);
            HelpRequested += new global::System.Windows.Forms.HelpEventHandler(fmCultivation_HelpRequested);
            KeyDown += new global::System.Windows.Forms.KeyEventHandler(fmCultivation_KeyDown);
            ((global::System.ComponentModel.ISupportInitialize)(btnStartStopGps)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(btnGpsAccept)).EndInit();
            pnlAccessionHeading.ResumeLayout(false);
            tpTaxonName.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(rtcMain)).EndInit();
            rtcMain.ResumeLayout(false);
            rtpAccession.ResumeLayout(false);
            rtpCultivation.ResumeLayout(false);
            rtpImages.ResumeLayout(false);
            rtpMap.ResumeLayout(false);
            pnlMapEditTrack.ResumeLayout(false);
            pnlMapEditContainer.ResumeLayout(false);
            pnlMapEdit.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(btnMapMoveNorth)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(btnMapMoveSouth)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(btnMapMoveEast)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(btnMapMoveWest)).EndInit();
            rtpGPS.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(tabControl1)).EndInit();
            tabControl1.ResumeLayout(false);
            tpLocationGPS.ResumeLayout(false);
            gpLocationMAP.ResumeLayout(false);
            pnlGpsHeader.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
