/*
 * Modal browse-and-search form that lets staff reach plant cultivations in several ways: a lookup
 * tab, an advanced search, a genus/taxon/cultivation tree filled on demand, a map and a history
 * list. Callers get the single shared form through Instance and open it with one of the dialog
 * methods. Each of these sets UserMode, clears earlier state, picks a tab and shows the form
 * through FormHelper.ShowDialogEx. Barcode scans arrive on a scanner thread, are passed to the UI
 * thread and sent either to QR navigation or to barcode lookup. Code lists load on a worker
 * thread, and only then are the tabs enabled and the history filled. Disposal is hooked in through
 * the components container; it clears the singleton and releases the scanner, the binding sources
 * and the cached code result sets.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using System.Resources;

using Renvaren.Controls;
using Renvaren.Controls.CommonControls;
using Renvaren.Controls.AdvancedList;
using Renvaren.Controls.AdvancedTree;
using Renvaren.Controls.AdvancedComboBox;
using Renvaren.Controls.DetailView;
using Renvaren.Controls.KeyboardPro;
using Renvaren.Controls.Keyboard;
using Renvaren.Controls.ScrollBar;
using Renvaren.Controls.MessageBox;

using IrisPda.Data;

using Symbol.Barcode2;
using IrisPda.UI.Extentions;

#endregion

namespace IrisPda.UI
{
    public partial class fmBrowse : Form
    {
        /// <summary>
        /// Indexes into dvSearch.Items. BindSearchTab reads the combo at SearchItem_SearchActive
        /// (5), so the designer's item order must match these values.
        /// </summary>
        const int SearchItem_AccNo = 0;
        const int SearchItem_Taxon = 1;
        const int SearchItem_Family = 2;
        const int SearchItem_Genus = 3;
        const int SearchItem_CultPlace = 4;
        const int SearchItem_SearchActive = 5;

        /// <summary>
        /// Page indexes into rtcMain.TabPages. TABSearch is the page that SearchByLocation and
        /// SearchByTaxon select, and TABMap is the page hidden when no map control could be built.
        /// </summary>
        const int TABLookup = 0;
        const int TABSearch = 1;
        const int TABExplore = 2;
        const int TABMap = 3;
        const int TABHistory = 4;

        const int ScrollLeap = 50;
        /// <summary>
        /// The single shared form. Instance sets it and OnDispose clears it when this form is
        /// disposed, so the next Instance call builds a fresh one.
        /// </summary>
        private static fmBrowse m_Instance;

        bool m_Isloaded;
        bool m_ExplorerTabIsBinded;
        bool m_SearchTabIsBinded;
        int m_CameraExceptionCount;
        bool m_CodelistsLoaded;

        private BindingSource m_bsOpenedCultivations = null;
        private BindingSource m_bsGenus = new BindingSource();
        /// <summary>
        /// Maps each initial letter of the explorer tree to the row index of the first genus
        /// starting with it; BindExplorerTab rebuilds it from scratch.
        /// </summary>
        private Dictionary<char, int> letterbarDictionary;
        private StatusTooltip tpStatus;
        private int m_lastMapClickItem = -1;

        //barcode scanner
        private Barcode2 barcodeScanner;
        private IrisPda.UI.Barcode.BarcodeImageDecoder m_BarcodeDecoder;
        private bool m_BarcodeDecodeSuccess = true;

        private SearchBehaviour m_UserMode;

        // controls
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox edtGenusSearch;
        private Renvaren.Controls.AdvancedTree.AdvancedTree atGenus;
        private Renvaren.Controls.DetailView.DetailView dvSearch;
        private System.Windows.Forms.Panel pnlLookupKeybrd;
        private Renvaren.Controls.AdvancedList.AdvancedList alSearch;
        private Renvaren.Controls.AdvancedList.AdvancedList alHistory;
        private Renvaren.Controls.DetailView.ItemTextBox dvsTaxonName;
        private Renvaren.Controls.Keyboard.CustomKeyboard keybSearch;
        private Renvaren.Controls.DetailView.ItemComboBox dvsSearchFor;
        private System.Windows.Forms.ContextMenu mnuContext;
        private System.Windows.Forms.MenuItem mnuHelp;
        private Renvaren.Controls.CommonControls.TabControl rtcMain;
        private Renvaren.Controls.CommonControls.TabPage rtpLookup;
        private Renvaren.Controls.CommonControls.TabPage rtpSearch;
        private Renvaren.Controls.CommonControls.TabPage rtpExplore;
        private Renvaren.Controls.CommonControls.TabPage rtpHistory;
        private Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor1;
        private Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor2;
        private Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor3;
        private Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor4;
        private Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor5;
        private Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor6;
        private Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor7;
        private Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor8;
        private Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor9;
        private Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor10;
        private Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor11;
        private Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor12;
        private Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor13;
        private Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor14;
        private Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor15;
        private Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor16;
        private Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor17;
        private Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor18;
        private Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor19;
        private Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor20;
        private Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor21;
        private Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor22;
        private Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor23;
        private Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor24;
        private Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor25;
        private Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor26;
        private Renvaren.Controls.Keyboard.KeyDescriptor keyDescriptor27;
        private Renvaren.Controls.AdvancedList.RowTemplate rowTemplate1;
        private Renvaren.Controls.AdvancedList.TextCell srAccident;
        private Renvaren.Controls.AdvancedList.TextCell srCultno;
        private Renvaren.Controls.AdvancedList.TextCell srCultPlaceName;
        private Renvaren.Controls.AdvancedList.RowTemplate rowTemplate2;
        private Renvaren.Controls.AdvancedList.TextCell rcAccident;
        private Renvaren.Controls.AdvancedList.TextCell rcModifiedDate;
        private Renvaren.Controls.AdvancedList.TextCell textCell10;
        private Renvaren.Controls.AdvancedList.TextCell rcCultno;
        private Renvaren.Controls.ScrollBar.LetterBar ExplorerLetterBar;
        private Renvaren.Controls.ScrollBar.VScrollBar ExplorerScrollbar;
        private Renvaren.Controls.DetailView.ItemAdvancedComboBox dvsaFamily;
        private Renvaren.Controls.AdvancedComboBox.ItemTemplate SIZE14;
        private Renvaren.Controls.AdvancedComboBox.TextCell textCell4;
        private Renvaren.Controls.AdvancedComboBox.ItemTemplate SIZE12;
        private Renvaren.Controls.AdvancedComboBox.TextCell textCell5;
        private Renvaren.Controls.DetailView.ItemAdvancedComboBox dvsaGenus;
        private Renvaren.Controls.AdvancedComboBox.ItemTemplate SIZEG14;
        private Renvaren.Controls.AdvancedComboBox.TextCell textCell6;
        private Renvaren.Controls.AdvancedComboBox.ItemTemplate SIZEG12;
        private Renvaren.Controls.AdvancedComboBox.TextCell textCell7;
        private Renvaren.Controls.DetailView.ItemAdvancedComboBox dvsaCultPlace;
        private Renvaren.Controls.AdvancedComboBox.ItemTemplate SIZEC14;
        private Renvaren.Controls.AdvancedComboBox.ItemTemplate SIZEC12;
        private Renvaren.Controls.AdvancedComboBox.TextCell textCell13;
        private Renvaren.Controls.AdvancedComboBox.TextCell textCell12;
        private Renvaren.Controls.AdvancedComboBox.TextCell textCell14;
        private Renvaren.Controls.AdvancedComboBox.ItemTemplate SIZEC14A;
        private Renvaren.Controls.AdvancedComboBox.TextCell textCell15;
        private Renvaren.Controls.AdvancedComboBox.TextCell textCell16;
        private Renvaren.Controls.CommonControls.ToolbarControl mainToolbar;
        private Renvaren.Controls.CommonControls.ToolbarItem tbBack;
        private Renvaren.Controls.CommonControls.ToolbarItem tbKeyboard;
        private Renvaren.Controls.CommonControls.ToolbarItem tbClear;
        private Renvaren.Controls.CommonControls.ToolbarItem tbSearch;
        private Renvaren.Controls.KeyboardPro.KeyboardPro mainKeyboard;
        private System.Windows.Forms.ContextMenu mnuAdvComboboxMenu;
        private System.Windows.Forms.MenuItem mnuAdvComboCancel;
        private Renvaren.Controls.AdvancedList.ButtonCell rcSelect;
        private Renvaren.Controls.AdvancedList.TextCell rcTaxonName;
        private Renvaren.Controls.AdvancedList.ButtonCell srSelect;
        private Renvaren.Controls.AdvancedList.TextCell srTaxonName;
        private Renvaren.Controls.ScrollBar.ScrollBarThumb atThumb;
        private Renvaren.Controls.ScrollBar.ScrollBarTrack atTrack;
        private Renvaren.Controls.AdvancedTree.NodeTemplate dttNotSelected;
        private Renvaren.Controls.AdvancedTree.TextCell textCell1;
        private Renvaren.Controls.AdvancedTree.NodeTemplate dttSelected;
        private Renvaren.Controls.AdvancedTree.TextCell textCell2;
        private Renvaren.Controls.AdvancedTree.NodeTemplate dttCultivationNotSelected;
        private Renvaren.Controls.AdvancedTree.TextCell actAddIdent;
        private Renvaren.Controls.AdvancedTree.TextCell actCultNo;
        private Renvaren.Controls.AdvancedTree.TextCell actPlacename;
        private Renvaren.Controls.AdvancedTree.ButtonCell actSelect;
        private Renvaren.Controls.CommonControls.TabPage rtpMap;
        private Renvaren.Controls.AdvancedList.AdvancedList alSearchMap;
        private Renvaren.Controls.AdvancedList.RowTemplate rowTemplate3;
        private Renvaren.Controls.AdvancedList.TextCell srmAccident;
        private Renvaren.Controls.AdvancedList.TextCell srmCultno;
        private Renvaren.Controls.AdvancedList.TextCell srmCultPlaceName;
        private Renvaren.Controls.AdvancedList.TextCell srmTaxonName;
        private Renvaren.Controls.AdvancedList.ButtonCell srmSelect;
        private System.Windows.Forms.Panel pnlMap;
        private Renvaren.Controls.CommonControls.ToolbarItem tbOpenmap;
        private Renvaren.Controls.CommonControls.ToolbarItem tbPrev;
        private Renvaren.Controls.CommonControls.ToolbarItem tbNext;
        private Renvaren.Controls.CommonControls.ToolbarItem tbZoomin;
        private Renvaren.Controls.CommonControls.ToolbarItem tbZoomout;
        private System.Windows.Forms.Splitter splMap;
        private Renvaren.Controls.CommonControls.ToolbarItem tbQrCode;
        private Renvaren.Controls.CommonControls.TouchCheckBox cbSearchByItemNo;
        private Renvaren.Controls.CommonControls.TouchCheckBox cbStatusUpdateMode;
        private Renvaren.Controls.CommonControls.TouchTextBox edtAccSearch;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pnlEdit;
        private Renvaren.Controls.CommonControls.ToolbarItem tbAdd;
        private System.Windows.Forms.Panel pnlKeyboard;
        private Renvaren.Controls.AdvancedList.TextCell srTaxonNameFix;
        private Renvaren.Controls.AdvancedList.TextCell rcTaxonNameFix;
        private Renvaren.Controls.DetailView.ItemTextBox dvsAccessionNo;

        /// <summary>
        /// Disposes the shared instance only when FormHelper.IsInCallStack reports no fmBrowse on
        /// the call stack, so a browse form that is still in use is left intact.
        /// </summary>
        public static void ReleaseResources()
        {
            if (FormHelper.IsInCallStack(typeof(fmBrowse)) == false)
            {
                DisposeInstance();
            }
        }

        //add accession part:
        CollEvent m_CollEvent;

        // search behaviour
        private SearchBehaviour UserMode
        {
            get { return m_UserMode; }
            // Icons are reassigned only when the mode actually changes, so setting the same mode
            // again does nothing. Search and ListByValue give the four select buttons (search
            // list, tree, map list, history) an open icon; every other mode gives them a plus
            // icon.
            set
            {
                if (value != m_UserMode)
                {
                    m_UserMode = value;
                    switch (m_UserMode)
                    {
                        case SearchBehaviour.Search:
                        case SearchBehaviour.ListByValue:
                            ControlImageHelper.ChangeDefaultImage(srSelect, "Buttons.OpenSml");
                            ControlImageHelper.ChangeDefaultImage(actSelect, "Buttons.OpenSml");
                            ControlImageHelper.ChangeDefaultImage(srmSelect, "Buttons.OpenSml");
                            ControlImageHelper.ChangeDefaultImage(rcSelect, "Buttons.OpenSml");
                            break;

                        default:
                            ControlImageHelper.AssignSmallImage(srSelect, "Buttons.PlusSml");
                            ControlImageHelper.AssignSmallImage(actSelect, "Buttons.PlusSml");
                            ControlImageHelper.AssignSmallImage(srmSelect, "Buttons.PlusSml");
                            ControlImageHelper.AssignSmallImage(rcSelect, "Buttons.PlusSml");
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the form in plain Search mode on the first tab after clearing earlier input; the
        /// status tooltip is hidden once ShowDialogEx returns.
        /// </summary>
        public void SearchDialog(Form sender)
        {
            UserMode = SearchBehaviour.Search;
            ClearAll();
            rtcMain.SelectedIndex = 0;

            FormHelper.ShowDialogEx(this, sender);
            tpStatus.HideNow();
        }


        /// <summary>
        /// Same flow as SearchDialog, but with the caller's behaviour and collection event.
        /// m_CollEvent holds the event only for the span of ShowDialogEx and is reset to null
        /// afterwards.
        /// </summary>
        public void AddAccessionEntries(Form sender, CollEvent _event, SearchBehaviour _behaviour)
        {
            //in search behaviour: single mouse tab on one of the search rows: directly starts;
            //in add accession behaviour: inconsistent action: screen pops up again!
            UserMode = _behaviour;
            m_CollEvent = _event;

            ClearAll();
            rtcMain.SelectedIndex = 0;

           
            FormHelper.ShowDialogEx(this, sender);
            tpStatus.HideNow();

            //cleanup
            m_CollEvent = null;

        }

        IrisSearchMapControl gMap;

        /// <summary>
        /// Runs the search before the form is shown, so the results page is already filled when it
        /// appears. The options carry only PlaceId and a Taxon search mode. Hiding the advanced
        /// form lets the result list take its place.
        /// </summary>
        public void SearchByLocation(Form sender, int _placeID)
        {
            UserMode = SearchBehaviour.ListByValue;
            ClearAll();
            rtcMain.SelectedIndex = TABSearch;

            // do the search for given place by faking search options
            IrisPda.Data.CultivationSeekOptions opts = new IrisPda.Data.CultivationSeekOptions();
            opts.PlaceId = _placeID;
            opts.SearchFor = IrisPda.Data.ActiveSearch.Active;

            // Hide the advanced combo box etc.    
            AdvancedSearchVisible = false;

            // search te execute
            DoSearch(opts);
  
            // go on and show it...
            FormHelper.ShowDialogEx(this, sender);
            tpStatus.HideNow();
        }

        /// <summary>
        /// Mirrors SearchByLocation, with TaxonId set in the options instead of PlaceId.
        /// </summary>
        public void SearchByTaxon(Form sender, int _taxonID)
        {
            UserMode = SearchBehaviour.ListByValue;
            ClearAll();
            rtcMain.SelectedIndex = TABSearch;

            // do the search for given taxon by faking search options
            IrisPda.Data.CultivationSeekOptions opts = new IrisPda.Data.CultivationSeekOptions();
            opts.TaxonId = _taxonID;
            opts.SearchFor = IrisPda.Data.ActiveSearch.Active;

            // Hide the advanced combo box etc.    
            AdvancedSearchVisible = false;

            // search te execute
            DoSearch(opts);

            // go on and show it...
            FormHelper.ShowDialogEx(this, sender);
            tpStatus.HideNow();
        }

        //barcode scanner methods
        private void ConfigureBarcodeScanner()
        {
            // The scanner is built, configured and subscribed only once per form, so repeated
            // calls never attach a second OnScan handler.
            if (barcodeScanner == null)
            {
                barcodeScanner = new Barcode2();
                IrisPda.UI.Barcode.SymbolBarcodeHelper.ConfigureScanner(barcodeScanner, IrisPda.Data.Settings.Instance);
                barcodeScanner.OnScan += new Barcode2.OnScanHandler(barcodeScanner_OnScan);
            }
        }

        /// <summary>
        /// When OnScan is raised off the UI thread, the handler reposts itself through BeginInvoke
        /// with the same data and returns; the second call then does the work on the UI thread.
        /// Only the first entry of the collection is used, and any result other than SUCCESS is
        /// dropped.
        /// </summary>
        private void barcodeScanner_OnScan(Symbol.Barcode2.ScanDataCollection scanDataCollection)
        {
            if (this.InvokeRequired)
            {
                Barcode2.OnScanHandler del = new Barcode2.OnScanHandler(barcodeScanner_OnScan);
                this.BeginInvoke(del, new object[] { scanDataCollection });
            }
            else
            {
                ScanData scan = scanDataCollection.GetFirst;
                if (scan.Result == Symbol.Barcode2.Results.SUCCESS)
                {
                    EncodeBarcodeData(scan);
                }
            }
        }

        private void EnableBarcodeScanner(bool enable)
        {
            if (barcodeScanner != null)
            {
                if (enable)
                {
                    // Enable, Disable and the reconfiguration run only on devices other than
                    // the Other device type that report a camera; on other devices the scanner is
                    // just armed with Scan. The configuration is reapplied after every Enable.
                    if (IrisPda.Data.Settings.Instance.DeviceType != IrisPda.Data.OemDeviceType.Other 
                        && IrisPda.Data.Settings.Instance.DeviceHasCamera())
                    {
                        barcodeScanner.Enable();
                        IrisPda.UI.Barcode.SymbolBarcodeHelper.ConfigureScanner(barcodeScanner, IrisPda.Data.Settings.Instance);
                    }

                    barcodeScanner.Scan();
                }
                else
                {
                    // The pending read is cancelled on every device before the conditional
                    // Disable.
                    barcodeScanner.ScanCancel();
                    if (IrisPda.Data.Settings.Instance.DeviceType != IrisPda.Data.OemDeviceType.Other
                        && IrisPda.Data.Settings.Instance.DeviceHasCamera())
                    {
                        barcodeScanner.Disable();
                    }
                }
            }
        }
        /// <summary>
        /// Cancels the pending read and arms a new one, so the scanner waits for the next code.
        /// </summary>
        private void ResetBarcodeScanner()
        {
            if (barcodeScanner != null)
            {
                barcodeScanner.ScanCancel();
                barcodeScanner.Scan();
            }
        }

        private void EncodeBarcodeData(ScanData scanData)
        {
            // QR codes go to NavigateByQRCode with both flags false; every other symbology is
            // passed as text to LookupBarCode.
            switch (scanData.Type)
            {
                case DecoderTypes.QRCODE:
                    NavigateByQRCode(scanData.Text, false, false);
                    break;
                default:
                    LookupBarCode(scanData.Text);
                    break;
            }
        }

        /// <summary>
        /// The advanced search form and the result list share one area and are shown one at a time:
        /// true shows dvSearch and hides alSearch, false does the reverse. Setting the current
        /// value returns early and leaves both controls untouched.
        /// </summary>
        private bool AdvancedSearchVisible
        {
            get { return dvSearch.Visible; }
            set 
            {
                if (value == dvSearch.Visible)
                {
                    return;
                }
                dvSearch.Visible = value;
                alSearch.Visible = !value;
            }
        }
        
        // Singleton
        public static fmBrowse Instance(Form _owner)
        {
            // The form is created lazily under a wait cursor, because construction builds all
            // designer controls and possibly the map. Every call replaces the owner with the given
            // form, including calls that reuse the existing instance.
            if (m_Instance == null)
            {
                Cursor.Current = Cursors.WaitCursor;
                m_Instance = new fmBrowse();
                m_Instance.Owner = _owner;
                Cursor.Current = Cursors.Default;
            }
            else
            {
                m_Instance.Owner = _owner;
            }
            return m_Instance;
        }

        // Dispose
        public static void DisposeInstance()
        {
            // Dispose ends in OnDispose, which sets m_Instance back to null.
            if (m_Instance != null)
            {
                m_Instance.Dispose();
            }
        }

        // Reconnect
        public static void ReconnectInstance()
        {            
            // Only reassigns the combo data sources, and only once the search tab has been bound
            // (see BindSearchTabDatasources).
            if (m_Instance != null)
            {                
                m_Instance.BindSearchTabDatasources();
            }
        }

        /// <summary>
        /// Called through the Disposer that the constructor adds to components. The singleton is
        /// cleared only when this object is the current instance, so disposing any other fmBrowse
        /// leaves it alone.
        /// </summary>
        protected void OnDispose(bool disposing)
        {
            if (this == m_Instance)
            {
                m_Instance = null;
            }

            // destroy barcode scanner
            if (barcodeScanner != null)
            {
                barcodeScanner.Dispose();
                barcodeScanner = null;
            }

            if (m_bsOpenedCultivations != null)
            {
                m_bsOpenedCultivations.Dispose();
                m_bsOpenedCultivations = null;
            }

            if (m_bsGenus != null)
            {
                m_bsGenus.Dispose();
                m_bsGenus = null;
            }

            // The shared cached code lists are released together with the form.
            IrisPda.Data.CodeResultSets.DisposeInstances();

            // Key input capture for this form is switched off last.
            FormHelper.ReceiveAllKeyInputs(this, false);
        }

        public fmBrowse()
        {
            InitializeComponent();

            // hide
            pnlKeyboard.Visible = false;

            // 
            tpStatus = new StatusTooltip();
            this.Controls.Add(tpStatus);

            mainKeyboard.TapNotification = Settings.Instance.KeyboardTapTapNotification;

            // MAP: initialises the map (bit of a 'mess' so that visual studio doesn't barf)
            if (Settings.Instance.DeviceSupportsMapAndGps(FormHelper.ScreenResolutionGroup(this)))
            {
                // With map support but no garden map data, the warning appears only once, because
                // the saved flag keeps later constructions silent; gMap stays null in that case.
                if (CodeResultSets.GardenMap.IsEmpty)
                {
                    if (!Settings.Instance.WarningMissingGardenMapInfo)
                    {
                        AdvancedMessageBox.Show(IrisPda.Properties.Resources.MapSettingsMissing, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        Settings.Instance.WarningMissingGardenMapInfo = true;
                        Settings.Instance.Update();
                    }
                }
                else
                {
                    // The map control is added to pnlMap before InitControl, then centred on the
                    // stored garden coordinates and given its marker types.
                    gMap = new IrisSearchMapControl();
                    this.pnlMap.Controls.Add(gMap);
                    gMap.InitControl("gMap",
                        CodeResultSets.GardenMap.MapType,
                        CodeResultSets.GardenMap.CenterLatDD,
                        CodeResultSets.GardenMap.CenterLongDD);
                    gMap.TrySetMarkerTypes(IrisPda.Data.CodeResultSets.GardenMap.MarkerTypeLoc, IrisPda.Data.CodeResultSets.GardenMap.MarkerTypeItem);
                }
            }
            // MAP INITIALISATION END

            components.Add(new Disposer(OnDispose));

            ControlImageHelper.AssignImage(tbBack, "Toolbar.Back");
            ControlImageHelper.AssignImage(tbKeyboard, "Toolbar.Keyboard");
            ControlImageHelper.AssignImage(tbClear, "Toolbar.Clear");
            ControlImageHelper.AssignImage(tbQrCode, "Toolbar.Qrcode");
            ControlImageHelper.AssignImage(tbAdd, "Toolbar.Plus");
            ControlImageHelper.AssignImage(tbSearch, "Toolbar.Search");
            ControlImageHelper.AssignImage(tbOpenmap, "Toolbar.Map");
            ControlImageHelper.AssignImage(tbPrev, "Toolbar.Up");
            ControlImageHelper.AssignImage(tbNext, "Toolbar.Down");
            ControlImageHelper.AssignImage(tbZoomin, "Toolbar.Zoomin");
            ControlImageHelper.AssignImage(tbZoomout, "Toolbar.Zoomout");

            ControlImageHelper.AssignSmallImage(srSelect, "Buttons.OpenSml");
            ControlImageHelper.AssignSmallImage(actSelect, "Buttons.OpenSml");
            ControlImageHelper.AssignSmallImage(srmSelect, "Buttons.OpenSml");
            ControlImageHelper.AssignSmallImage(rcSelect, "Buttons.OpenSml");

            ControlImageHelper.AssignCheckboxImage(cbSearchByItemNo);
            ControlImageHelper.AssignCheckboxImage(cbStatusUpdateMode);
            rtcMain.SelectedIndex = 0;
            TabControlHelper.ApplyStyling(rtcMain);

            //hide search

            alSearch.Visible = false;
            // alSearch starts hidden and dvSearch fills the area, which matches
            // AdvancedSearchVisible being true.
            dvSearch.Dock = DockStyle.Fill;

            alSearchMap.DataRows.Clear();

            // tweak advanced search controls 'default menu' settings
            if (dvsaFamily.Control != null)
            {
                // Each advanced combo replaces its default context menu with mnuAdvComboboxMenu;
                // the null checks skip items whose inner control does not exist.
                dvsaFamily.Control.ContextMenu = mnuAdvComboboxMenu;
            }
            if (dvsaGenus.Control != null)
            {
                dvsaGenus.Control.ContextMenu = mnuAdvComboboxMenu;
            }
            if (dvsaCultPlace.Control != null)
            {
                dvsaCultPlace.Control.ContextMenu = mnuAdvComboboxMenu;
            }

            // MAP: hide the tab
            if (gMap == null)
            {
                // Without a map control the map page is hidden, which relies on TABMap matching
                // that page's index.
                rtcMain.TabPages[TABMap].Visible = false;
            }

            //barcode scanner streamlining
            if (IrisPda.Data.Settings.Instance.DeviceIsMotoKeybrdAndBarcodeScanner())
            {
                //mark barcode line as "lookup-ready"
                Renvaren.Controls.AdvancedList.RowTemplate rt = alSearch.Templates[0].Clone();
                // On devices with a hardware keyboard and a scanner, a copy of the first row
                // template with a light grey first cell becomes alSearch's selected template, and
                // key navigation is turned on in dvSearch. The scanner is configured only here, so
                // on other devices barcodeScanner stays null and EnableBarcodeScanner and
                // ResetBarcodeScanner do nothing.
                rt.CellTemplates[0].BackColor = System.Drawing.Color.LightGray;
                alSearch.SelectedTemplateIndex = alSearch.Templates.Add(rt);
                dvSearch.KeyTabNavigation = true;
                dvSearch.KeyNavigation = true;
                ConfigureBarcodeScanner();
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
        }

        // data binding on first selecting this tab        
        private void BindExplorerTab()
        {
            // link a few things and supply the data from cache

            // initialize letterbar
            for (int i = 65; i <= 90; i++)
            {
                // Values 65 to 90 are the character codes of A to Z. All letters start disabled
                // and are enabled only when some genus begins with them.
                ExplorerLetterBar.EnableLetter(i, false);
            }
                        

            // Rebuilt on each bind so that letter positions from an earlier fill don't survive.
            letterbarDictionary = new Dictionary<char, int>();

            // Starts as a space, so the first row registers its letter unless its name itself
            // begins with a space.
            char firstletter = ' ';

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            
            atGenus.BeginUpdate();
            atGenus.Nodes.Clear();

            // Rows come from the cached result set in its stored order; that order decides both
            // the tree order and the letter positions.
            Data.Genus_Resultset genusresults = IrisPda.Data.CodeResultSets.GenusWithAccessions;

            Renvaren.Controls.AdvancedTree.Mapping mapping = new Renvaren.Controls.AdvancedTree.Mapping(genusresults);

            // create array to transfer ResultSet values to
            object[] rowvalue = new object[genusresults.FieldCount];                      

            // ReadFirst positions on the first row and the do/while then advances with Read, so
            // every row is visited once. An empty set leaves the tree empty and every letter
            // disabled.
            if (genusresults.ReadFirst())
            {
                int row = 0;
                do
                {
                    genusresults.GetValues(rowvalue);

                    // create new node using parsed values
                    Node node = new Node((int)fmBrowse.ImageList.Atom, (int)fmBrowse.ImageList.GenusIcon, rowvalue, mapping);
                    // Genus nodes are added at the top level; LoadTaxonNodes can later add taxa
                    // beneath one of them, using its GenusId.
                    atGenus.Nodes.Add(node);

                    // check first letter for lower navigation (excludes lookup)
                    char f = rowvalue[1].ToString().Substring(0,1).ToUpper()[0];

                    // Column 1 must hold a non-empty name, and its upper-cased first character is
                    // the letter. Rows must arrive grouped by that letter: a letter that reappears
                    // after another would be added again, and Dictionary.Add would throw. Example:
                    // Abies, Acer, Betula give A at row 0 and B at row 2.
                    if (f != firstletter)
                    {                        
                        firstletter = f;

                        // note this in our letter bar
                        ExplorerLetterBar.EnableLetter(firstletter, true);
                        letterbarDictionary.Add(firstletter, row);
                    }

                    row++;
                }
                while (genusresults.Read()); 
            }

            atGenus.EndUpdate();

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }


        // Advanced Search
        const int siGenus = 0;
        const int siFamily = 1;
        const int siCultPlace = 2;
        /// <summary>
        /// Sets which columns the three advanced combos display and return, fills the search-mode
        /// combo with the four ActiveSearch names with Taxon preselected, then binds the data. The
        /// data sources are assigned only if m_SearchTabIsBinded is already true.
        /// </summary>
        private void BindSearchTab()
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // prepare data-source
                                 
            dvsaGenus.DisplayMember = "Genus";
            dvsaGenus.ValueMember = "GenusId";

            dvsaFamily.DisplayMember = "Family";
            dvsaFamily.ValueMember = "FamilyId";           

            dvsaCultPlace.DisplayMember = "PlaceName";
            dvsaCultPlace.ValueMember = "PlaceId";

            ItemComboBox cb = dvSearch.Items[SearchItem_SearchActive] as ItemComboBox;

            cb.Add(IrisPda.Data.ActiveSearch.Active.ToString());
            cb.Add(IrisPda.Data.ActiveSearch.All.ToString());
            cb.Add(IrisPda.Data.ActiveSearch.NotExisting.ToString());
            cb.Add(IrisPda.Data.ActiveSearch.Unknown.ToString());

            cb.Text = IrisPda.Data.ActiveSearch.Active.ToString();
                                               
            BindSearchTabDatasources();

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Takes the sources from CodeResultSets on every call, so a reconnect picks up the result
        /// sets CodeResultSets holds at that moment. Before the search tab is bound, this does
        /// nothing.
        /// </summary>
        private void BindSearchTabDatasources()
        {
            if (m_SearchTabIsBinded == true)
            {
                dvsaGenus.DataSource = IrisPda.Data.CodeResultSets.GenusWithAccessions;
                dvsaFamily.DataSource = IrisPda.Data.CodeResultSets.FamilyWithAccessions;
                dvsaCultPlace.DataSource = IrisPda.Data.CodeResultSets.CultPlaceByCodeTree;
            }
        }

        /// <summary>
        /// Fills a taxon node with one leaf per cultivation of that taxon, read directly from SQL
        /// Server Compact.
        /// </summary>
        private void LoadCultivationNodes(Node parentnode)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            atGenus.BeginUpdate();

            
            // The Mapping passes the columns to the node cells in this order: ItemAccNoFull,
            // CultNo, PlaceName, AccId, CultId. The inner join leaves out cultivations whose
            // PlaceId has no CultPlace_CF row.
            string qry = "SELECT t0.ItemAccNoFull,t0.CultNo,t1.PlaceName,t0.AccId,t0.CultId " +
                            "FROM Cultivation_CF t0 INNER JOIN CultPlace_CF t1 ON t0.PlaceId = t1.PlaceId " +
                            "WHERE t0.TaxonId = @TaxonId";

            SqlCeCommand gencmd = new SqlCeCommand(qry, Database.IrisPdaConnection);
            SqlCeResultSet genusresults = null;
            try
            {
                // The taxon id comes from the parent node's TaxonId column and is passed as a
                // parameter rather than built into the SQL text.
                gencmd.Parameters.Add("@TaxonId", parentnode["TaxonId"]);

                genusresults = gencmd.ExecuteResultSet(ResultSetOptions.Scrollable);

                Renvaren.Controls.AdvancedTree.Mapping mapping = new Renvaren.Controls.AdvancedTree.Mapping(genusresults);

                // create array to transfer ResultSet values to
                object[] rowvalue;

                // A taxon without cultivations loses its expander instead of keeping an empty branch.
                if (genusresults.HasRows)
                {
                    rowvalue = new object[genusresults.FieldCount];  

                    while (genusresults.Read())
                    {
                        genusresults.GetValues(rowvalue);

                        // create new node using parsed values
                        Node node = new Node((int)fmBrowse.ImageList.Cultivation, (int)fmBrowse.ImageList.Cultivation, rowvalue, mapping);
                        // Cultivations are leaves, so they show no expander.
                        node.HidePlusMinus = true;
                        parentnode.Nodes.Add(node);
                    }            
                }
                else
                {
                    parentnode.HidePlusMinus = true;
                }

                atGenus.EndUpdate();
            }
            finally
            {
                // The result set is closed and disposed on every call, before the
                // cursor is reset.
                if (genusresults != null)
                {
                    genusresults.Close();
                    genusresults.Dispose();
                    genusresults = null;
                }
                gencmd.Dispose();
            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Fills a genus node with its taxa, read through Taxon_Resultset for the parent's GenusId;
        /// only taxa with HasAccessions true become nodes. Taxon nodes use the genus icons and keep
        /// their expander, so LoadCultivationNodes can add cultivations beneath them.
        /// </summary>
        private void LoadTaxonNodes(Node parentnode)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            atGenus.BeginUpdate();

            IrisPda.Data.Taxon_Resultset genusresults = new IrisPda.Data.Taxon_Resultset(Convert.ToInt32(parentnode["GenusId"]), Database.IrisPdaConnection);
            
            Renvaren.Controls.AdvancedTree.Mapping mapping = new Renvaren.Controls.AdvancedTree.Mapping(genusresults);

            // create array to transfer ResultSet values to
            object[] rowvalue;

            if (genusresults.HasRows)
            {
                rowvalue = new object[genusresults.FieldCount];

                while (genusresults.Read())
                {
                    genusresults.GetValues(rowvalue);

                    if (genusresults.HasAccessions)
                    {
                        // create new node using parsed values
                        Node node = new Node((int)fmBrowse.ImageList.Atom, (int)fmBrowse.ImageList.GenusIcon, rowvalue, mapping);
                        parentnode.Nodes.Add(node);
                    }
                }
            }
            else
            {
                // Only a genus whose result has no rows loses its expander.
                parentnode.HidePlusMinus = true;
            }

            atGenus.EndUpdate();

            genusresults.Close();
            genusresults.Dispose();
            genusresults = null;

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        
        /// <summary>
        /// Method loads history items and refreshes the history tab
        /// </summary>
        private void LoadHistory()
        {
            // Clears the rows, reloads OpenedCultivations and rebinds the list through a new
            // BindingSource, so the tab shows the current history.
            alHistory.DataRows.Clear();
            IrisPda.Data.OpenedCultivations.Load();
            m_bsOpenedCultivations = new BindingSource();
            m_bsOpenedCultivations.DataSource = IrisPda.Data.OpenedCultivations.Instance;

            // The source for the History tab...
            alHistory.DataSource = m_bsOpenedCultivations;
        }

        /// <summary>
        /// Runs on the UI thread once the code lists are in memory: it marks them loaded, enables
        /// the tab control and fills the history.
        /// </summary>
        private void CodeListLoaded()
        {
            m_CodelistsLoaded = true;
            rtcMain.Enabled = true;
            LoadHistory();
        }

        /// <summary>
        /// Meant for a worker thread. The slow load runs there, and Invoke then runs CodeListLoaded
        /// synchronously on the UI thread, because controls may only be touched from that thread.
        /// </summary>
        private void DoLoadCodelists_ThreadSafe()
        {
            IrisPda.Data.CodeResultSets.LoadBrowseCodeLists();
            Invoke(new MethodInvoker(CodeListLoaded));
        }

        /// <summary>
        /// Finds where to jump in a sorted node list for typed text, comparing each node's column
        /// 1. The scan starts at startat, or at the first node when startat is null. It returns the
        /// first node whose text starts with searchfor (ignoring case), or else the first whose
        /// text sorts after it. Example with Abies, Acer, Betula: "ac" gives Acer, "Ad" gives
        /// Betula, and "Z" matches nothing and returns the last node, Betula. An empty collection
        /// returns null, and a startat that is not in the collection also yields the last node.
        /// </summary>
        private Node FindFirstNode(NodeCollection nodes, Node startat, string searchfor)
        {
            // return 'first' one
            bool takeme = startat == null;
                      
            foreach (Node node in nodes)
            {                   
                if (takeme || node == startat)
                {
                    takeme = true;
                    // compare
                    if ((node.StringData[1]).StartsWith(searchfor, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return node;
                    }
                   else if ((node.StringData[1]).CompareTo(searchfor) > 0)
                    {
                        // This CompareTo is culture-aware and case-sensitive, unlike the prefix
                        // test above.
                        return node;
                    }
                }
            }
           
            // return last node, if we didn't
            if (nodes.Count > 0)
            {
                return nodes[nodes.Count - 1];
            }

            return null;
        }
    }
}
