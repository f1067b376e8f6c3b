/*
 * Where the server database is: the ADO.NET provider and connection string.
 */
using System.Configuration;

namespace Pellavo.Data.Rules
{
	public class DbSettings
	{
		public DbSettings(ConnectionStringSettings connection)
		{
			Connection = connection;
		}

		public ConnectionStringSettings Connection { get; private set; }
	}
}
