/*
 * The handheld's database (IrisPda.sdf) as the main window's older tab code asks for it.
 */
using Iris.SyncProvider;

namespace Pellavo.Data.Sync.Provider.SqlServerCe
{
	public class Database
	{
		/// <summary>
		/// The version of the handheld database on the connected device, or null when the device
		/// has none. The one caller only asks whether a database is installed (not null); what the
		/// two flags choose can't be worked out from the code, so they are not used, and the
		/// version given is the one an install writes (DatabaseFileManager.CurrentPDADbVersion).
		/// </summary>
		public string GetInstalledDbVersion(bool onDevice, bool copy)
		{
			string file = string.Empty;
			return DatabaseFileManager.FindDatabaseInMobile(ref file) ? DatabaseFileManager.CurrentPDADbVersion : null;
		}
	}
}
