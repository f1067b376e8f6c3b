/*
 * Opens UserRoleAccess_CF through the UserRoleAccess_I1 index and finds a person's first
 * role-access row by initials. It exposes that row's role, validity dates, access level and class.
 */
using System;
using System.Data.SqlServerCe;

using Pellavo.Data.Rules;

namespace IrisPda.Data
{
	public class UserRoleAccess_Resultset : Codelist_Resultset
	{

		public UserRoleAccess_Resultset(SqlCeConnection connection)
		{
			OpenTable("UserRoleAccess_CF", "UserRoleAccess_I1", connection);
		}

		public bool LookupFirstRoleAccess(string _userInit)
		{
			// FirstEqual positions on the first of possibly several matching rows; Read makes it
			// current, and further Read calls continue in index order past it.
			if (this.Seek(DbSeekOptions.FirstEqual, _userInit))
			{
				return Read();
			}
			return false;
		}
		
		public string PersInit
		{
			get { return GetString(GetOrdinal("PersInit")); }	
		}
		
		public int RoleId
		{
			get { return GetInt32(GetOrdinal("RoleId")); }	
		}
		
		public DateTime ValidFrom
		{
			get { return ResultSetHelper.GetDateTimeMin(this, "ValidFrom"); }	
		}
		
		public DateTime ValidTo
		{
			get { return ResultSetHelper.GetDateTimeMax(this, "ValidTo"); }	
		}
		
		public int AccLevel
		{
			get { return GetInt32(GetOrdinal("AccLevel")); }	
		}
		
		public string Class
		{
			get { return GetString(GetOrdinal("Class")); }	
		}
		
	}
}
