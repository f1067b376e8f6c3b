// Stand-in for the Renvaren toolkit's themed image lookup (Renvaren.ImageManager). GetImage("Group.Name")
// returns the embedded resource of the anchor type's assembly whose name ends in ".Group.Name" plus an
// image extension (.png, .bmp, .gif, .jpg), or null when the assembly has no such image.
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
			return null;
		}
	}
}
