/*
 * Declares part of the browse form: static settings shared by every instance, enums naming its
 * search modes and lookup outcomes, and a parameterless void delegate type.
 */
using System.Windows.Forms;
using IrisPda.Data;
using Microsoft.WindowsCE.Forms;
using Symbol.Barcode2;

namespace IrisPda.UI
{
    public partial class fmBrowse : System.Windows.Forms.Form
    {
        /// <summary>
        /// Static, so one value holds for every instance of the form; starts at zero.
        /// </summary>
        private static int m_SearchPanelHeight = 0;
        private static bool m_BarcodeScanAsync = false;

        public enum SearchBehaviour
        {
            Search,
            ListByValue,
            AddAccessionEntries,
            AddAccessionItemEntries,
            AddInspections
        }

        public enum AccessionSearchResult
        {
            Accession,
            AccessionItem,
            None
        }

        private delegate void MethodInvoker();

        /// <summary>
        /// Image indices of the explorer tree's nodes.
        /// </summary>
        public enum ImageList
        {
            Atom = 0,
            GenusIcon = 1,
            Cultivation = 2
        }

        private void fmBrowse_Activated(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Disposing components also disposes the Disposer added in the constructor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
