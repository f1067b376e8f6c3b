using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using Microsoft.Synchronization.Data;

using GMap.NET;
using GMap.NET.WindowsForms;
using GMap.NET.MapProviders;
using GMap.NET.Internals;

using Evrinor.Common;

using Iris.SyncProvider;
using Iris.Synchronizer;
using Pellavo.Data.Common;

using Pellavo.Data;
using Pellavo.Data.Sync.Provider.SqlServerCe;


namespace IrisMobileSync
{
    public partial class mainForm : Form
    {
        #region Controls
        private ProgressBar pbSync;
        private Button btnCancel;
        private BackgroundWorker bwSync;
        private TextBox edtUserid;
        private Button btnSynchronize;
        private PictureBox pictureBox1;
        private ToolTip tooltip;
        private GroupBox gbSyncOptions;
        private ComboBox cboLocale;
        private Label lblLocale;
        private Button btnBack;
        private GroupBox gbDatabaseSettings;
        private Label lblSyncImages;
        private ComboBox cboSyncImages;
        private ProgressBar pbSyncMarqee;
        private MenuStrip mnuMain;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem mnuExit;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem mnuAdvanced;
        private ToolStripMenuItem mnuShowErrorLog;
        private ToolStripMenuItem mnuCopyDatafileFromDevice;
        private ToolStripMenuItem mnuUploadDatabaseFileToDevice;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem mnuCopyErrorLogFromDevice;
        private BackgroundWorker bwFileCopy;
        private TabPage tpDatabase;
        private TabPage tpMaps;
        private ImageList imgToolbar;
        private TabControl tcMain;
        private PictureBox pbMapSkin;
        private Label label1;
        private Label lblDbInfoCaption;
        private Label lblMapType;
        private TrackBar tbZoomFrom;
        private ComboBox cboMaptype;
        private Label lblZoomDetails;
        private Label lblMaplist;
        private ListView lvMaps;
        private ColumnHeader colProvider;
        private ColumnHeader colZoom;
        private ColumnHeader colFileDate;
        private Button btnMapRemove;
        private Button btnMapResetCache;
        private CheckBox lblMapAdvanced;
        private Button btnMapTransfer;
        private Button btnMapToTop;
        private Label lblMapsPreparedInfo;
        private StatusStrip sstMaps;
        private ToolStripStatusLabel lblMapStatus;
        private ToolStripProgressBar progressMap;
        private ToolStripMenuItem mnuInstall;
        private ToolStripMenuItem mnuInstallIrisBGMobile;
        private TabPage tpInstall;
        private Button btnInstallDeviceSoftware;
        private PictureBox pictureBox3;
        private GroupBox gbInstall;
        private Label lblVersion;
        private Label lblLicenseCountInfo;
        private Label lblLicenseCount;
        private Label lblVersioninfo;
        private Label lblCopyright;
        private Button btnCancelInstall;
        private ProgressBar pbInstallMarquee;
        private ProgressBar pbInstall;
        private Button btnInstallDatabase;
        private RadioButton rbInstallDatabase;
        private RadioButton rbInstallDeviceSoftware;
        private ToolStrip toolStrip1;
        private ToolStripComboBox cboCollections;
        private RadioButton rbZoomTo;
        private RadioButton rbZoomFrom;
        private TrackBar tbZoomTo;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem mnuCopyPhrasesFromDevice;
        private ToolStripMenuItem mnuUploadPhrasesToDevice;
        private TabPage tpTextPhrases;
        private TextBox edtTextPhrases;
        private Panel pnlTextPhrases;
        private Button btnTP_Save;
        private Button btnTP_Open;
        private Button btnTP_Import;
        private Button btnTP_Export;
        private StatusStrip sstTextPhrases;
        private ToolStripStatusLabel sslTextPhrasesStatus;
        private Button btnTP_Close;
        private TableLayoutPanel lpMapSettings;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private Label label6;
        private Label label7;
        private TableLayoutPanel tableLayoutPanel3;
        private Label label4;
        private Label label5;
        private TableLayoutPanel tableLayoutPanel4;
        private Label label8;
        private Label label9;
        private TableLayoutPanel pnlLicence;
        private ToolStripMenuItem mnuTestXml;
        private TextBox lblState;
        private TextBox lblInstallStatus;
        private ToolStripMenuItem mnuCompareDataColumns;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem mnuCopyMapFileFromDevice;
        private ToolStripMenuItem mnuUploadMapDbToDevice;
        private GroupBox grbOptions;
        private RadioButton rbSyncWithWindowsFile;
        private RadioButton rbSyncWithDevice;
        private Button btnFilename;
        private TextBox edtFilename;
        private OpenFileDialog dlgFileOpen;
        private GroupBox grpInstallOptions;
        private Button btnInstallFolder;
        private TextBox edtDatafolder;
        private RadioButton rbInstallToSqlCeFolder;
        private RadioButton rbInstallOnWindowsDevice;
        private RadioButton rbInstallToSqliteFolder;
        private RadioButton rbSyncWithAndroidFile;
        private Panel pnlMapSettings;
        private Panel panelSettings;
        private TrackBar tbMapArea;
        private RadioButton rbMapArea;
        private Panel pnlMapControls;
        private Panel pnlMap;
        private ToolStripMenuItem mnuHelpMain;
        private ToolStripMenuItem mnuHelpContent;
        private ToolStripMenuItem mnuAbout;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem mnuSyncDialog;
        private Button btnSynctoinbox;
        private Button btnSyncToHandheld;
        private Panel pnlFiller;
        private ToolStripMenuItem mnuDonotTransferMapToDevice;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem mnuUseMapCacheOnly;
        private ToolStripMenuItem mnuGMapWhiteSpaceRemove;
        #endregion

