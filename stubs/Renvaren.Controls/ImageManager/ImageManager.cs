// Stand-in for the Renvaren toolkit's themed image lookup (Renvaren.ImageManager). GetImage("Group.Name")
// returns the embedded resource of the anchor type's assembly whose name ends in ".Group.Name" plus an
// image extension (.png, .bmp, .gif, .jpg). Art the assembly lacks is a blank placeholder: a plain grey
// square of the size the themed art has, 16 pixels for the small ("...Sml") images, else 32 (the toolbar
// items' size), so each button shows where to tap.
using System;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace Renvaren.ImageManager
{
	public class ImageManager
	{
		private static readonly string[] Extensions = { ".png", ".bmp", ".gif", ".jpg" };
		private readonly Assembly assembly;

		public ImageManager(Type resourceAnchor)
		{
			assembly = resourceAnchor.Assembly;
		}

		public Bitmap GetImage(string name)
		{
			foreach (string resource in assembly.GetManifestResourceNames())
			{
				foreach (string extension in Extensions)
				{
					if (resource.EndsWith("." + name + extension, StringComparison.OrdinalIgnoreCase)
						|| resource.Equals(name + extension, StringComparison.OrdinalIgnoreCase))
					{
						using (Stream stream = assembly.GetManifestResourceStream(resource))
						using (Bitmap loaded = new Bitmap(stream))
						{
							// copied, so the bitmap does not depend on the resource stream
							return new Bitmap(loaded);
						}
					}
				}
			}
			int size = name.EndsWith("Sml") ? 16 : 32;
			Bitmap placeholder = new Bitmap(size, size);
			using (Graphics g = Graphics.FromImage(placeholder))
				g.Clear(Color.DimGray);
			return placeholder;
		}
	}
}
