/*
 * Reads the server database's settings from its SysConfig table (SysKey, SysValue) and its pending
 * upgrades from DbUpgrade.
 */
using System;
using System.Data.Common;
using Evrinor.Data.Access;
using Pellavo.Data.Rules;

namespace Pellavo.Data.Access
{
	public class DbConfigAccess : DataSetAccess
	{
		public DbConfigAccess(DbSettings settings) : base(settings.Connection)
		{
		}

		/// <summary>
		/// Version of the server database (SysConfig DBVER).
		/// </summary>
		public string DatabaseVersion
		{
			get { return SysValue("DBVER"); }
		}

		/// <summary>
		/// SysValue of key, or null if the key has no row.
		/// </summary>
		public string SysValue(string key)
		{
			using (DbCommand cmd = DbConnection.CreateCommand())
			{
				cmd.CommandText = "SELECT SysValue FROM SysConfig WHERE SysKey = @SysKey";
				DbParameter p = cmd.CreateParameter();
				p.ParameterName = "@SysKey";
				p.Value = key;
				cmd.Parameters.Add(p);
				object value = cmd.ExecuteScalar();
				return (value == null || Convert.IsDBNull(value)) ? null : value.ToString();
			}
		}

		/// <summary>
		/// Number of database upgrades not yet applied.
		/// </summary>
		public int PendingUpgrades()
		{
			using (DbCommand cmd = DbConnection.CreateCommand())
			{
				cmd.CommandText = "SELECT COUNT(*) FROM DbUpgrade WHERE Applied = 0";
				return Convert.ToInt32(cmd.ExecuteScalar());
			}
		}
	}
}
