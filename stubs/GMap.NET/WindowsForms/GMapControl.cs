/*
 * Stand-in for GMap.NET.WindowsForms.GMapControl, the map control. Position is the geographic
 * centre, Zoom the level (kept between MinZoom and MaxZoom), and pixels follow the provider's
 * Web-Mercator projection at the whole zoom level. Each change of view (position, zoom, provider,
 * size, ReloadMap) loads the view's tiles through the manager, which takes them from the cache or
 * the stand-in tile server as its access mode says, between OnTileLoadStart and OnTileLoadComplete.
 * The control paints the tiles (EmptyTileColor where there is none), then the visible markers of
 * the visible overlays through their OnRender, their tool tips, and the centre cross. With
 * CanDragMap the DragButton drags the map; the mouse wheel zooms. OnMapZoomChanged and OnMapDrag
 * are public delegate fields, as the desktop program both adds to and invokes them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms.Markers;

namespace GMap.NET.WindowsForms
{
    /// <summary>
    /// Tiles are fetched one after another on the calling thread inside LoadView, so each change of
    /// view waits until every tile of the view has been loaded. GMap.NET's control loads tiles on
    /// background threads and repaints as each one arrives.
    /// </summary>
    public class GMapControl : UserControl
    {
        private readonly ObservableCollection<GMapOverlay> m_Overlays = new ObservableCollection<GMapOverlay>();
        private Dictionary<GPoint, Image> m_Tiles = new Dictionary<GPoint, Image>();
        private int m_TilesZoom = -1;
        private GMapProvider m_TilesProvider;
        private PointLatLng m_Position;
        private double m_Zoom;
        private GMapProvider m_MapProvider;
        private Point m_DragStart;
        private GPoint m_DragStartCentre;
        private GMapMarker m_MarkerUnderMouse;

        public event TileLoadStart OnTileLoadStart;
        public event TileLoadComplete OnTileLoadComplete;
        public event MapTypeChanged OnMapTypeChanged;

        public MapZoomChanged OnMapZoomChanged;
        public MapDrag OnMapDrag;

        public GMapControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            MinZoom = 2;
            MaxZoom = 17;
            CanDragMap = true;
            DragButton = MouseButtons.Left;
            MarkersEnabled = true;
            EmptyTileColor = Color.Navy;
            EmptyTileText = "No imagery";
            CenterPen = new Pen(Color.Red, 1);
            MouseWheelZoomType = MouseWheelZoomType.MousePositionAndCenter;
            m_Overlays.CollectionChanged += Overlays_CollectionChanged;
        }

        #region settings kept as set
        /// <summary>
        /// Polygons and routes are never drawn here, because overlays hold only markers. In
        /// GMap.NET these switch on the drawing of an overlay's Polygons and Routes.
        /// </summary>
        public bool PolygonsEnabled { get; set; }
        public bool RoutesEnabled { get; set; }
        /// <summary>
        /// Tiles of other zoom levels are never kept, whatever this is set to: LoadView drops every
        /// tile when the zoom or the provider changes. GMap.NET keeps tiles of this many levels in
        /// memory.
        /// </summary>
        public int LevelsKeepInMemmory { get; set; }
        /// <summary>
        /// Each tile is asked for only once. GMap.NET tries a tile that failed to load again this
        /// many times.
        /// </summary>
        public int RetryLoadTile { get; set; }
        /// <summary>
        /// Bearing, GrayScaleMode and NegativeMode only store their values here. GMap.NET rotates
        /// the map by Bearing and recolours the tiles in the two modes.
        /// </summary>
        public float Bearing { get; set; }
        public bool GrayScaleMode { get; set; }
        public bool NegativeMode { get; set; }
        public HelperLineOptions HelperLineOption { get; set; }
        public ScaleModes ScaleMode { get; set; }
        public Color SelectedAreaFillColor { get; set; }
        public bool MapScaleInfoEnabled { get; set; }
        #endregion

        public bool CanDragMap { get; set; }
        public MouseButtons DragButton { get; set; }
        public MouseWheelZoomType MouseWheelZoomType { get; set; }
        public bool MarkersEnabled { get; set; }
        public bool ShowTileGridLines { get; set; }
        public bool ShowCenter { get; set; }
        public Pen CenterPen { get; set; }
        public Color EmptyTileColor { get; set; }
        public string EmptyTileText { get; set; }
        public int MinZoom { get; set; }
        public int MaxZoom { get; set; }
        public bool IsDragging { get; private set; }

        public GMaps Manager
        {
            get { return GMaps.Instance; }
        }

        /// <summary>
        /// Folder of the tile caches, ending with a directory separator; shared by all maps.
        /// </summary>
        public string CacheLocation
        {
            get { return Manager.CacheLocation; }
            set { Manager.CacheLocation = value; }
        }

        public ObservableCollection<GMapOverlay> Overlays
        {
            get { return m_Overlays; }
        }

        public PointLatLng Position
        {
            get { return m_Position; }
            set
            {
                m_Position = value;
                LoadView();
            }
        }

        public double Zoom
        {
            get { return m_Zoom; }
            set
            {
                double zoom = Math.Max(MinZoom, Math.Min(MaxZoom, value));
                if (zoom == m_Zoom)
                    return;
                m_Zoom = zoom;
                if (OnMapZoomChanged != null)
                    OnMapZoomChanged();
                LoadView();
            }
        }

        public GMapProvider MapProvider
        {
            get { return m_MapProvider; }
            set
            {
                if (value == m_MapProvider)
                    return;
                m_MapProvider = value;
                if (OnMapTypeChanged != null)
                    OnMapTypeChanged(value);
                LoadView();
            }
        }

        /// <summary>
        /// The DbId of MapProvider; setting it selects the built-in provider with that DbId.
        /// </summary>
        public int MapType
        {
            get { return m_MapProvider == null ? 0 : m_MapProvider.DbId; }
            set
            {
                GMapProvider provider = GMapProviders.List.Find(delegate(GMapProvider p) { return p.DbId == value; });
                if (provider != null)
                    MapProvider = provider;
            }
        }

        public RectLatLng ViewArea
        {
            get
            {
                PointLatLng topLeft = FromLocalToLatLng(0, 0);
                PointLatLng rightBottom = FromLocalToLatLng(Width, Height);
                return new RectLatLng(topLeft.Lat, topLeft.Lng, rightBottom.Lng - topLeft.Lng, topLeft.Lat - rightBottom.Lat);
            }
        }

        private int TileZoom
        {
            get { return (int)m_Zoom; }
        }

        private GPoint CentrePixel
        {
            get { return PureProjection.Mercator.FromLatLngToPixel(m_Position, TileZoom); }
        }

        internal Point FromLatLngToLocal(PointLatLng point)
        {
            GPoint pixel = PureProjection.Mercator.FromLatLngToPixel(point, TileZoom);
            GPoint centre = CentrePixel;
            return new Point((int)(pixel.X - centre.X) + Width / 2, (int)(pixel.Y - centre.Y) + Height / 2);
        }

        internal PointLatLng FromLocalToLatLng(int x, int y)
        {
            GPoint centre = CentrePixel;
            return PureProjection.Mercator.FromPixelToLatLng(centre.X + x - Width / 2, centre.Y + y - Height / 2, TileZoom);
        }

        /// <summary>
        /// Drops the loaded tiles and loads the view again.
        /// </summary>
        public void ReloadMap()
        {
            ClearTiles();
            LoadView();
        }

        private void ClearTiles()
        {
            foreach (Image tile in m_Tiles.Values)
                if (tile != null)
                    tile.Dispose();
            m_Tiles.Clear();
        }

        /// <summary>
        /// Gets the tiles of the current view, keeping those already loaded; tiles out of view are
        /// dropped.
        /// </summary>
        private void LoadView()
        {
            if (m_MapProvider == null)
                return;
            Stopwatch watch = Stopwatch.StartNew();
            if (OnTileLoadStart != null)
                OnTileLoadStart();

            if (m_TilesZoom != TileZoom || m_TilesProvider != m_MapProvider)
            {
                ClearTiles();
                m_TilesZoom = TileZoom;
                m_TilesProvider = m_MapProvider;
            }
            GPoint centre = CentrePixel;
            Dictionary<GPoint, Image> tiles = new Dictionary<GPoint, Image>();
            foreach (GPoint pos in PureProjection.Mercator.TilesOf(centre.X - Width / 2, centre.Y - Height / 2, centre.X + Width / 2, centre.Y + Height / 2, TileZoom, 0))
            {
                Image tile;
                if (m_Tiles.TryGetValue(pos, out tile))
                    m_Tiles.Remove(pos);
                else
                    tile = LoadTile(pos);
                tiles[pos] = tile;
            }
            ClearTiles();
            m_Tiles = tiles;

            watch.Stop();
            if (OnTileLoadComplete != null)
                OnTileLoadComplete(watch.ElapsedMilliseconds);
            Invalidate();
        }

        /// <summary>
        /// Null when there is no tile or it can't be read.
        /// </summary>
        private Image LoadTile(GPoint pos)
        {
            Exception error;
            PureImage image = Manager.GetImageFrom(m_MapProvider, pos, TileZoom, out error);
            if (image == null)
                return null;
            try
            {
                using (Image decoded = Image.FromStream(image.Data))
                {
                    return new Bitmap(decoded);
                }
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        private void Overlays_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
                foreach (GMapOverlay overlay in e.OldItems)
                    overlay.Control = null;
            if (e.NewItems != null)
                foreach (GMapOverlay overlay in e.NewItems)
                    overlay.Control = this;
            Invalidate();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            LoadView();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            GPoint centre = CentrePixel;
            int tileSize = PureProjection.Mercator.TileSize;
            using (SolidBrush empty = new SolidBrush(EmptyTileColor))
            {
                g.FillRectangle(empty, ClientRectangle);
                foreach (KeyValuePair<GPoint, Image> tile in m_Tiles)
                {
                    int x = (int)(tile.Key.X * tileSize - centre.X) + Width / 2;
                    int y = (int)(tile.Key.Y * tileSize - centre.Y) + Height / 2;
                    if (tile.Value != null)
                        g.DrawImage(tile.Value, x, y, tileSize, tileSize);
                    else if (!String.IsNullOrEmpty(EmptyTileText))
                        g.DrawString(EmptyTileText, Font, Brushes.White, new RectangleF(x + 8, y + 8, tileSize - 16, tileSize - 16));
                    if (ShowTileGridLines)
                        g.DrawRectangle(Pens.White, x, y, tileSize, tileSize);
                }
            }

            if (MarkersEnabled)
            {
                List<GMapMarker> toolTips = new List<GMapMarker>();
                foreach (GMapOverlay overlay in m_Overlays)
                {
                    if (!overlay.IsVisibile)
                        continue;
                    foreach (GMapMarker marker in overlay.Markers)
                    {
                        if (!marker.IsVisible)
                            continue;
                        marker.OnRender(g);
                        if (marker.ToolTipMode == MarkerTooltipMode.Always
                            || (marker.ToolTipMode == MarkerTooltipMode.OnMouseOver && marker == m_MarkerUnderMouse))
                            toolTips.Add(marker);
                    }
                }
                foreach (GMapMarker marker in toolTips)
                    MarkerToolTip.Draw(g, marker, FromLatLngToLocal(marker.Position), Font);
            }

            if (ShowCenter && CenterPen != null)
            {
                g.DrawLine(CenterPen, Width / 2 - 5, Height / 2, Width / 2 + 5, Height / 2);
                g.DrawLine(CenterPen, Width / 2, Height / 2 - 5, Width / 2, Height / 2 + 5);
            }
            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (CanDragMap && e.Button == DragButton)
            {
                IsDragging = true;
                m_DragStart = e.Location;
                m_DragStartCentre = CentrePixel;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (IsDragging)
            {
                Position = PureProjection.Mercator.FromPixelToLatLng(
                    m_DragStartCentre.X - (e.X - m_DragStart.X), m_DragStartCentre.Y - (e.Y - m_DragStart.Y), TileZoom);
                if (OnMapDrag != null)
                    OnMapDrag();
            }
            else
            {
                GMapMarker underMouse = MarkerAt(e.Location);
                if (underMouse != m_MarkerUnderMouse)
                {
                    m_MarkerUnderMouse = underMouse;
                    Invalidate();
                }
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            IsDragging = false;
            base.OnMouseUp(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            int step = e.Delta > 0 ? 1 : -1;
            PointLatLng underMouse = FromLocalToLatLng(e.X, e.Y);
            if (MouseWheelZoomType == MouseWheelZoomType.MousePositionAndCenter)
            {
                m_Position = underMouse;
                Zoom = TileZoom + step;
                LoadView();
            }
            else
            {
                Zoom = TileZoom + step;
                GPoint pixel = PureProjection.Mercator.FromLatLngToPixel(underMouse, TileZoom);
                Position = PureProjection.Mercator.FromPixelToLatLng(pixel.X - (e.X - Width / 2), pixel.Y - (e.Y - Height / 2), TileZoom);
            }
            base.OnMouseWheel(e);
        }

        /// <summary>
        /// The topmost visible marker whose area holds the point, or null.
        /// </summary>
        private GMapMarker MarkerAt(Point point)
        {
            GMapMarker found = null;
            foreach (GMapOverlay overlay in m_Overlays)
            {
                if (!overlay.IsVisibile)
                    continue;
                foreach (GMapMarker marker in overlay.Markers)
                    if (marker.IsVisible && new Rectangle(marker.LocalPosition, marker.Size).Contains(point))
                        found = marker;
            }
            return found;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                ClearTiles();
            base.Dispose(disposing);
        }
    }
}
