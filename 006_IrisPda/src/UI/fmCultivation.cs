/*
 * Shows one plant accession in a tabbed, single-instance form with tabs for accession details,
 * cultivations, photos, map and GPS, and lets staff move between its cultivation records.
 * OpenAccession loads the accession business object, swaps it into the two binding sources between
 * BeginInit and EndInit, and then refreshes the recent-history list, the photo grid and the date
 * formats. After that it chooses the tab and the cultivation row. Photos are rebuilt as a
 * two-column grid of image buttons whose sizes depend on the screen resolution group. The static
 * m_Instance is created on demand by Instance and cleared by OnDispose, which runs through a
 * Disposer registered in components.
 */
using System;
using System.ComponentModel;
using System.Data.SqlServerCe;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Renvaren.Controls.MessageBox;

using IrisPda.Data;
using GMap.NET.GPS;
using GMap.NET;
using IrisPda.UI.Extentions;

namespace IrisPda.UI
{
    /// <summary>
    /// DetailView page numbers for dvCultivation; EnablePropagation compares CurrentPageIndex
    /// against these.
    /// </summary>
    class CultivationPageIndex
    {
        public const int Propagation = 2;
    }

    public partial class fmCultivation : Form
    {
        /// <summary>
        /// Indices into rtcMain.TabPages; the constructor hides TABgps and TABmap when no map
        /// control was created, and OpenAccession selects TABAccession or TABCultivation.
        /// </summary>
        const int TABAccession = 0;
        const int TABCultivation = 1;
        const int TABimages = 2;
        const int TABmap = 3;
        const int TABgps = 4;
        /// <summary>
        /// Static, so they are shared by every instance; they stay 0 until the first
        /// CreateImageButton call fills them for the screen's resolution group, and 0 in
        /// PreviewImageWidth marks them as not yet set.
        /// </summary>
        static int PreviewImageWidth = 0;
        static int PreviewImageHeight = 0;
        static int PreviewImageWidthMargin = 0;
        static int PreviewImagePadding = 0;
        const int PreviewImageStandardWidth = 100;

        /// <summary>
        /// The single form instance handed out by Instance; OnDispose resets it to null so the next
        /// Instance call builds a fresh form.
        /// </summary>
        static fmCultivation m_Instance;
        /// <summary>
        /// Disposes the shared form only when fmCultivation is not on the current call stack, so a
        /// form that is still showing or running is not torn down under its own callers.
        /// </summary>
        public static void ReleaseResources()
        {
            if (!FormHelper.IsInCallStack(typeof(fmCultivation)))
            {
                DisposeInstance();
            }
        }
        IntPtr m_gpsPowerHandle = System.IntPtr.Zero;
        bool m_ShowMarkersNearby = false;

        DayMonthOrYear m_CultStatusDay = new DayMonthOrYear();

        /// <summary>
        /// Closed and set to null in OnDispose after StopGps, so disposal both stops the GPS and
        /// releases it.
        /// </summary>
        Gps m_Gps;
        GpsAccuracyColors m_GpsColors;

        /// <summary>
        /// Created on the first OpenAccession and added to components, so they are disposed
        /// together with the form; later opens reuse them and only change their DataSource.
        /// </summary>
        BindingSource m_bsAccession;
        BindingSource m_bsCultivation;
        /// <summary>
        /// Created on the first LoadTaxonImages call; its DataSource is the accession's Taxonimages
        /// collection.
        /// </summary>
        BindingSource m_bsTaxonImage;

        /// <summary>
        /// Reset to -1 each time an accession is opened, so a selection from the previous accession
        /// does not carry over.
        /// </summary>
        int m_SelectedImageid = -1;
        /// <summary>
        /// Control groups toggled together by ShowGpsControls and ShowMapEditControls; the
        /// constructor starts both groups hidden.
        /// </summary>
        Control[] m_GPScontrols;
        Control[] m_MapEditControls;

        Accession m_BoAccession;
        StatusTooltip tpStatus;

        AccessionLookupMode m_LookupMode;


        IrisPlantMapControl gMap;
        IrisSearchMapControl m_SearchMap;
        bool m_GpsActive;

