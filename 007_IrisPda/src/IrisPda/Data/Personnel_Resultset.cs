/*
 * Opens the whole Personnel_CF table without naming an index and exposes each person's initials
 * and full name from the current row.
 */
using System.Data.SqlServerCe;

using Pellavo.Data.Rules;

namespace IrisPda.Data
{
	public class Personnel_Resultset : Codelist_Resultset
	{

		public Personnel_Resultset(SqlCeConnection connection)
		{
			OpenTable("Personnel_CF", connection);
		}
		

		
		public string PersInit
		{
			get { return GetString(GetOrdinal("PersInit")); }	
		}
		
		public string FullName
		{
			get { return GetString(GetOrdinal("FullName")); }	
		}
		
	}
}
