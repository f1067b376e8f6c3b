/*
 * The collections a user holds a role in (server view UserRole02View), bound to the program's
 * collection list by CollName and CollID.
 */
using System.Data;

namespace Pellavo.Data.Common
{
	public class UserRole02View : DataTable
	{
		public UserRole02View() : base("UserRole02View")
		{
			Schema.Define(this, "PersInit:s CollID:i CollCode:s CollName:s");
		}

		public int Count
		{
			get { return Rows.Count; }
		}
	}
}
