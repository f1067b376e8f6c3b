/*
 * Stand-in for GMap.NET.WindowsForms.GMapOverlay, a named layer of markers on a map. The spelling
 * IsVisibile is the one the code uses.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace GMap.NET.WindowsForms
{
    public class GMapOverlay
    {
        private readonly ObservableCollection<GMapMarker> m_Markers = new ObservableCollection<GMapMarker>();

        public GMapOverlay(string id)
        {
            Id = id;
            IsVisibile = true;
            m_Markers.CollectionChanged += Markers_CollectionChanged;
        }

        public string Id { get; private set; }

        public bool IsVisibile { get; set; }

        public ObservableCollection<GMapMarker> Markers
        {
            get { return m_Markers; }
        }

        /// <summary>
        /// The map whose Overlays hold this overlay.
        /// </summary>
        public GMapControl Control { get; internal set; }

        private void Markers_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
                foreach (GMapMarker marker in e.OldItems)
                    marker.Overlay = null;
            if (e.NewItems != null)
                foreach (GMapMarker marker in e.NewItems)
                    marker.Overlay = this;
        }
    }
}
