/*
 * The program's licence: the file License.xml in the program folder, signed by the maker. Verify
 * checks its signature with the maker's public key, which the program carries as the embedded
 * resource WinApp.Forms.PublicKey.xml; without key or file, or with a changed file, the licence
 * is refused. Content is the licence's Content element (see SysConfig.ParseLicenseContent).
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Evrinor.Data.Rules;

namespace WinApp.Forms
{
	public static class License
	{
		public const string LicenseFileName = "License.xml";
		private const string PublicKeyResource = "WinApp.Forms.PublicKey.xml";

		/// <summary>
		/// true if the licence file is signed by the maker; silent = false tells the user why not.
		/// </summary>
		public static bool Verify(XmlLicense license, IWin32Window owner, bool silent)
		{
			string reason = null;
			string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, LicenseFileName);
			using (Stream key = Assembly.GetExecutingAssembly().GetManifestResourceStream(PublicKeyResource))
			{
				if (key == null)
					reason = "The program carries no licence key.";
				else if (!File.Exists(file))
					reason = "The licence file " + file + " is missing.";
				else
				{
					license.LoadPublicKey(key);
					if (!license.VerifyLicense(file))
						reason = "The licence file " + file + " is not valid.";
				}
			}
			if (reason == null) return true;
			if (!silent)
				MessageBox.Show(owner, reason, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			return false;
		}

		public static string Content(XmlLicense license)
		{
			return license.ReadLicense("Content");
		}
	}
}