        #region Member declarations
        /// <summary>
        /// Flag which if set to true will start synchronisation when the form is displayed.
        /// </summary>
        private Boolean m_AutoStart;
        /// <summary>
        /// Variable used to hold the sync mode that is used for synchronizing the database.
        /// </summary>
        private SyncMode m_SyncMode;
        /// <summary>
        /// Flag which if true will cause the install db to install the new database.
        /// </summary>
        private Boolean m_InstallDbOnEnable;
        /// <summary>
        /// Flag to indicate that the last synchronisation was aborted
        /// </summary>
        private Boolean m_LastSyncAborted = false;
        /// <summary>
        /// Flage that indicates that the sync should be retried after exit of the webservice upload
        /// which is bening aborted.
        /// </summary>
        private Boolean m_RetryWhenFinished = false;
        /// <summary>
        /// Variable which records the number of records that were uploaded in this synr uns
        /// </summary>
        private Int32 m_LastRecordsUploaded;  
        /// <summary>
        /// Variable holds the type of Upload that is used when synchronization is done to a 
        /// local database
        /// </summary>
        private UploadMode m_Uploadmode;
        /// <summary>
        /// Variable to holf the result of the last sync that was exectuted.
        /// </summary>
        private SyncResult m_LastSyncResult;
        /// <summary>
        /// Variable to hold the operation that is set to be executed while the bwSyncWorker
        /// is active
        /// </summary>
        private FileCopyOperation m_FileCopyOperation;

        private Boolean m_LastFilecopyFailed = false;   

        /// <summary>
        /// variable to hold all the synchronisation progress information
        /// </summary>
        private SyncProgressInfo progressInfo;
       
        /// <summary>
        /// Enumeration to assist in load progress state.
        /// </summary>
        private AppState m_AppState = AppState.Initial;
        /// <summary>
        /// Variable hold the start time of the synchronization process.
        /// </summary>
        private DateTime m_StartSync;

        private int m_DbLocaleID;
        private bool m_TextPhrasesOpened;

        private GMapControl MainMap;
        private Timer mapLoadTimer;
        private SyncHelper HelperSync;
        private SyncHelper HelperInst;
        private int m_mapCollid;
        private CollMapTableRow m_rwCollMap;
        #endregion
        
        #region Load Map Information
        static List<GMapProvider> providerTypes;

       
        private void SetMapType(GMap.NET.WindowsForms.GMapControl map, GMapProvider provider)
        {



            if (map.MapType == provider.DbId)
            {
                return;
            }
            if (map != null && provider != null)
            {
                pbMapSkin.Visible = false;
                pbMapSkin.Invalidate();

                map.OnMapTypeChanged -= map_OnMapTypeChanged;
                map.MapType = provider.DbId;                
                map.ReloadMap();
                map.OnMapTypeChanged += map_OnMapTypeChanged;
                

                
            }
        }
       
        #endregion

        #region Manage state of form

        public void UpdateTabs()
        {
#if !DEBUG
            mnuTestXml.Visible = false;
#endif

            Database db = new Database();
            Boolean l_installed = ((Configuration.InstallDate != DateTime.MinValue) && (Configuration.SystemInitialized));
            Boolean l_copyInstall = (db.GetInstalledDbVersion(true, true) != null);


            Boolean l_installAllowed = ((l_copyInstall) && (Configuration.View("INSTALL_FROM_FILE").ToBoolean()) && (!l_installed));
            l_installed = l_installed || l_copyInstall;


            Boolean l_showInstall = ((l_installAllowed) || (!l_installed));
            tpInstall.Visible = l_showInstall;

            if (!l_showInstall)
            {
                 
                tcMain.TabPages.Remove(tpInstall);

            }
            else
            {
                if (tcMain.SelectedIndex == tpInstall.TabIndex)
                {
                    tcMain.SelectedTab = tpInstall;
                    l_installAllowed = true;

                }
                if (!l_installed)
                {
                    if (tpInstall != tcMain.SelectedTab)
                        tcMain.SelectedIndex = tpInstall.TabIndex;
                    l_installAllowed = false;
                }
                ConfigureInstallTab();

            }
            
            if (l_installed)
            {
                if (tpTextPhrases.Parent == null)
                    tcMain.TabPages.Add(tpTextPhrases);

            }
            else
            {

                tcMain.TabPages.Remove(tpTextPhrases);
            }

            tcMain.Refresh();
        }

