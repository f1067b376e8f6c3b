/*
 * Declares an empty class that imports Symbol.Barcode2.
 */
using System.Windows.Forms;

using Symbol.Barcode2;

namespace IrisPda.UI.Barcode
{
    public class SymbolBarcodeDecoder
    {
    }
}
