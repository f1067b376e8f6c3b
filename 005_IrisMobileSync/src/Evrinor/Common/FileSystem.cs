/*
 * Folders of the program on the desktop. ApplicationDataPath is the program's folder under the
 * user's application data, where MobileSync keeps its map settings (Fabrikam\Iris3\MobileSync).
 */
using System;
using System.IO;

namespace Evrinor.Common
{
	public static class FileSystem
	{
		public static string ApplicationDataPath
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Path.Combine("Fabrikam", Path.Combine("Iris3", "MobileSync"))); }
		}
	}
}
