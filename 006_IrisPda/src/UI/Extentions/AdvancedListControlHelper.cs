/*
 * Key navigation for AdvancedList: moves the active row one row or one page up or down, stopping
 * at the first and last row, and scrolls the new row into view. A page is as many rows as the
 * list shows at its current height.
 */
using System;
using Renvaren.Controls.AdvancedList;

namespace IrisPda.UI.Extentions
{
    public static class AdvancedListControlHelper
    {
        /// <summary>
        /// Selects the row below (down is true) or above the active row.
        /// </summary>
        public static void SelectNextRow(AdvancedList list, bool down)
        {
            MoveActiveRow(list, down ? 1 : -1);
        }

        /// <summary>
        /// Moves the active row one page down (down is true) or up.
        /// </summary>
        public static void NextPage(AdvancedList list, bool down)
        {
            int rowHeight = list.Templates[list.TemplateIndex].Height;
            int rows = rowHeight > 0 ? Math.Max(1, list.Height / rowHeight) : 1;
            MoveActiveRow(list, down ? rows : -rows);
        }

        private static void MoveActiveRow(AdvancedList list, int rows)
        {
            if (list.DataRows == null || list.DataRows.Count == 0)
                return;

            int index = Math.Min(Math.Max(list.ActiveRowIndex + rows, 0), list.DataRows.Count - 1);
            list.ActiveRowIndex = index;
            list.EnsureVisible(index);
        }
    }
}
