/*
 * A DetailView link item for values that are edited in a dialog (measurements through the
 * calculator): a tap raises the view's ItemClick like any link. ButtonLike marks the item as
 * such a button in the view.
 */
using Renvaren.Controls.DetailView;

namespace IrisPda.UI
{
    public class ItemLinkButton : ItemLink
    {
        public bool ButtonLike { get; set; }
    }
}
