/*
 * Holds one camera resolution choice for a size menu: an identifier, a CameraResolution value, a
 * width and height, and a file size for each of low, normal and high quality.
 */
using Microsoft.WindowsMobile.Forms;

using System.Windows.Forms;

namespace IrisPda.Data {
	/// <summary>
	/// Stores the width, height and 3 possible filesizes for comfort on the size menu
	/// </summary>
	public struct PictureResulutionDetails {
		public int LowQualityFileSize;
		public int NormalQualityFileSize;
		public int HighQualityFileSize;
		public int Height;
		public int Width;
		public string Ident;
		public CameraResolution Resolution;
		public PictureResulutionDetails(string _ident, CameraResolution _resolution, int _width, int _height, int _lowFilesize, int _normalFilesize, int _highFilesize) {
			Ident = _ident;
			Resolution = _resolution;
			Width = _width;
			Height = _height;
			LowQualityFileSize = _lowFilesize;
			NormalQualityFileSize = _normalFilesize;
			HighQualityFileSize = _highFilesize;
		}
	}
}
