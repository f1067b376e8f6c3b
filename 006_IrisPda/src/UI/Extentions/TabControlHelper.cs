/*
 * Gives the screens' tab controls their common look: the tab strip spans the whole width and the
 * tabs share it equally, whatever the screen width.
 */
using System.Drawing;
using Renvaren.Controls.CommonControls;

namespace IrisPda.UI.Extentions
{
    public static class TabControlHelper
    {
        public static void ApplyStyling(TabControl tabControl)
        {
            int count = tabControl.TabPages.Count;
            if (count == 0)
                return;

            int height = tabControl.ToolbarSize.Height;
            tabControl.ToolbarSize = new Size(tabControl.Width, height);
            int width = (tabControl.Width - tabControl.TabSpacing * (count - 1)) / count;
            foreach (TabPage page in tabControl.TabPages)
                page.TabItem.CustomSize = new Size(width, height);
        }
    }
}