        System.ComponentModel.IContainer components;
        System.Windows.Forms.Panel pnlAccessionHeading;
        System.Windows.Forms.Label lblGPSMeters;
        System.Windows.Forms.Label lblCoordLong;
        System.Windows.Forms.Label lblCoordLat;
        System.Windows.Forms.Button button5;
        System.Windows.Forms.Button button6;
        System.Windows.Forms.Label label18;
        System.Windows.Forms.ProgressBar progressBar2;
        System.Windows.Forms.Label label19;
        System.Windows.Forms.Label label20;
        Renvaren.Controls.DetailView.DetailView dvAccession;
        Renvaren.Controls.DetailView.DetailView dvCultivation;
        Renvaren.Controls.AdvancedList.AdvancedList alCultivations;
        System.Windows.Forms.Panel pnlPhotos;
        System.Windows.Forms.ContextMenu cmnuPhoto;
        System.Windows.Forms.MenuItem mnuPhotoEdit;
        System.Windows.Forms.MenuItem mnuPhotoRemove;
        Renvaren.Controls.OutlookControls.ImageButton btnStartStopGps;
        Renvaren.Controls.OutlookControls.ImageButton btnGpsAccept;
        Renvaren.Controls.DetailView.ItemDateTime dviAccDetDate;
        System.Windows.Forms.MenuItem mnuPhotoView;
        Renvaren.Controls.CommonControls.TabControl rtcMain;
        Renvaren.Controls.CommonControls.TabPage rtpAccession;
        Renvaren.Controls.CommonControls.TabPage rtpCultivation;
        Renvaren.Controls.CommonControls.TabPage rtpImages;
        Renvaren.Controls.CommonControls.TabPage rtpGPS;
        System.Windows.Forms.ContextMenu mnuContext;
        System.Windows.Forms.MenuItem mnuHelp;
        System.Windows.Forms.MenuItem mnuBack;
        Renvaren.Controls.AdvancedList.RowTemplate rowTemplate1;
        Renvaren.Controls.AdvancedList.TextCell crCultno;
        Renvaren.Controls.AdvancedList.TextCell crCultStatusName;
        Renvaren.Controls.AdvancedList.TextCell crCultStatusDate;
        Renvaren.Controls.AdvancedComboBox.ItemTemplate SIZEL14;
        Renvaren.Controls.AdvancedComboBox.TextCell textCell6;
        Renvaren.Controls.AdvancedComboBox.TextCell textCell7;
        Renvaren.Controls.AdvancedComboBox.ItemTemplate SIZEL12;
        Renvaren.Controls.AdvancedComboBox.TextCell textCell8;
        Renvaren.Controls.AdvancedComboBox.ItemTemplate SIZEL14A;
        Renvaren.Controls.AdvancedComboBox.TextCell textCell9;
        Renvaren.Controls.AdvancedComboBox.TextCell textCell10;
        Renvaren.Controls.CommonControls.ToolbarControl mainToolbar;
        Renvaren.Controls.CommonControls.ToolbarItem tbBack;
        Renvaren.Controls.CommonControls.ToolbarItem tbKeyboard;
        Renvaren.Controls.CommonControls.ToolbarItem tbSave;
        Renvaren.Controls.CommonControls.ToolbarItem tbPrior;
        Renvaren.Controls.KeyboardPro.KeyboardPro mainKeyboard;
        Renvaren.Controls.CommonControls.ToolbarItem tbNext;
        Renvaren.Controls.CommonControls.ToolbarItem tbPhoto;
        Renvaren.Controls.CommonControls.ToolbarItem tbImage;
        Renvaren.Controls.AdvancedList.TextCell crPlaceName;
        Renvaren.Controls.AdvancedList.ButtonCell crSelect;
        Renvaren.Controls.CommonControls.TouchPanel tpTaxonName;
        System.Windows.Forms.Label lblTaxonName;
        System.Windows.Forms.Label label6;
        System.Windows.Forms.Label lblGPSLocation;
        System.Windows.Forms.Label lblCoord;
        System.Windows.Forms.Label lblGPSsat;
        Renvaren.Controls.NumericUpDown.NumericUpDown edtCoordLatDD;
        Renvaren.Controls.NumericUpDown.NumericUpDown edtCoordLongDD;
        Renvaren.Controls.NumericUpDown.NumericUpDown edtGPSLong;
        Renvaren.Controls.NumericUpDown.NumericUpDown edtGPSLat;
        System.Windows.Forms.Panel pnlGpsHeader;
        Renvaren.Controls.CommonControls.TabControl tabControl1;
        Renvaren.Controls.CommonControls.TabPage tpLocationGPS;
        Renvaren.Controls.CommonControls.TabPage gpLocationMAP;
        Renvaren.Controls.ImageBox.ImageBox imgMap;
        Renvaren.Controls.CommonControls.TabPage rtpMap;
        Renvaren.Controls.CommonControls.ToolbarItem tbZoomin;
        Renvaren.Controls.CommonControls.ToolbarItem tbZoomout;
        Renvaren.Controls.ProgressBar.ProgressBar pbGPSquality;
        System.Windows.Forms.MenuItem mnuMapGoogleHyb;
        Renvaren.Controls.OutlookControls.ImageButton btnMapMoveNorth;
        Renvaren.Controls.OutlookControls.ImageButton btnMapMoveWest;
        Renvaren.Controls.OutlookControls.ImageButton btnMapMoveSouth;
        Renvaren.Controls.OutlookControls.ImageButton btnMapMoveEast;
        System.Windows.Forms.Label lblMapMovePrecision;
        Renvaren.Controls.CommonControls.ToolbarItem tbEditmapmarker;
        Renvaren.Controls.CommonControls.ToolbarItem tbCanceledit;
        Renvaren.Controls.CommonControls.ToolbarItem tbCommitedit;
        Renvaren.Controls.ScrollBar.ScrollBarThumb cbmThumb;
        Renvaren.Controls.ScrollBar.VScrollBar vScrollBar1;
        Renvaren.Controls.ScrollBar.ScrollBarTrack cbmTrack;
        Renvaren.Controls.ScrollBar.HScrollBar cbMapMovePrecision;
        System.Windows.Forms.Panel pnlMapEdit;
        System.Windows.Forms.Panel pnlMapEditContainer;
        System.Windows.Forms.Panel pnlMapEditTrack;
        System.Windows.Forms.Label label1;
        System.Windows.Forms.Label lblGpsPlaceName;
        System.Windows.Forms.Label lblGpsCultNo;
        System.Windows.Forms.Timer timerKeepAlive;
        Renvaren.Controls.OutlookControls.ToolTip toolTip1;
        Renvaren.Controls.DetailView.ItemTextBox dviAccFamilyName;
        Renvaren.Controls.DetailView.ItemTextBox dviDetLevelName;
        Renvaren.Controls.AdvancedComboBox.ItemTemplate SIZE14;
        Renvaren.Controls.AdvancedComboBox.ItemTemplate SIZE12;
        Renvaren.Controls.AdvancedComboBox.TextCell textCell1;
        Renvaren.Controls.AdvancedComboBox.TextCell textCell2;
        Renvaren.Controls.DetailView.ItemTextBox dvcItemAccNoFull;
        Renvaren.Controls.DetailView.ItemAdvancedComboBox dvcCultPlaceId;
        Renvaren.Controls.AdvancedComboBox.ItemTemplate itemTemplate1;
        Renvaren.Controls.AdvancedComboBox.TextCell textCell3;
        Renvaren.Controls.AdvancedComboBox.TextCell textCell4;
        Renvaren.Controls.AdvancedComboBox.ItemTemplate itemTemplate2;
        Renvaren.Controls.AdvancedComboBox.TextCell textCell5;
        Renvaren.Controls.AdvancedComboBox.ItemTemplate itemTemplate3;
        Renvaren.Controls.AdvancedComboBox.TextCell textCell11;
        Renvaren.Controls.AdvancedComboBox.TextCell textCell12;
        Renvaren.Controls.DetailView.ItemAdvancedComboBox dvcCultStatusId;
        Renvaren.Controls.AdvancedComboBox.ItemTemplate itemTemplate4;
        Renvaren.Controls.AdvancedComboBox.TextCell textCell13;
        Renvaren.Controls.AdvancedComboBox.ItemTemplate itemTemplate5;
        Renvaren.Controls.AdvancedComboBox.TextCell textCell14;
        Renvaren.Controls.DetailView.ItemUIDateTime dvcCultStatusDateTime;
        Renvaren.Controls.DetailView.ItemComboBox dvcCultLabelType;
        Renvaren.Controls.DetailView.ItemNumeric dvcCultLabelCount;
        Renvaren.Controls.DetailView.ItemComboBox dvcCultLabelStatus;
        Renvaren.Controls.DetailView.ItemTextBox dvcCultComment;
        Renvaren.Controls.DetailView.ItemNumeric dvcCultNo;
        Renvaren.Controls.DetailView.ItemPageBreak dvcCultPageDetails;
        ItemLinkButton dvcCultHeight;
        Renvaren.Controls.DetailView.ItemNumeric dvcCultTrunks;
        ItemLinkButton dvcCultStemGirth;
        ItemLinkButton dvcCultStemDiam;
        ItemLinkButton dvcCultCrownN;
        ItemLinkButton dvcCultCrownS;
        ItemLinkButton dvcCultCrownE;
        ItemLinkButton dvcCultCrownW;
        Renvaren.Controls.DetailView.ItemPageBreak dvcCultPageMeasurements;
        Renvaren.Controls.NumericUpDown.SpinButton btnEditLat;
        Renvaren.Controls.NumericUpDown.SpinButton btnEditLong;
        Renvaren.Controls.NumericUpDown.SpinButton btnEditAltitude;
        Renvaren.Controls.NumericUpDown.NumericUpDown edtAltitude;
        System.Windows.Forms.Label lblAltitude;
        Renvaren.Controls.NumericUpDown.NumericUpDown edtGPSAltitude;
        Renvaren.Controls.DetailView.ItemComboBox dvcCultSpecimenCount;
        Renvaren.Controls.CommonControls.ToolbarItem tbAdd;
        Renvaren.Controls.CommonControls.ToolbarItem tbEdit;
        Renvaren.Controls.DetailView.ItemComboBox dvcCondition;
        Renvaren.Controls.DetailView.ItemComboBox dvcPropEnvironment;
        Renvaren.Controls.DetailView.ItemComboBox dvcPropMaterial;
        Renvaren.Controls.DetailView.ItemComboBox dvcPropTreatment;
        Renvaren.Controls.DetailView.ItemComboBox dvcPropMedium;
        Renvaren.Controls.DetailView.ItemComboBox dvcPropContainer;
        Renvaren.Controls.DetailView.ItemComboBox dvcPropDuration;
        Renvaren.Controls.DetailView.ItemPageBreak dvcCultPagePropagation;
        System.Windows.Forms.Panel pnlKeyboard;
        Renvaren.Controls.CommonControls.ToolbarItem tbShowMarkersnearby;
        Renvaren.Controls.CommonControls.ToolbarItem tbHideMarkersnearby;
        Renvaren.Controls.CommonControls.ToolbarItem tbAddToTask;
        Renvaren.Controls.CommonControls.ToolbarItem tbCalcAzimuth;
        Renvaren.Controls.DetailView.ItemTextBox dvcItemCultPlaceCode;
        Renvaren.Controls.DetailView.ItemComboBox dvcCultLabelType2;
        Renvaren.Controls.DetailView.ItemNumeric dvcCultLabelCount2;
        Renvaren.Controls.DetailView.ItemComboBox dvcCultLabelStatus2;
        Renvaren.Controls.DetailView.ItemComboBox dvcPropFailure;
        Renvaren.Controls.DetailView.ItemTextBox dvcPropComment;
        Renvaren.Controls.DetailView.ItemComboBox dvcPropQuantity;

