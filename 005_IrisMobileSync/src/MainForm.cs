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

using Evrinor.Common;

using Iris.SyncProvider;
using Iris.Synchronizer;
using Pellavo.Data.Common;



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

        #region sets the map to a specific provider type
        void map_OnMapTypeChanged(GMapProvider type)
        {
            tbZoomFrom_ValueChanged(null, EventArgs.Empty);
            tbZoomTo_ValueChanged(null, EventArgs.Empty);
        }
        #endregion
    }
}
