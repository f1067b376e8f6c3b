/*
 * Key navigation for AdvancedTree: scrolls the top-level nodes one page up or down. A page is as
 * many top-level nodes as are visible now, so the last visible node comes to the top when paging
 * down and the first one goes to the bottom when paging up.
 */
using Renvaren.Controls.AdvancedTree;

namespace IrisPda.UI.Extentions
{
    public static class AdvancedTreeControlHelper
    {
        /// <summary>
        /// Scrolls the tree one page down (down is true) or up. Nothing happens when no node is
        /// visible.
        /// </summary>
        public static void NextPage(AdvancedTree tree, bool down)
        {
            int count = tree.GetNodeCount(false);
            int first = -1;
            int last = -1;
            for (int i = 0; i < count; i++)
            {
                if (tree.IsVisible(tree.Nodes[i]))
                {
                    if (first == -1)
                        first = i;
                    last = i;
                }
            }
            if (first == -1)
                return;

            int page = last - first;
            if (page < 1)
                page = 1;
            int top = down ? first + page : first - page;
            if (top < 0)
                top = 0;
            if (top > count - 1)
                top = count - 1;
            tree.EnsureVisible(tree.Nodes[top], true);
        }
    }
}
