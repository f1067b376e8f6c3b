using System;
using GMap.NET.MapProviders;

namespace Pellavo.Data.Rules
{
    /// <summary>
    /// A map provider that is a WMS service defined in MapProvider_CF (ProviderType 0):
    /// Init takes the row's name, service url, layer, zoom, bounds, wkt and tile format.
    /// </summary>
    public class WMSProviderBase : GMapProvider
    {
        private Guid m_Id = Guid.Empty;

        public WMSProviderBase()
        {
        }

        public WMSProviderBase(Guid id)
        {
            m_Id = id;
        }

        public override Guid Id
        {
            get { return m_Id; }
        }

        public string ServiceUrl { get; private set; }
        public string Layer { get; private set; }
        public string Zoom { get; private set; }
        public string Bounds { get; private set; }
        public string Wkt { get; private set; }
        public string TileFormat { get; private set; }

        public void Init(string name, string url, string layer, string zoom, string bounds, string wkt, string tileFormat, object tag)
        {
            Name = name;
            ServiceUrl = url;
            Layer = layer;
            Zoom = zoom;
            Bounds = bounds;
            Wkt = wkt;
            TileFormat = tileFormat;
        }

        /// <summary>
        /// A WMS service needs its url and layer.
        /// </summary>
        public bool IsValid
        {
            get { return !String.IsNullOrEmpty(ServiceUrl) && !String.IsNullOrEmpty(Layer); }
        }
    }
}
