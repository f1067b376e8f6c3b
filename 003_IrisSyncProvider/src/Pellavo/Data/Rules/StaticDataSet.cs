/*
 * The data the whole program shares: the logged-on user's credentials and the lookup data.
 */
using Pellavo.Data.Common;

namespace Pellavo.Data.Rules
{
	public static class StaticDataSet
	{
		private static readonly LookupDataSet s_LookupData = new LookupDataSet();
		private static readonly UserCredDataSet s_UserCred = new UserCredDataSet();

		public static LookupDataSet LookupData
		{
			get { return s_LookupData; }
		}

		public static UserCredDataSet UserCred
		{
			get { return s_UserCred; }
		}
	}
}
