/*
 * Credentials of the logged-on user: the user's Personnel record, the rights of the user's roles in
 * every collection (server view UserRole01) and the collection the user works in (CollID, -1 before
 * one is chosen).
 */
using System.Data;

namespace Pellavo.Data.Common
{
	public class UserCredDataSet : DataSet
	{
		public readonly DataTable Personnel;
		public readonly DataTable UserRole01;
		public int CollID = -1;

		public UserCredDataSet()
		{
			DataSetName = "UserCredDataSet";
			Personnel = Schema.Add(this, "Personnel", "PersInit:s FullName:s Password:s LoginName:s AccLevelMax:i Active:b LastLogon:t LogonErrors:i", "PersInit");
			UserRole01 = Schema.Add(this, "UserRole01", "UserRoleID:i RoleAuthID:i PersInit:s RoleID:i ValidFrom:t ValidTo:t AccLevel:i Class:s CollID:i SysUnitID:i", "UserRoleID", "RoleAuthID");
		}
	}
}
