/*
 * What the main window's older tab code reads of the program's set-up: the licence's install date,
 * whether the server database is set up for the program, and the server's SysConfig settings.
 */
using System;
using Evrinor.Data.Rules;
using Pellavo.Data.Access;
using Pellavo.Data.Rules;
using License = WinApp.Forms.License;

namespace Pellavo.Data
{
	public static class Configuration
	{
		/// <summary>
		/// The install date of a licence that checks out (XmlLicense.InstallDate); MinValue otherwise.
		/// </summary>
		public static DateTime InstallDate
		{
			get
			{
				XmlLicense license = new XmlLicense();
				return License.Verify(license, null, true) ? license.InstallDate : DateTime.MinValue;
			}
		}

		/// <summary>
		/// true once logon has connected to the server database (DbConfig.InitDbConn).
		/// </summary>
		public static bool SystemInitialized
		{
			get { return DbConfig.DbSettings != null; }
		}

		/// <summary>
		/// The server's SysConfig value of key; empty when there is no such row.
		/// </summary>
		public static string View(string key)
		{
			using (var access = new DbConfigAccess(DbConfig.DbSettings))
				return access.SysValue(key) ?? string.Empty;
		}
	}
}
