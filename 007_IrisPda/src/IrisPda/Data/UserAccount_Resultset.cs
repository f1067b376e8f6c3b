/*
 * Opens UserAccount_CF through its UserAccount_CF_PK index so that a user row can be looked up by
 * initials and its columns read.
 */
using System.Data.SqlServerCe;

using Pellavo.Data.Rules;

namespace IrisPda.Data
{
	public class UserAccount_Resultset : Codelist_Resultset
	{

		public UserAccount_Resultset(SqlCeConnection connection)
		{
			OpenTable("UserAccount_CF", "UserAccount_CF_PK", connection);
		}

		public bool LookupUser(string _userInit)
		{
			// Seek only positions the cursor, and Read then makes the found row current, so the
			// result is true only when both succeed.
			if (this.Seek(DbSeekOptions.FirstEqual, _userInit))
			{
				return Read();
			}
			return false;
		}
		
		public string UserInit
		{
			get { return GetString(GetOrdinal("UserInit")); }	
		}
		
		public string UserName
		{
			get { return GetString(GetOrdinal("UserName")); }	
		}
		
		public string UserPwd
		{
			get { return GetString(GetOrdinal("UserPwd")); }	
		}
		
		public int RoleId
		{
			get { return GetInt32(GetOrdinal("RoleId")); }	
		}

		
	}
}