        private void ConfigureInstallTab()
        {

            
            if (rbInstallOnWindowsDevice.Checked)
            {
                edtDatafolder.ReadOnly = false;
                edtDatafolder.BackColor = SystemColors.Window;

                edtDatafolder.Text = "MyDocuments";
                btnInstallFolder.Enabled = false;
            }
            else if (rbInstallToSqlCeFolder.Checked)
            {
                edtDatafolder.ReadOnly = false;
                edtDatafolder.BackColor = SystemColors.Window;
                btnInstallFolder.Enabled = true;
                if (edtDatafolder.Text == "MyDocuments")
                {
                    edtDatafolder.Text = FileSystem.ApplicationDataPath;

                }
                
            }
            else
            {
                edtDatafolder.ReadOnly = true;
                btnInstallFolder.Enabled = true;
                if (edtDatafolder.Text == "MyDocuments")
                {
                    edtDatafolder.Text = FileSystem.ApplicationDataPath;

                }
            }
        }

        #endregion
        

        #region Sync timer
        private void mapLoadTimer_Tick(object sender, EventArgs e)
        {
            bool l_Busy = MainMap.IsDragging || pbMapSkin.Visible;
            if (!l_Busy)
            {
               

                ManageState();
                UpdateTabs();
                mapLoadTimer.Enabled = false;
                mapLoadTimer.Interval = 600;
            }
            else
            {
                if (pbMapSkin.Visible)
                {
                    MainMap.OnMapDrag();
                    MainMap.OnMapZoomChanged();
                    MainMap.Invalidate();
                    MainMap.Update();
                    Application.DoEvents();
                }
            }
        }

        #endregion

        #region reset map cache
        private void btnMapResetCache_Click(object sender, EventArgs e)
        {

            if (lvMaps.SelectedItems.Count > 0)
            {
                DataRow drMapsPrepared = (DataRow)lvMaps.SelectedItems[0].Tag;
                GMapProvider provider = (GMapProvider)drMapsPrepared.Table.DataSet.ExtendedProperties[drMapsPrepared.String("ProviderName")];

                string message;
                if ((Configuration.View("SEC_DB_TO_HHELD_DELETEMAPS") == "YES") && (Configuration.View("SEC_MAP_DELETE_PROVIDERTYPE").Contains(((DataRow)lvMaps.SelectedItems[0].Tag).String("ProviderType"))))
                    message = "Are you sure you want to delete all the Map tiles used in this extract?";
                else
                    message = "Are you sure you want to delete all the Map Tiles for this map only from the Memory Cache?";

                if (MessageBox.Show(message, "Reset Map Cache for - " + provider.Name + " Level 1", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    MainMap.OnMapDrag();
                    MainMap.OnMapZoomChanged();
                    MainMap.Invalidate();
                    MainMap.Update();
                    Application.DoEvents();
                    btnMapResetCache.Enabled = false;
                    try
                    {
                        if ((Configuration.View("SEC_DB_TO_HHELD_DELETEMAPS") == "YES") && (Configuration.View("SEC_MAP_DELETE_PROVIDERTYPE").Contains(((DataRow)lvMaps.SelectedItems[0].Tag).String("ProviderType"))))
                        {
                            Cursor = Cursors.WaitCursor;
                            ((MapsPrepared)drMapsPrepared.Table).DeleteMapFromDevice(drMapsPrepared);
                        }
                        else
                        {
                            var db1CIID = drMapsPrepared.Table.DataSet.ExtendedProperties["DBID"].ToInt32();
                            var zoom = drMapsPrepared.Short("Zoom").ToInt32();
                            var mapname = drMapsPrepared.String("ProviderName");
                            provider.DbId = drMapsPrepared.Int32("Maptype");
                            provider.Name = drMapsPrepared.String("ProviderName");

                            pbMapSkin.Visible = true;
                            pbMapSkin.Invalidate();
                            Application.DoEvents();

                            var map = provider.MapLocationPath;
                            MapLoadScan(db1CIID, zoom, mapname, map.IntegerMapPath, string.Empty, true);
                        }

                        MainMap.OnMapDrag();
                        MainMap.OnMapZoomChanged();
                        MainMap.Invalidate();
                        MainMap.Update();
                        Application.DoEvents();

                        LoadMaps(true);
                        var provider1= ((GMapProvider)MainMap.MapType.ToString().ToEnum(typeof(GMapProvider)));
                        SetMapType(MainMap, provider1);
                        //sets the projection from the initial map setting
                        SetMapType(MainMap, provider);
                     }
                    catch (Exception ex)
                    {
                        ShowExceptionInfo(ex, true);
                    }
                    Cursor = Cursors.Default;
                    btnMapResetCache.Enabled = true;
                }
            };
        }
        #endregion


        #region sets the map to a specific provider type
        void map_OnMapTypeChanged(GMapProvider type)
        {
            tbZoomFrom_ValueChanged(null, EventArgs.Empty);
            tbZoomTo_ValueChanged(null, EventArgs.Empty);
        }
        #endregion
    }
}
