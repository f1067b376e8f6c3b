/*
 * Key navigation for SmartGrid: moves the active row to the next or the previous row, stopping at
 * the first and last row.
 */
using Renvaren.Controls.SmartGrid;

namespace IrisPda.UI.Extentions
{
    public static class SmartGridControlHelper
    {
        /// <summary>
        /// Selects the next row (next is true) or the previous one.
        /// </summary>
        public static void SelectNextRow(SmartGrid grid, bool next)
        {
            int index = grid.ActiveRowIndex + (next ? 1 : -1);
            if (index < 0 || index >= grid.Rows.Count)
                return;
            grid.ActiveRowIndex = index;
        }
    }
}
