/*
 * Stand-in for GMap.NET.WindowsForms' display options.
 */
namespace GMap.NET.WindowsForms
{
    /// <summary>
    /// When a marker's ToolTipText is shown: while the mouse is over the marker, never, or always.
    /// </summary>
    public enum MarkerTooltipMode
    {
        OnMouseOver,
        Never,
        Always
    }

    public enum HelperLineOptions
    {
        DontShow
    }

    /// <summary>
    /// Kept as set; the map is drawn at whole zoom levels.
    /// </summary>
    public enum ScaleModes
    {
        Integer,
        Fractional
    }
}
