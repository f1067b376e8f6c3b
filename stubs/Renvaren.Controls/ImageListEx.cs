// Stand-in for the Renvaren mobile control toolkit's ImageListEx (namespace Renvaren.Controls): an image
// list component whose Images are looked up by index (by AdvancedList image cells); an added image is
// scaled to ImageSize when that is set, as a Windows Forms ImageList does.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace Renvaren.Controls
{
	public class ImageListEx : Component, ISupportInitialize
	{
		private readonly ImageCollectionEx images;

		public ImageListEx()
		{
			images = new ImageCollectionEx(this);
		}

		public ImageCollectionEx Images
		{
			get { return images; }
		}

		public SizeF AutoScaleDimensions { get; set; }

		public Size ImageSize { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	public class ImageCollectionEx
	{
		private readonly List<Image> images = new List<Image>();
		private readonly ImageListEx owner;

		internal ImageCollectionEx(ImageListEx owner)
		{
			this.owner = owner;
		}

		public void Add(Image image)
		{
			images.Add(image == null || owner.ImageSize.IsEmpty ? image : new Bitmap(image, owner.ImageSize));
		}

		public int Count
		{
			get { return images.Count; }
		}

		public Image this[int index]
		{
			get { return images[index]; }
		}
	}

	public enum RenvarenBorderStyle
	{
		None,
		Flat,
		FlatSplit,
		ReadOnly,
		RoundRect
	}
}
