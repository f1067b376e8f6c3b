/*
 * Wraps a GMap.NET map control with two marker overlays, one for collection locations and one for
 * planting positions, plus a context menu for map provider, tile data mode, zoom and marker
 * labels. InitControl must be called after construction: it sets cache-only mode, builds the menu,
 * picks a provider from the stored map settings and sets the zoom limits. Markers are pooled per
 * overlay, so the Add and Append methods reuse hidden markers or append new ones. The search loops
 * stop at the first hidden marker, so visible markers are expected at the front of each list.
 * MarkerCurrent tracks the one record whose label is always shown, and HighlightCultivation and
 * UpdateMarkerPosition do nothing until the first tile load has set the loaded flag.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;

using GMap.NET;
using GMap.NET.MapProviders;
using GMap.NET.WindowsMobile;
using GMap.NET.WindowsForms;

using System.Data.SqlServerCe;
using System.Windows.Forms;

using IrisPda.Data;
using Renvaren.Controls.MessageBox;
using Renvaren.Controls.MessageBox.Localization;

using IrisPda.Data.Enums;
using IrisPda.UI.Markers;

namespace IrisPda.UI
{
    /// <summary>
    /// GMapControl
    /// </summary>
    public class IrisMapControl : GMapControl
    {
        #region constructors
        /// <summary>
        /// Uses the configured map folder as the tile cache when one is set; otherwise it builds a
        /// GMap.NET folder in the program folder, ending with a separator, so a program folder of
        /// \App yields \App\GMap.NET\.
        /// </summary>
        public IrisMapControl()
        {
            if (Settings.Instance.MapFolder.Length > 0)
                CacheLocation = Settings.Instance.MapFolder;
            else
                CacheLocation = ProgramFolder.PathOf("GMap.NET") + Path.DirectorySeparatorChar;
        }
        #endregion

        /// <summary>
        /// Created in InitControl and set back to null in Dispose, so every marker method needs
        /// InitControl to have run and the control not to be disposed.
        /// </summary>
        protected GMapOverlay m_LayerLocations;
        protected GMapOverlay m_LayerPlanting;

        /// <summary>
        /// The one marker whose label is always shown; change it only through MarkerCurrent so that
        /// the previous marker's label mode is restored.
        /// </summary>
        protected GMapMarker m_MarkerCurrent;
        MarkerType m_MarkerTypeLocation = MarkerType.DotYellow;
        MarkerType m_MarkerTypePlanting;
        MarkerType m_MarkerTypePlantingInArea = MarkerType.DiamondBlue;
        /// <summary>
        /// Used when no map setting exists, and by the centre menu item, which always returns to
        /// this level.
        /// </summary>
        protected static int DefaultZoomLevel = 15;

        /// <summary>
        /// Set once by PrepareFirstLoad after the first tile load; HighlightCultivation and
        /// UpdateMarkerPosition return false while it is unset.
        /// </summary>
        protected bool m_hasloaded;

        /// <summary>
        /// The position passed to InitControl, kept so the centre menu item can return to it.
        /// </summary>
        protected PointLatLng m_MapCentre;

        #region Context objects

        protected System.Windows.Forms.ContextMenu mnuMap;
        protected MenuItem mnuMapType;
        protected MenuItem mnuMapDataMode;
        protected MenuItem mnuMapReload;
        protected MenuItem mnuMapZoom;
        protected MenuItem mnuMapCacheOnly;
        protected MenuItem mnuMapServerAndCache;
        protected MenuItem mnuMapServerOnly;
        protected MenuItem mnuMapZoomIn;
        protected MenuItem mnuMapZoomOut;
        protected MenuItem mnuMapSep9;
        protected MenuItem mnuMapZoomMax;
        protected MenuItem mnuMapZoomMin;
        protected MenuItem mnuGPSScrolltoLocation;
        protected MenuItem mnuMapLoad;
        protected MenuItem mnuMapPrefetch;
        protected MenuItem mnuMapShowTooltip;
        protected MenuItem mnuMapGotoCentre;
        private MarkerTooltipMode _mapToolTipMode;
        #endregion


        /// <summary>
        /// Called by the GPS menu item, which ignores the result. Derived classes override it;
        /// InitContextMenu leaves that menu item disabled.
        /// </summary>
        protected virtual bool CenterToGps() { return false; }

        public GMapOverlay LayerLocations
        {
            get { return m_LayerLocations; }
        }
        public GMapOverlay LayerPlanting
        {
            get { return m_LayerPlanting; }
        }

        /// <summary>
        /// Must be called once before any marker method. _mapType is a provider database id and is
        /// used only when MapSettings holds no items; otherwise the first setting chooses both the
        /// provider and the starting zoom.
        /// </summary>
        public virtual void InitControl(String _name, int _mapType, double _lat, double _long)
        {
            Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
            CanDragMap = true;
            Dock = DockStyle.Fill;
            LevelsKeepInMemmory = 0;
            Location = new Point(0, 0);
            MarkersEnabled = true;
            // Cache-only is set before the menu is built because, in this mode,
            // LoadProviderMenuitems lists only providers that have a stored setting.
            Manager.Mode = AccessMode.CacheOnly;
            Manager.MemoryCache.Capacity = 1;
            MapSetting setting;
            if (MapSettings.Instance.Items.Count > 0)
            {
                setting = MapSettings.Instance.Items[0];
                Zoom = setting.MinZoom;
            }
            else
            {
                setting = null;
                Zoom = DefaultZoomLevel;
            }
            MouseWheelZoomType = MouseWheelZoomType.MousePositionAndCenter;
            Name = _name;
            PolygonsEnabled = false;
            RetryLoadTile = 1;
            RoutesEnabled = false;
            ShowTileGridLines = false;
            ShowCenter = false;
            Size = new Size(240, 268);

            m_LayerLocations = new GMapOverlay("objects");
            Overlays.Add(m_LayerLocations);

            m_LayerPlanting = new GMapOverlay("plants");
            Overlays.Add(m_LayerPlanting);

            EmptyTileColor = Color.Silver;
            EmptyTileText = "No map imagery\navailable for this region.";

            // Must run before the next line, which checks an item that InitContextMenu creates.
            InitContextMenu();

            mnuMapCacheOnly.Checked = true;
            this.ContextMenu = mnuMap;
            m_MapCentre = new PointLatLng(_lat, _long);

            try
            {
                // Any exception from the id lookup falls back to OpenStreetMap, so the map always
                // gets a provider.
                if (setting != null)
                    MapProvider = GMapProviderTypes.DbIdToProvider(setting.ProviderId);
                else
                    MapProvider = GMapProviderTypes.DbIdToProvider(_mapType);
            }
            catch
            {
                MapProvider = GMapProviders.OpenStreetMap;
            }

            // Called directly because the change handler is attached only afterwards. This sets
            // the zoom range for the starting provider and clamps the zoom chosen above.
            IrisMapControl_OnMapTypeChanged(MapProvider);

            // The handler detaches itself on its first call, so onFirstTileLoadComplete is raised
            // only once.
            OnTileLoadComplete += IrisMapControl_OnFirstTilesLoadComplete;
            OnMapTypeChanged += IrisMapControl_OnMapTypeChanged;
            Position = m_MapCentre;
            CenterPen = new Pen(Color.Red, 3);

        }



        /// <summary>
        /// Recomputes the zoom range whenever the provider changes. In cache-only mode with a
        /// stored setting for the provider, the setting's range is used. Otherwise the provider's
        /// own range applies, with a floor of 2 and a maximum of 17 when the provider gives none.
        /// For example, MinZoom 0 with no MaxZoom gives 2 to 17, and a current zoom of 19 is
        /// clamped to 17. Changing only the data mode does not call this method.
        /// </summary>
        void IrisMapControl_OnMapTypeChanged(GMap.NET.MapProviders.GMapProvider type)
        {
            IrisPda.Data.MapSetting _mapSetting = MapSettings.Instance.SettingByProviderId(type.DbId);
            if (_mapSetting != null && Manager.Mode == AccessMode.CacheOnly)
            {
                MaxZoom = _mapSetting.MaxZoom;
                MinZoom = _mapSetting.MinZoom;
            }
            else
            {
                MinZoom = type.MinZoom > 2 ? type.MinZoom : 2;
                MaxZoom = type.MaxZoom ?? 17;
            }

            if (Zoom > MaxZoom)
                Zoom = MaxZoom;
            else if (Zoom < MinZoom)
                Zoom = MinZoom;
        }

        /// <summary>
        /// Drops the overlay and marker references, so marker methods must not be called once the
        /// control is disposed. A screen shown again makes its handle again and keeps them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            m_LayerLocations = null;
            m_LayerPlanting = null;
            m_MarkerCurrent = null;
            base.Dispose(disposing);
        }





        #region public event onFirstTileLoadComplete

        /// <summary>
        /// Raised once, after the first tile load has set the loaded flag; the sender is this
        /// control and the event args are null.
        /// </summary>
        public event EventHandler onFirstTileLoadComplete;
        #endregion



        /// <summary>
        /// Unsubscribes first so that later tile loads do not call it again. It then marks the
        /// control as loaded and notifies subscribers, who can now highlight or move markers.
        /// </summary>
        void IrisMapControl_OnFirstTilesLoadComplete(long ElapsedMilliseconds)
        {
            OnTileLoadComplete -= IrisMapControl_OnFirstTilesLoadComplete;
            PrepareFirstLoad();
            if (onFirstTileLoadComplete != null)
                onFirstTileLoadComplete(this, null);
        }

        #region ManageContext
        /// <summary>
        /// Created by InitContextMenu and refilled by LoadProviderMenuitems; while it is null,
        /// InitContextMenu knows the menu has not been built.
        /// </summary>
        List<MapTypeMenuDef> m_MapTypeMenuDefs;

        /// <summary>
        /// Pairs a provider with the menu item that selects it; clicks and check marks find the
        /// pair by comparing item and provider references.
        /// </summary>
        class MapTypeMenuDef
        {
            GMap.NET.MapProviders.GMapProvider m_maptype;
            MenuItem m_MapMenuItem;

            public GMap.NET.MapProviders.GMapProvider MapProvider { get { return m_maptype; } }
            public MenuItem MapMenuItem { get { return m_MapMenuItem; } }

            public MapTypeMenuDef(GMap.NET.MapProviders.GMapProvider _maptype, string _caption)
            {
                m_maptype = _maptype;

                m_MapMenuItem = new MenuItem();
                m_MapMenuItem.Text = _caption;
            }

        }

        /// <summary>
        /// (re)Loads the list of provider menu items
        /// </summary>
        private void LoadProviderMenuitems()
        {
            // Does nothing until InitContextMenu has created the list. The pair list and the
            // submenu are cleared together so that they stay aligned.
            if (m_MapTypeMenuDefs != null)
            {
                if (m_MapTypeMenuDefs.Count > 0)
                {
                    m_MapTypeMenuDefs.Clear();
                    mnuMapType.MenuItems.Clear();
                }
                List<GMapProvider> activeProviders = GMapProviderTypes.ActiveProviders();
                // In cache-only mode, only active providers with a stored map setting are offered,
                // and with no settings at all the submenu is left empty. The other modes offer
                // every active provider.
                if (Manager.Mode == AccessMode.CacheOnly)
                {
                    if (MapSettings.Instance.Items.Count == 0)
                    {
                        return;
                    }
                    foreach (GMapProvider eachMap in activeProviders)
                    {
                        MapSetting plan = MapSettings.Instance.SettingByProviderId(eachMap.DbId);
                        if (plan != null)
                        {
                            MapTypeMenuDef mtmd = new MapTypeMenuDef(eachMap, eachMap.Name);
                            m_MapTypeMenuDefs.Add(mtmd);
                            mnuMapType.MenuItems.Add(mtmd.MapMenuItem);
                            mtmd.MapMenuItem.Click += (mnuMapType_Click);
                        }
                    }
                }
                else
                {
                    foreach (GMapProvider eachMap in activeProviders)
                    {
                        MapTypeMenuDef mtmd = new MapTypeMenuDef(eachMap, eachMap.Name);
                        m_MapTypeMenuDefs.Add(mtmd);
                        mnuMapType.MenuItems.Add(mtmd.MapMenuItem);
                        mtmd.MapMenuItem.Click += (mnuMapType_Click);
                    }
                }
            }

        }

        /// <summary>
        /// Builds the whole context menu once; the early return makes any later call do nothing.
        /// mnuMapType is created before LoadProviderMenuitems runs because that method fills its
        /// submenu.
        /// </summary>
        protected virtual void InitContextMenu()
        {
            if (m_MapTypeMenuDefs != null)
                return;

            m_MapTypeMenuDefs = new List<MapTypeMenuDef>();
            #region menu instantiations
            this.mnuMap = new System.Windows.Forms.ContextMenu();
            this.mnuMapType = new System.Windows.Forms.MenuItem();
            LoadProviderMenuitems();
            this.mnuGPSScrolltoLocation = new System.Windows.Forms.MenuItem();
            this.mnuMapDataMode = new System.Windows.Forms.MenuItem();
            this.mnuMapCacheOnly = new System.Windows.Forms.MenuItem();
            this.mnuMapServerAndCache = new System.Windows.Forms.MenuItem();
            this.mnuMapServerOnly = new System.Windows.Forms.MenuItem();
            this.mnuMapLoad = new System.Windows.Forms.MenuItem();
            this.mnuMapReload = new System.Windows.Forms.MenuItem();
            this.mnuMapPrefetch = new System.Windows.Forms.MenuItem();
            this.mnuMapZoom = new System.Windows.Forms.MenuItem();
            this.mnuMapZoomIn = new System.Windows.Forms.MenuItem();
            this.mnuMapZoomOut = new System.Windows.Forms.MenuItem();
            this.mnuMapSep9 = new System.Windows.Forms.MenuItem();
            this.mnuMapZoomMax = new System.Windows.Forms.MenuItem();
            this.mnuMapZoomMin = new System.Windows.Forms.MenuItem();
            this.mnuMapShowTooltip = new System.Windows.Forms.MenuItem();
            this.mnuMapGotoCentre = new System.Windows.Forms.MenuItem();
            #endregion menu instantiations

            #region menu config
            // 
            // mnuMap
            // 
            this.mnuMap.MenuItems.Add(this.mnuMapType);
            this.mnuMap.MenuItems.Add(this.mnuMapDataMode);
            this.mnuMap.MenuItems.Add(this.mnuMapLoad);
            this.mnuMap.MenuItems.Add(this.mnuMapZoom);
            this.mnuMap.MenuItems.Add(this.mnuMapShowTooltip);
            this.mnuMap.MenuItems.Add(this.mnuGPSScrolltoLocation);
            this.mnuMap.MenuItems.Add(this.mnuMapGotoCentre);
            // 
            // mnuMapType
            // 
            this.mnuMapType.Text = "Map Type";
            // 
            // mnuGPSScrolltoLocation
            // 
            this.mnuGPSScrolltoLocation.Text = "Scroll to GPS location";
            this.mnuGPSScrolltoLocation.Click += GPSScrolltoLocation_Click;
            // Both scroll items start disabled and nothing in this class enables them.
            this.mnuGPSScrolltoLocation.Enabled = false;
            // 
            // mnuMapGotoCentre
            // 
            this.mnuMapGotoCentre.Text = "Scroll to centre of map";
            this.mnuMapGotoCentre.Click += mnuMapGotoCentre_Click;
            this.mnuMapGotoCentre.Enabled = false;
            // 
            // mnuMapDataMode
            // 
            this.mnuMapDataMode.MenuItems.Add(this.mnuMapCacheOnly);
            this.mnuMapDataMode.MenuItems.Add(this.mnuMapServerAndCache);
            this.mnuMapDataMode.MenuItems.Add(this.mnuMapServerOnly);
            this.mnuMapDataMode.Text = "Data mode";
            // 
            // mnuMapCacheOnly
            // 
            this.mnuMapCacheOnly.Text = "Cache only";
            this.mnuMapCacheOnly.Click += new System.EventHandler(this.mnuMapCacheOnly_Click);
            // 
            // mnuMapServerAndCache
            // 
            this.mnuMapServerAndCache.Text = "Server And Cache";
            this.mnuMapServerAndCache.Click += new System.EventHandler(this.mnuMapServerAndCache_Click);
            // 
            // mnuMapServerOnly
            // 
            this.mnuMapServerOnly.Text = "Server only";
            this.mnuMapServerOnly.Click += new System.EventHandler(this.mnuMapServerOnly_Click);
            // 
            // mnuMapLoad
            // 
            this.mnuMapLoad.MenuItems.Add(this.mnuMapReload);
            this.mnuMapLoad.MenuItems.Add(this.mnuMapPrefetch);
            this.mnuMapLoad.Text = "Load";
            // 
            // mnuMapReload
            // 
            this.mnuMapReload.Text = "Reload Map";
            this.mnuMapReload.Click += new System.EventHandler(this.mnuMapReload_Click);
            // 
            // mnuMapPrefetch
            // 
            this.mnuMapPrefetch.Text = "Prefetch map layers";
            this.mnuMapPrefetch.Click += new System.EventHandler(this.mnuMapPrefetch_Click);
            // 
            // mnuMapZoom
            // 
            this.mnuMapZoom.MenuItems.Add(this.mnuMapZoomIn);
            this.mnuMapZoom.MenuItems.Add(this.mnuMapZoomOut);
            // A menu item whose text is a single dash is drawn as a separator between the step
            // zoom items and the limit zoom items.
            this.mnuMapZoom.MenuItems.Add(this.mnuMapSep9);
            this.mnuMapZoom.MenuItems.Add(this.mnuMapZoomMax);
            this.mnuMapZoom.MenuItems.Add(this.mnuMapZoomMin);
            this.mnuMapZoom.Text = "Zoom";
            // 
            // mnuMapZoomIn
            // 
            this.mnuMapZoomIn.Text = "In";
            this.mnuMapZoomIn.Click += new System.EventHandler(this.mnuMapZoomIn_Click);
            // 
            // mnuMapZoomOut
            // 
            this.mnuMapZoomOut.Text = "Out";
            this.mnuMapZoomOut.Click += new System.EventHandler(this.mnuMapZoomOut_Click);
            // 
            // mnuMapSep9
            // 
            this.mnuMapSep9.Text = "-";
            // 
            // mnuMapZoomMax
            // 
            this.mnuMapZoomMax.Text = "Max in";
            this.mnuMapZoomMax.Click += new System.EventHandler(this.mnuMapZoomMax_Click);
            // 
            // mnuMapZoomMin
            // 
            this.mnuMapZoomMin.Text = "Max out";
            this.mnuMapZoomMin.Click += new System.EventHandler(this.mnuMapZoomMin_Click);
            // 
            // mnuMapShowTooltip
            // 
            this.mnuMapShowTooltip.Text = "Show Marker Labels";
            this.mnuMapShowTooltip.Click += new System.EventHandler(this.mnuMapShowTooltip_Click);
#endregion menu config
        }



        /// <summary>
        /// Set new marker types
        /// </summary>
        public bool TrySetMarkerTypes(int _markertypeLocation, int _markertypePlanting)
        {
            // Each assignment is tried on its own so that a failure in one leaves the other in
            // place. A failed location type falls back to CrossRed and a failed planting type to
            // PinRed, and the result is false if either one fell back.
            bool scOverall = true;
            try
            {
                if (!Enum.IsDefined(typeof(MarkerType), (MarkerType)_markertypeLocation))
                    throw new ArgumentOutOfRangeException("_markertypeLocation");
                MarkerTypeLocation = (MarkerType)_markertypeLocation;
            }
            catch
            {
                MarkerTypeLocation = MarkerType.CrossRed;
                scOverall = false;
            }
            try
            {
                if (!Enum.IsDefined(typeof(MarkerType), (MarkerType)_markertypePlanting))
                    throw new ArgumentOutOfRangeException("_markertypePlanting");
                MarkerTypePlanting = (MarkerType)_markertypePlanting;
            }
            catch
            {
                MarkerTypePlanting = MarkerType.PinRed;
                scOverall = false;
            }
            return scOverall;
        }

        public MarkerType MarkerTypeLocation
        {
            get
            {
                return m_MarkerTypeLocation;
            }
            set
            {
                m_MarkerTypeLocation = value;
            }
        }

        public MarkerType MarkerTypePlanting
        {
            get
            {
                return m_MarkerTypePlanting;
            }
            set
            {
                m_MarkerTypePlanting = value;
            }
        }

        public MarkerType MarkerTypePlantingInArea
        {
            get
            {
                return m_MarkerTypePlantingInArea;
            }
            set
            {
                m_MarkerTypePlantingInArea = value;
            }
        }


        /// <summary>
        /// The three factories read the type fields at call time. Markers already in a layer keep
        /// the type they were made with, because reuse in the Add and Append methods only changes
        /// position, text, tag and label mode.
        /// </summary>
        protected GMapMarker NewMarkerLocation(PointLatLng _point)
        {
            return GMapIrisMarker.NewMarker(m_MarkerTypeLocation, _point);
        }

        protected GMapMarker NewMarkerPlanting(PointLatLng _point)
        {
            return GMapIrisMarker.NewMarker(m_MarkerTypePlanting, _point);
        }

        protected GMapMarker NewMarkerPlantingInArea(PointLatLng _point)
        {
            return GMapIrisMarker.NewMarker(m_MarkerTypePlantingInArea, _point);
        }

        /// <summary>
        /// The check is made against MarkerTypePlanting only; MarkerTypePlantingInArea is never
        /// tested here.
        /// </summary>
        public bool IsPlantingMarker(GMapMarker _marker)
        {
            return GMarkerHelper.IsMarkerType(_marker, m_MarkerTypePlanting);
        }

        #region mnuMapType
        /// <summary>
        /// Assigning MapProvider makes the map raise OnMapTypeChanged, which resets the zoom range.
        /// Each menu item is then checked only if its provider is this one.
        /// </summary>
        void SetMapType(GMapProvider _mapProvider)
        {
            MapProvider = _mapProvider;
            foreach (MapTypeMenuDef eachDef in m_MapTypeMenuDefs)
            {
                if (eachDef.MapProvider == _mapProvider)
                    eachDef.MapMenuItem.Checked = true;
                else
                    eachDef.MapMenuItem.Checked = false;
            }
        }
        #endregion

        #region mnuMapDataMode
        void SetMapDataMode(AccessMode _dataMode)
        {
            // Compared before assigning so that the provider submenu is rebuilt only on a real
            // change, since the list it shows depends on whether the mode is cache-only. The check
            // marks are always updated to match the requested mode.
            bool changeDataMode = (Manager.Mode != _dataMode);
            Manager.Mode = _dataMode;
            mnuMapCacheOnly.Checked = (_dataMode == AccessMode.CacheOnly);
            mnuMapServerAndCache.Checked = (_dataMode == AccessMode.ServerAndCache);
            mnuMapServerOnly.Checked = (_dataMode == AccessMode.ServerOnly);
            if (changeDataMode)
                LoadProviderMenuitems();
        }
        #endregion

        #region mnuMapType
        /// <summary>
        /// Finds the provider for the clicked item by reference; an item that is not in the list
        /// changes nothing. The cursor is reset in finally so it clears even if the provider switch
        /// throws.
        /// </summary>
        void mnuMapType_Click(object sender, EventArgs e)
        {
            MenuItem _menu = sender as MenuItem;
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            try
            {
                foreach (MapTypeMenuDef eachDef in m_MapTypeMenuDefs)
                {
                    if (eachDef.MapMenuItem == _menu)
                    {
                        SetMapType(eachDef.MapProvider);
                        break;
                    }
                }
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }
        #endregion

        #region mnuMapDataMode
        void mnuMapCacheOnly_Click(object sender, EventArgs e)
        {
            SetMapDataMode(AccessMode.CacheOnly);
        }

        void mnuMapServerAndCache_Click(object sender, EventArgs e)
        {
            SetMapDataMode(AccessMode.ServerAndCache);
        }

        void mnuMapServerOnly_Click(object sender, EventArgs e)
        {
            SetMapDataMode(AccessMode.ServerOnly);
        }
        #endregion

        #region mnuMapZoom

        void mnuMapReload_Click(object sender, EventArgs e)
        {
            ReloadMap();
        }

        /// <summary>
        /// The cast drops any fraction before stepping, so a zoom of 15.6 goes to 16 on In and to
        /// 14 on Out.
        /// </summary>
        void mnuMapZoomIn_Click(object sender, EventArgs e)
        {
            Zoom = (Int32)Zoom + 1;
        }

        void mnuMapZoomOut_Click(object sender, EventArgs e)
        {
            Zoom = (Int32)Zoom - 1;
        }

        void mnuMapZoomMax_Click(object sender, EventArgs e)
        {
            Zoom = MaxZoom;
        }

        void mnuMapZoomMin_Click(object sender, EventArgs e)
        {
            Zoom = MinZoom;
        }
        #endregion

        #region mnuGPSScrolltoLocation
        void GPSScrolltoLocation_Click(object sender, EventArgs e)
        {
            CenterToGps();
        }
        #endregion

        #region mnuMapGotoCentre
        /// <summary>
        /// Returns to the position given to InitControl at DefaultZoomLevel, not at the starting
        /// zoom taken from the map settings.
        /// </summary>
        void mnuMapGotoCentre_Click(object sender, EventArgs e)
        {
            Position = m_MapCentre;
            Zoom = DefaultZoomLevel;
        }
        #endregion

        void mnuMapShowTooltip_Click(object sender, EventArgs e)
        {
            ToggleMapToolTipMode();
        }
        #region mnuMapPrefetch
        void mnuMapPrefetch_Click(object sender, EventArgs e)
        {

            DoPrefetchMapLayers();
        }



        /// <summary>
        /// Only shows a message; no tiles are fetched.
        /// </summary>
        private void DoPrefetchMapLayers()
        {
            AdvancedMessageBox.Show("Prefetch Map Layers is not supported");
        }
        #endregion
        #endregion

        public bool HasLoaded
        {
            get { return m_hasloaded; }
        }

        /// <summary>
        /// Returns true only on the first call. The tile-load handler ignores the result and needs
        /// only the flag to be set.
        /// </summary>
        private bool PrepareFirstLoad()
        {
            if (!m_hasloaded)
            {
                m_hasloaded = true;
                return true;
            }
            return false;
        }
        #region Label; Tooltips
        /// <summary>
        /// A new mode is applied to every location marker, visible or not, and the map is redrawn;
        /// planting markers keep their own mode. Setting the same mode again does nothing. The
        /// current marker is included, so setting OnMouseOver also removes its permanent label.
        /// </summary>
        public MarkerTooltipMode MapToolTipMode
        {
            get
            {
                return _mapToolTipMode;
            }
            set
            {
                if (_mapToolTipMode != value)
                {
                    _mapToolTipMode = value;
                    foreach (GMapMarker m in m_LayerLocations.Markers)
                    {
                        m.ToolTipMode = _mapToolTipMode;
                    }
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// Any mode other than Always switches to Always; Always switches to OnMouseOver.
        /// </summary>
        public void ToggleMapToolTipMode()
        {
            if (_mapToolTipMode == MarkerTooltipMode.Always)
                MapToolTipMode = MarkerTooltipMode.OnMouseOver;
            else
                MapToolTipMode = MarkerTooltipMode.Always;
        }


        /// <summary>
        /// Keeps one marker with a permanent label. A new marker gets Always, and the marker it
        /// replaces or clears goes back to OnMouseOver. Assigning the same marker again changes
        /// nothing, and setting null when nothing is current is ignored.
        /// </summary>
        protected GMapMarker MarkerCurrent
        {
            get
            {
                return m_MarkerCurrent;
            }
            set
            {
                if (m_MarkerCurrent == null)
                {
                    if (value != null)
                    {
                        m_MarkerCurrent = value;
                        m_MarkerCurrent.ToolTipMode = MarkerTooltipMode.Always;
                    }
                }
                else
                {
                    if (value == null)
                    {
                        m_MarkerCurrent.ToolTipMode = MarkerTooltipMode.OnMouseOver;
                        m_MarkerCurrent = null;
                    }
                    else
                    {
                        if (value != m_MarkerCurrent)
                        {
                            m_MarkerCurrent.ToolTipMode = MarkerTooltipMode.OnMouseOver;
                            m_MarkerCurrent = value;
                            m_MarkerCurrent.ToolTipMode = MarkerTooltipMode.Always;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Null and DBNull both count as no key. The key is compared with the current marker's Tag
        /// through the key's own Equals, so the boxed types must match: an Int32 key never equals
        /// an Int64 tag of the same value.
        /// </summary>
        public bool IsHighlighted(object _MarkerKey)
        {

            if (Convert.IsDBNull(_MarkerKey) || _MarkerKey == null)
                return false;
            if (MarkerCurrent == null)
                return false;
            if (_MarkerKey.Equals(MarkerCurrent.Tag))
                return true;
            return false;
        }

        /// <summary>
        /// Null or DBNull clears the current marker and returns false. Any other key goes through
        /// Convert.ToInt32, so a boxed Int64 of 42, for example, highlights the marker tagged with
        /// Int32 42.
        /// </summary>
        public bool HighlightCultivation(object _MarkerKey)
        {
            if (Convert.IsDBNull(_MarkerKey) || _MarkerKey == null)
            {
                MarkerCurrent = null;
                return false;
            }
            return HighlightCultivation(Convert.ToInt32(_MarkerKey));

        }

        public bool HighlightCultivation(Cultivation _source)
        {
            return HighlightCultivation(_source.CultId);
        }


        /// <summary>
        /// Walks the visible front of both layers, giving matching markers a permanent label and
        /// every other visible marker a hover label. A later match replaces an earlier one as
        /// MarkerCurrent, so a planting match wins over a location match for the same id.
        /// Int32.Equals(object) matches only tags that are boxed Int32 values. When a match is
        /// found, the map centres on it; the map is redrawn either way.
        /// </summary>
        public bool HighlightCultivation(Int32 _cultivationId)
        {
            if (!m_hasloaded) //no graphics loaded yet, no action, should re-call after
                return false;
            bool changed = false;

            foreach (GMapMarker eachMarker in m_LayerLocations.Markers)
            {
                // Stops at the first hidden marker, which assumes hidden pooled markers only
                // follow the visible ones.
                if (!eachMarker.IsVisible)
                    break;
                if (_cultivationId.Equals(eachMarker.Tag))
                {
                    eachMarker.ToolTipMode = MarkerTooltipMode.Always;
                    MarkerCurrent = eachMarker;
                    changed = true;
                }
                else
                    eachMarker.ToolTipMode = MarkerTooltipMode.OnMouseOver;
            }
            foreach (GMapMarker eachMarker in m_LayerPlanting.Markers)
            {
                if (!eachMarker.IsVisible)
                    break;
                if (_cultivationId.Equals(eachMarker.Tag))
                {
                    eachMarker.ToolTipMode = MarkerTooltipMode.Always;
                    MarkerCurrent = eachMarker;
                    changed = true;
                }
                else
                    eachMarker.ToolTipMode = MarkerTooltipMode.OnMouseOver;
            }
            if (changed)
            {
                Position = MarkerCurrent.Position;
            }

            Refresh();
            return changed;
        }


        /// <summary>
        /// Clears the current marker and then hides the visible front of both layers, location
        /// markers included. Hidden markers stay in the overlays so the Add and Append methods can
        /// reuse them.
        /// </summary>
        public virtual void HideAllPlantMarkers()
        {
            MarkerCurrent = null;
            foreach (GMapMarker m in m_LayerPlanting.Markers)
            {
                if (!m.IsVisible)
                    break;
                m.IsVisible = false;
            }
            foreach (GMapMarker m in m_LayerLocations.Markers)
            {
                if (!m.IsVisible)
                    break;
                m.IsVisible = false;
            }
        }

        /// <summary>
        /// Centres without changing the zoom; returns false when no marker is current.
        /// </summary>
        public bool CenterToMarkerCurrent()
        {
            if (MarkerCurrent == null)
                return false;
            Position = MarkerCurrent.Position;
            return true;
        }

        /// <summary>
        /// Reuses the first hidden planting marker and moves it to the new position; a new marker
        /// is created only when none is free, so the overlay grows only to the largest number shown
        /// at once. The marker becomes visible only after its text, tag and label mode are set.
        /// </summary>
        protected GMapMarker AppendPlantingMarker(Cultivation _source, PointLatLng _position, bool _isCurrent)
        {
            GMapMarker _marker = null;
            foreach (GMapMarker m in m_LayerPlanting.Markers)
            {
                if (!m.IsVisible)
                {
                    _marker = m;
                    _marker.Position = _position;
                    break;
                }
            }
            if (_marker == null)
            {
                _marker = NewMarkerPlanting(_position);
                _marker.IsVisible = false;
                m_LayerPlanting.Markers.Add(_marker);
            }
            _marker.ToolTipText = _source.ItemAccNoFull;
            _marker.Tag = _source.CultId;
            if (_isCurrent)
                MarkerCurrent = _marker;
            else
                _marker.ToolTipMode = MarkerTooltipMode.OnMouseOver;
            _marker.IsVisible = true;

            return _marker;
        }

        protected bool AddLocationMarker(Cultivation _source, bool _isCurrent, int _index)
        {
            return AddLocationMarker(_source.PlaceCoordLatDD, _source.PlaceCoordLongDD, _source.ItemAccNoFull, _source.CultId, _isCurrent, _index);
        }

        /// <summary>
        /// Writes into the slot at _index, moving and retagging any existing marker there. When
        /// _index is at or past the end, a new marker is appended at the end instead, so with three
        /// markers, index 5 adds a fourth marker at position 3. A coordinate of exactly 0 on either
        /// axis counts as missing: nothing changes and false is returned.
        /// </summary>
        protected bool AddLocationMarker(double _placeCoordLat, double _placeCoordLong, string _TooltipText, object _Cultid, bool _isCurrent, int _index)
        {
            if (_placeCoordLong != 0 && _placeCoordLat != 0)
            {
                GMapMarker _marker;
                if (m_LayerLocations.Markers.Count <= _index)
                {
                    _marker = NewMarkerLocation(new PointLatLng(_placeCoordLat, _placeCoordLong));
                    _marker.IsVisible = false;
                    m_LayerLocations.Markers.Add(_marker);
                }
                else
                {
                    _marker = m_LayerLocations.Markers[_index];
                    _marker.Position = new PointLatLng(_placeCoordLat, _placeCoordLong);
                }
                _marker.ToolTipText = _TooltipText;
                _marker.Tag = _Cultid;
                if (_isCurrent)
                    MarkerCurrent = _marker;
                else
                    _marker.ToolTipMode = MarkerTooltipMode.OnMouseOver;
                _marker.IsVisible = true;

                return true;
            }
            return false;
        }

        protected bool AddPlantingMarker(Cultivation _source, bool _isCurrent, int _index)
        {
            return AddPlantingMarker(_source.CoordLatDD, _source.CoordLongDD, _source.ItemAccNoFull, _source.CultId, _isCurrent, _index);
        }

        /// <summary>
        /// Uses the same slot rules as AddLocationMarker, but a missing coordinate is null rather
        /// than 0, so latitude or longitude 0 is accepted here.
        /// </summary>
        protected bool AddPlantingMarker(double? _coordLat, double? _coordLong, string _TooltipText, object _Cultid, bool _isCurrent, int _index)
        {
            if (_coordLat != null && _coordLong != null)
            {
                GMapMarker _marker;
                if (LayerPlanting.Markers.Count <= _index)
                {
                    _marker = NewMarkerPlanting(new PointLatLng((double)_coordLat, (double)_coordLong));
                    _marker.IsVisible = false;
                    m_LayerPlanting.Markers.Add(_marker);
                }
                else
                {
                    _marker = m_LayerPlanting.Markers[_index];
                    _marker.Position = new PointLatLng((double)_coordLat, (double)_coordLong);
                }
                _marker.ToolTipText = _TooltipText;
                _marker.Tag = _Cultid;
                if (_isCurrent)
                    MarkerCurrent = _marker;
                else
                    _marker.ToolTipMode = MarkerTooltipMode.OnMouseOver;
                _marker.IsVisible = true;

                return true;
            }
            return false;
        }

        /// <summary>
        /// Moves the first visible marker whose Tag equals _Cultid, searching locations before
        /// plantings, then redraws and returns true; later matches are left unchanged. _Cultid must
        /// not be null once a visible marker is reached. The coordinates are cast to double only
        /// when a match is found, so null coordinates throw at that point. Returns false before the
        /// first tile load or when no visible marker matches.
        /// </summary>
        public bool UpdateMarkerPosition(double? _coordLat, double? _coordLong, object _Cultid)
        {
            if (!m_hasloaded) //no graphics loaded yet, no action, should re-call after
                return false;

            foreach (GMapMarker eachMarker in m_LayerLocations.Markers)
            {
                if (!eachMarker.IsVisible)
                    break;
                if (_Cultid.Equals(eachMarker.Tag))
                {
                    eachMarker.Position = new PointLatLng((double)_coordLat, (double)_coordLong);
                    Refresh();
                    return true;
                }
            }

            foreach (GMapMarker eachMarker in m_LayerPlanting.Markers)
            {
                if (!eachMarker.IsVisible)
                    break;
                if (_Cultid.Equals(eachMarker.Tag))
                {
                    eachMarker.Position = new PointLatLng((double)_coordLat, (double)_coordLong);
                    Refresh();
                    return true;
                }
            }

            return false;


        }

        #endregion

    }
}
