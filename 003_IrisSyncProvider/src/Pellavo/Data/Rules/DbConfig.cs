/*
 * The program's server database: InitDbConn takes the connection the configuration file names
 * (connection string "Iris"), opens it once to check it and reads the server settings the program
 * needs at logon.
 */
using System.Configuration;
using Evrinor.Data.Access;
using Pellavo.Data.Access;

namespace Pellavo.Data.Rules
{
	public static class DbConfig
	{
		private static DbSettings s_DbSettings;
		private static string s_LDAPConfig = string.Empty;

		public static DbSettings DbSettings
		{
			get { return s_DbSettings; }
		}

		/// <summary>
		/// LDAP configuration of the server (SysConfig LDAPCONFIG); empty when users log on with the
		/// passwords kept in the database.
		/// </summary>
		public static string LDAPConfig
		{
			get { return s_LDAPConfig; }
		}

		public static void InitDbConn()
		{
			ConnectionStringSettings connection = DataSetAccess.Connection;
			if (connection == null)
				throw new ConfigurationErrorsException("The database connection '" + DataSetAccess.ConnectionName + "' is not configured.");
			var settings = new DbSettings(connection);
			using (var access = new DbConfigAccess(settings))
				s_LDAPConfig = access.SysValue("LDAPCONFIG") ?? string.Empty;
			s_DbSettings = settings;
		}

		/// <summary>
		/// true if the server database has upgrades that are not applied yet.
		/// </summary>
		public static bool DbUpgradePending()
		{
			using (var access = new DbConfigAccess(s_DbSettings))
				return access.PendingUpgrades() > 0;
		}

		/// <summary>
		/// Drops the lookup data read for the former collection after the user's collection changed.
		/// </summary>
		public static void ChangeCollection()
		{
			StaticDataSet.LookupData.Clear();
		}
	}
}
