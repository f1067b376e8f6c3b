using System;

namespace IrisPda.UI.Barcode
{
	/// <summary>	Delegate for returning a barcode result.</summary>
	///
	/// <param name="barcode">	The barcode.</param>
	/// <param name="success">	True if we retrieved a barcode.</param>
	public delegate void BarcodeResultDelegate(string barcode, bool success);
}
