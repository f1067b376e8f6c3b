/*
 * Switches the items of a DetailView on or off together; the items named as exceptions stay
 * enabled, so a read-only view can still offer, say, its comment.
 */
using Renvaren.Controls.DetailView;

namespace IrisPda.UI.Extentions
{
    public static class DetailViewControlHelper
    {
        public static void EnableControls(DetailView view, bool enable, params Item[] keepEnabled)
        {
            view.EnableControls(enable);
            foreach (Item item in keepEnabled)
                item.Enabled = true;
        }
    }
}