        public fmCultivation()
        {
            // InitializeComponent must run first because every step below uses the
            // designer-created controls.
            InitializeComponent();
            pnlKeyboard.Visible = false;
            tpStatus = new StatusTooltip();
            Controls.Add(tpStatus);

            this.mainKeyboard.TapNotification = IrisPda.Data.Settings.Instance.KeyboardTapTapNotification;

            // The map control is created only when the device's resolution group supports map and
            // GPS and garden map settings exist; otherwise gMap stays null and the map and GPS
            // tabs are hidden further down.
            if (IrisPda.Data.Settings.Instance.DeviceSupportsMapAndGps(FormHelper.ScreenResolutionGroup(this)))
            {
                if (IrisPda.Data.CodeResultSets.GardenMap.IsEmpty)
                {
                    // The missing-map warning is shown once per installation, because the flag is
                    // saved through Settings.Update right after the message box.
                    if (!IrisPda.Data.Settings.Instance.WarningMissingGardenMapInfo)
                    {
                        AdvancedMessageBox.Show(IrisPda.Properties.Resources.MapSettingsMissing, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        IrisPda.Data.Settings.Instance.WarningMissingGardenMapInfo = true;
                        IrisPda.Data.Settings.Instance.Update();
                    }
                }
                else
                {
                    gMap = new IrisPlantMapControl();
                    this.rtpMap.Controls.Add(gMap);
                    // The map is centred on the configured garden centre latitude and longitude,
                    // and then given the garden's marker types for locations and items.
                    gMap.InitControl("gMap", CodeResultSets.GardenMap.MapType, CodeResultSets.GardenMap.CenterLatDD, CodeResultSets.GardenMap.CenterLongDD);
                    gMap.TrySetMarkerTypes(CodeResultSets.GardenMap.MarkerTypeLoc, CodeResultSets.GardenMap.MarkerTypeItem);
                }
            }

            ControlImageHelper.AssignImage(tbBack, "Toolbar.Back");
            ControlImageHelper.AssignImage(tbKeyboard, "Toolbar.Keyboard");
            ControlImageHelper.AssignImage(tbSave, "Toolbar.Save");
            ControlImageHelper.AssignImage(tbZoomin, "Toolbar.Zoomin");
            ControlImageHelper.AssignImage(tbZoomout, "Toolbar.Zoomout");
            ControlImageHelper.AssignImage(tbEdit, "Toolbar.Edit");
            ControlImageHelper.AssignImage(tbCanceledit, "Toolbar.Cancel");
            ControlImageHelper.AssignImage(tbCommitedit, "Toolbar.Confirm");
            ControlImageHelper.AssignImage(tbEditmapmarker, "Toolbar.Markermove");
            ControlImageHelper.AssignImage(this.tbShowMarkersnearby, "Toolbar.Markersnearby");
            ControlImageHelper.AssignImage(this.tbHideMarkersnearby, "Toolbar.Markersnearview");
            ControlImageHelper.AssignImage(tbPrior, "Toolbar.Up");
            ControlImageHelper.AssignImage(tbNext, "Toolbar.Down");
            ControlImageHelper.AssignImage(tbPhoto, "Toolbar.Photo");
            ControlImageHelper.AssignImage(tbImage, "Toolbar.Photofolder");
            ControlImageHelper.AssignImage(tbAdd, "Toolbar.Plus");
            ControlImageHelper.AssignImage(tbAddToTask, "Toolbar.Taskadd");
            ControlImageHelper.AssignImage(tbCalcAzimuth, "Toolbar.Calcazimuth");

            ControlImageHelper.AssignSmallImage(crSelect, "Buttons.OpenSml");

            ControlImageHelper.AssignImage(btnMapMoveNorth, "Buttons.GoUp");
            ControlImageHelper.AssignImage(btnMapMoveWest, "Buttons.GoLeft");
            ControlImageHelper.AssignImage(btnMapMoveSouth, "Buttons.GoDown");
            ControlImageHelper.AssignImage(btnMapMoveEast, "Buttons.GoRight");

            // Three images for the start/stop button: open, pause and busy.
            ControlImageHelper.AssignImage(btnStartStopGps, "Buttons.Open", "Buttons.Pause", "Buttons.Busy");
            ControlImageHelper.AssignImage(btnGpsAccept, "Buttons.Confirm");

            m_GPScontrols = new Control[] { lblGPSLocation, edtGPSLong, edtGPSLat, edtGPSAltitude, lblGPSMeters, lblGPSsat, btnGpsAccept, pbGPSquality };
            m_MapEditControls = new Control[] { pnlMapEditContainer, pnlMapEditTrack };
            ShowGpsControls(false);
            // The map edit panels are brought to the front before they are hidden, so when they
            // are shown later they lie above the other controls on the page.
            foreach (Control ctrl in m_MapEditControls)
            {
                ctrl.BringToFront();
            }
            ShowMapEditControls(false);


            // OnDispose is registered through components, so it runs when the form is disposed;
            // this is what clears m_Instance and stops the GPS.
            this.components.Add(new Disposer(OnDispose)); // schedule the method OnDispose() to be called when the form is disposed
            TabControlHelper.ApplyStyling(rtcMain);

            // The tab pages are hidden by index, so the TAB constants must match the page order in
            // rtRTcMain.
            if (this.gMap == null)
            {
                //Hide map and gps
                rtcMain.TabPages[TABgps].Visible = false;
                rtcMain.TabPages[TABmap].Visible = false;
            }
            else
            {
                // The mouse handler is attached only when gMap exists, so gMap_MouseDown never
                // sees a null map.
                gMap.MouseDown += new MouseEventHandler(gMap_MouseDown);
            }
        }

        void gMap_MouseDown(object sender, MouseEventArgs e)
        {
            // Passes the tap's pixel position to the map, which toggles the label of the marker at
            // that point.
            this.gMap.ToogleMarkerLabelForPoint(e.X, e.Y);
        }

        /// <summary>
        /// Returns the shared form and builds it on the first call with a wait cursor, because
        /// construction can be slow; on every call the owner is reset to the caller, so the form
        /// always belongs to the form that asked for it last.
        /// </summary>
        public static fmCultivation Instance(Form _owner)
        {
            if (m_Instance == null)
            {
                Cursor.Current = Cursors.WaitCursor;
                m_Instance = new fmCultivation();
                m_Instance.Owner = _owner;
                Cursor.Current = Cursors.Default;
            }
            else
            {
                m_Instance.Owner = _owner;
            }
            return m_Instance;
        }

        /// <summary>
        /// Dispose runs OnDispose through the registered Disposer, and OnDispose sets m_Instance to
        /// null, so this needs no assignment of its own.
        /// </summary>
        public static void DisposeInstance()
        {
            if (m_Instance != null)
            {
                m_Instance.Dispose();
            }
        }

        /// <summary>
        /// Rebinds the existing instance's controls via BindDataSources; it does nothing if no
        /// instance exists.
        /// </summary>
        public static void ReconnectInstance()
        {
            if (m_Instance != null)
            {
                m_Instance.BindDataSources();
            }
        }

        protected void OnDispose(bool disposing)
        {
            // The static reference is cleared only when it still points to this form, so a newer
            // instance is not dropped by accident.
            if (this == m_Instance)
            {
                m_Instance = null;
            }
            // The photo buttons are disposed here explicitly before the GPS is stopped and closed.
            FormHelper.ClearAndDispose(pnlPhotos.Controls);
            StopGps();
            if (m_Gps != null)
            {
                m_Gps.Close();
                m_Gps = null;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the owner of the search map
        /// </summary>
        /// <value>The search map.</value>
        public IrisSearchMapControl SearchMap
        {
            get { return this.m_SearchMap; }
            set { this.m_SearchMap = value; }
        }


        /// <summary>
        /// Open the form, apply the filtering
        /// </summary>
        public bool OpenAccession(int? _objectD, int? _itemID, AccessionLookupMode lookupMode)
        {
            // Maps missing ids to 0. For example, (5, null) becomes OpenAccession(5, 0, mode),
            // which loads accession 5 without preselecting a cultivation and shows the accession
            // tab.
            if (!_objectD.HasValue)
            {
                return OpenAccession(0, 0, lookupMode);
            }
            else if (!_itemID.HasValue)
            {
                return OpenAccession(_objectD.Value, 0, lookupMode);
            }
            else
            {
                return OpenAccession(_objectD.Value, _itemID.Value, lookupMode);
            }
        }

        /// <summary>
        /// Convenience overload that always resets the tab, because retainActiveTab is false.
        /// </summary>
        public bool OpenAccession(int Accid, int _accessionItemId, AccessionLookupMode lookupMode)
        {
            return OpenAccession(Accid, _accessionItemId, lookupMode, false);
        }

        public bool OpenAccession(int Accid, int _accessionItemId, AccessionLookupMode lookupMode, bool retainActiveTab)
        {
            Accession boAccession;
            try
            {
                // A missing accession arrives here as InvalidOperationException. The user is told,
                // any binding sources that already exist get EndInit, and false is returned, so
                // the form keeps showing the previous accession.
                boAccession = Accession.GetAccession(Accid);
            }
            catch (InvalidOperationException)
            {
                AdvancedMessageBox.Show(IrisPda.Properties.Resources.AccessionNotAvailable, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                if (m_bsAccession != null)
                {
                    ((System.ComponentModel.ISupportInitialize)m_bsAccession).EndInit();
                }
                if (m_bsCultivation != null)
                {
                    ((System.ComponentModel.ISupportInitialize)m_bsCultivation).EndInit();
                }
                return false;
            }

            return OpenAccession(boAccession, _accessionItemId, lookupMode, retainActiveTab);
        }

        /// <summary>
        /// Returns true once the accession is bound. AccessionItemId is a cultivation id, and 0
        /// means no cultivation is preselected.
        /// </summary>
        public bool OpenAccession(Accession _accession, int AccessionItemId, AccessionLookupMode lookupMode, bool retainActiveTab)
        {
            toolTip1.Hide();
            // On the first call the binding sources are created, their events are hooked and
            // BindControls runs once; later calls only reopen initialization. This keeps controls
            // from being bound twice.
            if (m_bsAccession == null)
            {
                // Register for the currentitemchangedevent
                m_bsAccession = new BindingSource();
                components.Add(m_bsAccession);
                ((System.ComponentModel.ISupportInitialize)m_bsAccession).BeginInit();

                m_bsCultivation = new BindingSource();
                components.Add(m_bsCultivation);
                ((System.ComponentModel.ISupportInitialize)m_bsCultivation).BeginInit();
                m_bsCultivation.CurrentItemChanged += new EventHandler(m_bsCultivation_CurrentItemChanged);
                m_bsCultivation.PositionChanged += new EventHandler(OnCultivationPositionChanged);
                BindControls();
            }
            else
            {
                ((System.ComponentModel.ISupportInitialize)m_bsAccession).BeginInit();
                ((System.ComponentModel.ISupportInitialize)m_bsCultivation).BeginInit();
            }
            // Both DataSource assignments happen between BeginInit and EndInit, so the bound
            // controls see the change only once both sources are set.
            m_SelectedImageid = -1;
            m_BoAccession = _accession;
            m_bsAccession.DataSource = m_BoAccession;
            m_bsCultivation.DataSource = m_BoAccession.Cultivations;


            ((System.ComponentModel.ISupportInitialize)m_bsAccession).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_bsCultivation).EndInit();



            // These steps all read m_BoAccession, so they must follow the assignment above.
            UpdateOpenedHistory();
            LoadTaxonImages();


            UpdateDetDateFormat();

            // A requested cultivation switches to the cultivation tab. The position is searched
            // only when there is more than one row, because a single row is already at position 0.
            // Example: cultivation ids 11, 42, 57 and a request for 42 give IndexOfCultId = 1, so
            // the position becomes 1; an id that is not found leaves the position unchanged.
            if (AccessionItemId != 0)
            {
                rtcMain.SelectedIndex = TABCultivation;
                if (m_bsCultivation.Count > 1)
                {
                    int ix = m_BoAccession.Cultivations.IndexOfCultId(AccessionItemId);
                    if (ix > -1)
                    {
                        m_bsCultivation.Position = ix;
                    }
                }
            }
            else
            {
                // Without a cultivation id the accession tab is shown, unless the caller asked to
                // keep the current tab.
                if (!retainActiveTab)
                {
                    rtcMain.SelectedIndex = TABAccession;
                }
            }
            EnableControls();

            this.m_LookupMode = lookupMode;

            return true;
        }

        /// <summary>
        /// Optionally asks first, then has fmAccession create the accession. Only on OK is the new
        /// record opened here and the form shown modally; a failed open shows nothing.
        /// </summary>
        public static void AddNewAccession(Form formOwner, bool askBeforeContinue)
        {
            if (askBeforeContinue)
            {
                if (AdvancedMessageBox.Show(IrisPda.Properties.Resources.AddNewAccessionQuestion, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.OK)
                {
                    return;
                }
            }
            Accession boAccession;
            DialogResult rslt = fmAccession.Instance(formOwner).AddNewAccession(formOwner, out boAccession);
            if (rslt == DialogResult.OK)
            {
                // Now open the accession in the viewer
                  bool success = fmCultivation.Instance(formOwner).OpenAccession(boAccession, 0, AccessionLookupMode.Default, false);

                if (success)
                {
                    FormHelper.ShowDialogEx(fmCultivation.Instance(formOwner), formOwner);
                }

                boAccession = null;
            }
        }

        private void m_bsCultivation_CurrentItemChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Creates the image binding source on the first call, points it at the current accession's
        /// photos and rebuilds the photo grid. It always returns true and needs m_BoAccession to be
        /// set.
        /// </summary>
        public bool LoadTaxonImages()
        {
            if (m_bsTaxonImage == null)
            {
                m_bsTaxonImage = new BindingSource();
                components.Add(m_bsTaxonImage);
            }
            m_bsTaxonImage.DataSource = m_BoAccession.Taxonimages;
            LoadImages();

            return true;
        }

        /// <summary>
        /// Places buttons in a two-column grid: the column comes from index % 2 and the row from
        /// index / 2. On QVGA, index 3 gives x = 1 × (100 + 20 + 2 × 10) = 140 and y = 1 × (120 +
        /// 20) = 140; on other screens, x = 1 × (200 + 40 + 40) = 280 and y = 1 × (240 + 40) = 280.
        /// </summary>
        private Renvaren.Controls.OutlookControls.ImageButton CreateImageButton(int index)
        {
            int ix, yIX;
            Renvaren.Controls.OutlookControls.ImageButton ibPhoto;
            if (PreviewImageWidth == 0)
            {
                DisplayResolutionGroup resGroup = FormHelper.ScreenResolutionGroup(this);
                if (resGroup == DisplayResolutionGroup.LowRes)
                {
                    PreviewImageWidth = PreviewImageStandardWidth;
                    PreviewImageHeight = 120;
                    PreviewImageWidthMargin = 10;
                    PreviewImagePadding = 20;
                }
                else
                {
                    PreviewImageWidth = 200;
                    PreviewImageHeight = 240;
                    PreviewImageWidthMargin = 20;
                    PreviewImagePadding = 40;
                }
            }
            ibPhoto = new Renvaren.Controls.OutlookControls.ImageButton();
            ix = index % 2 * (PreviewImageWidth + PreviewImagePadding + PreviewImageWidthMargin * 2);
            yIX = index / 2 * (PreviewImageHeight + PreviewImagePadding);

            ibPhoto.AutoTransparent = false;
            ibPhoto.Bounds = new Rectangle(ix, yIX, PreviewImageWidth, PreviewImageHeight);
            ibPhoto.Click += new EventHandler(btnPhoto_Click);
            ibPhoto.ContextMenu = cmnuPhoto;
            // The horizontal image margin matches the extra width that was added to each column
            // above, so the thumbnail sits centred within it.
            ibPhoto.ImageMargin = new Renvaren.Controls.OutlookControls.ImageMargin(PreviewImageWidthMargin, 0, PreviewImageWidthMargin, 0);
            ibPhoto.ImageAlignment = Renvaren.Controls.OutlookControls.Alignment.TopCenter;
            ibPhoto.TextAlignment = Renvaren.Controls.OutlookControls.Alignment.BottomCenter;

            return ibPhoto;
        }

        /// <summary>
        /// An empty thumbnail gets a blank bitmap the size of the button and returns early, so its
        /// Tag and Text stay unset.
        /// </summary>
        private void UpdateImageButton(Renvaren.Controls.OutlookControls.ImageButton ib, TaxonImage ti)
        {
            if (ti.ImageThumb.Length == 0)
            {
                ib.ImageDefault = new Bitmap(ib.Width, ib.Height);
                return;
            }
            MemoryStream ms = new MemoryStream(ti.ImageThumb);
            Bitmap bmp;
            // Thumbnails are stored at QVGA size, so on VGA they are scaled to double width and
            // height to fill the larger buttons.
            if (FormHelper.ScreenResolutionGroup(this) == DisplayResolutionGroup.HighRes)
            {
                // Double the size
                Bitmap smallImage = new Bitmap(ms);
                bmp = new Bitmap(smallImage.Width * 2, smallImage.Height * 2);
                FormHelper.CopyScaled(bmp, smallImage);
                smallImage.Dispose();
            }
            else
            {
                bmp = new Bitmap(ms);
            }

            // The image id is kept as a string in Tag, and handlers can read which photo a button
            // shows from there.
            ib.Tag = ti.ImageId.ToString();

            int cultIX;
            // The caption is the full item accession number of the linked cultivation. It is left
            // empty when the photo has no cultivation (CultId of 0 or less) or the cultivation is
            // not in this accession.
            if (ti.CultId > 0)
            {
                cultIX = m_BoAccession.Cultivations.IndexOfCultId(ti.CultId);
                if (cultIX > -1)
                {
                    ib.Text = m_BoAccession.Cultivations[cultIX].ItemAccNoFull;
                }
                else
                {
                    ib.Text = string.Empty;
                }
            }
            else
            {
                ib.Text = string.Empty;
            }

            ib.ImageDefault = bmp;
        }

        private void LoadImages()
        {
            // Existing buttons are disposed before new ones are built, because the bitmaps they
            // hold are not freed otherwise.
            FormHelper.ClearAndDispose(pnlPhotos.Controls);
            Renvaren.Controls.OutlookControls.ImageButton ibPhoto;
            int ix = 0;
            foreach (TaxonImage ti in m_BoAccession.Taxonimages)
            {
                // Images with UpdateKind 3 are skipped. ix grows only for images that are shown,
                // so the grid has no gaps and the tab shows the number of images actually listed.
                if (ti.UpdateKind == 3)
                {
                    continue;
                }
                ibPhoto = CreateImageButton(ix);
                pnlPhotos.Controls.Add(ibPhoto);
                UpdateImageButton(ibPhoto, ti);
                ix++;
            }
            rtpImages.TabItem.Text = string.Format("{0} ", ix);
        }

        /// <summary>
        /// Adds an entry to OpenedCultivations stamped with the current time. Only the first
        /// cultivation's id, number and place name are recorded, and an accession without
        /// cultivations leaves those fields at their defaults.
        /// </summary>
        private void UpdateOpenedHistory()
        {
            OpenedCultivation oc = new OpenedCultivation();
            oc.AccId = m_BoAccession.AccId;
            oc.AccIdent = m_BoAccession.AccNoFull;
            oc.TaxonName = m_BoAccession.TaxonName;
            if (m_BoAccession.Cultivations.Count > 0)
            {
                oc.CultId = m_BoAccession.Cultivations[0].CultId;
                oc.CultNo = m_BoAccession.Cultivations[0].CultNo;
                oc.CultPlaceName = m_BoAccession.Cultivations[0].PlaceName;
            }
            oc.OpenedDate = DateTime.Now;
            OpenedCultivations.Instance.AddItem(oc);
        }

        /// <summary>
        /// The status date uses the date format of the current cultivation. An empty list or no
        /// current position clears the format and does not cast Current.
        /// </summary>
        private void UpdateCultStatusDateFormat()
        {
            if (m_bsCultivation != null)
            {
                if (m_bsCultivation.Count == 0 || m_bsCultivation.Position < 0)
                {
                    dvcCultStatusDateTime.Format = string.Empty;
                    return;
                }
                this.dvcCultStatusDateTime.Format = (m_bsCultivation.Current as Cultivation).CultStatusDateFormat;
            }
        }

        /// <summary>
        /// Shows the propagation page only when the selected status code counts as a propagation
        /// context. When that page is hidden while it is being viewed, the view first returns to
        /// page 0, so it is not left on a hidden page.
        /// </summary>
        private void EnablePropagation()
        {
            if (CodeResultSets.ItemStatusIsPropagationContext(dvcCultStatusId.Value))
            {
                dvcCultPagePropagation.Visible = true;
            }
            else
            {
                if (dvCultivation.CurrentPageIndex == CultivationPageIndex.Propagation)
                {
                    dvCultivation.CurrentPageIndex = 0;
                }
                dvcCultPagePropagation.Visible = false;
            }
        }

        /// <summary>
        /// Uses the accession's determination date format. It tests m_bsCultivation but reads
        /// m_bsAccession; OpenAccession creates the two together, so either both are null or both
        /// exist.
        /// </summary>
        private void UpdateDetDateFormat()
        {
            if (m_bsCultivation != null)
            {
                if (m_bsAccession.Count == 0 || m_bsAccession.Position < 0)
                {
                    dviAccDetDate.Format = string.Empty;
                    return;
                }
                this.dviAccDetDate.Format = (m_bsAccession.Current as Accession).DetDateFormat;
            }
        }

        private void ipMain_EnabledChanged(object sender, EventArgs e)
        {

        }

    }
}
