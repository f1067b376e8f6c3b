// Stand-in for the Renvaren toolkit's CompactImage (Renvaren.Controls.ImageBox): a 24-bit bitmap loaded from a
// file (with LoadOptions.Shrink scaled down to fit maxSize, on backColor), resizable by a factor and saved as
// JPEG with a given quality. FullSize stays the size of the loaded file's image.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Renvaren.Controls.ImageBox
{
	public enum LoadOptions
	{
		PreloadImage,
		Shrink
	}

	public enum ImageFormat
	{
		Jpeg
	}

	public class CompactImage : IDisposable
	{
		private Bitmap bitmap;
		private Size fullSize;

		public CompactImage()
		{
		}

		public Size Size
		{
			get { return bitmap == null ? Size.Empty : bitmap.Size; }
		}

		public Size FullSize
		{
			get { return fullSize; }
		}

		/// <summary>
		/// Bits per pixel.
		/// </summary>
		public int Depth
		{
			get { return bitmap == null ? 0 : Image.GetPixelFormatSize(bitmap.PixelFormat); }
		}

		internal Bitmap Bitmap
		{
			get { return bitmap; }
			set
			{
				if (bitmap != null && bitmap != value) bitmap.Dispose();
				bitmap = value;
			}
		}

		public void Load(string fileName, Color backColor, LoadOptions options, Size maxSize)
		{
			using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(fileName)))
			using (Image source = Image.FromStream(stream))
			{
				fullSize = source.Size;
				Size size = source.Size;
				if (options == LoadOptions.Shrink && maxSize.Width > 0 && maxSize.Height > 0
					&& (size.Width > maxSize.Width || size.Height > maxSize.Height))
				{
					float scale = Math.Min((float)maxSize.Width / size.Width, (float)maxSize.Height / size.Height);
					size = new Size(Math.Max(1, (int)(size.Width * scale)), Math.Max(1, (int)(size.Height * scale)));
				}
				Bitmap = Draw(source, size, backColor);
			}
		}

		public void Resize(float factor)
		{
			if (bitmap == null) return;
			Size size = new Size(Math.Max(1, (int)(bitmap.Width * factor)), Math.Max(1, (int)(bitmap.Height * factor)));
			Bitmap = Draw(bitmap, size, Color.Black);
		}

		public void Save(Stream stream, ImageFormat format, int quality)
		{
			SaveJpeg(bitmap, stream, quality);
		}

		public void Dispose()
		{
			Bitmap = null;
		}

		internal static Bitmap Draw(Image source, Size size, Color backColor)
		{
			Bitmap result = new Bitmap(size.Width, size.Height, PixelFormat.Format24bppRgb);
			using (Graphics g = Graphics.FromImage(result))
			{
				g.Clear(backColor);
				g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				g.DrawImage(source, new Rectangle(Point.Empty, size));
			}
			return result;
		}

		internal static void SaveJpeg(Image image, Stream stream, int quality)
		{
			ImageCodecInfo jpeg = null;
			foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
			{
				if (codec.FormatID == System.Drawing.Imaging.ImageFormat.Jpeg.Guid) jpeg = codec;
			}
			using (EncoderParameters parameters = new EncoderParameters(1))
			{
				parameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)quality);
				image.Save(stream, jpeg, parameters);
			}
		}
	}
}
