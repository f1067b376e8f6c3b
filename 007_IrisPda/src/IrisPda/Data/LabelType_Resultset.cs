/*
 * Queries LabelType_CF for the label types usable with one label usage value, sorted by
 * LabelDescr, and exposes each row's columns.
 */
using System.Data.SqlServerCe;

using Pellavo.Data.Rules;

namespace IrisPda.Data
{
	public class LabelType_Resultset : Codelist_Resultset
	{

		public LabelType_Resultset(SqlCeConnection connection, int _LabelUsage)
		{
			// COALESCE lets rows with a null LabelUsage match too: for usage 2 the filter keeps
			// rows whose LabelUsage is 2 or null.
			Open(string.Format("SELECT LabelType, LabelName, LabelDescr, LabelUsage FROM LabelType_CF WHERE COALESCE(LabelUsage,{0}) = {0} ORDER BY LabelDescr"
				, (int)_LabelUsage), connection);
		}

		public int LabelType
		{
			get { return GetInt32(GetOrdinal("LabelType")); }	
		}
		
		public string LabelName
		{
			get { return GetString(GetOrdinal("LabelName")); }	
		}
		
		public string LabelDescr
		{
			get { return GetString(GetOrdinal("LabelDescr")); }	
		}
		
		public int LabelUsage
		{
			get { return GetInt32(GetOrdinal("LabelUsage")); }	
		}
	}
}
