/*
 * Reads rows of the CultStatus_CF table, opened through its CultStatus_CF_PK index, and exposes
 * each column of the current row as a typed property.
 */
using System.Data.SqlServerCe;

using Pellavo.Data.Rules;

namespace IrisPda.Data
{
	public class CultStatus_Resultset : Codelist_Resultset
	{

		public CultStatus_Resultset(SqlCeConnection connection)
		{
			OpenTable("CultStatus_CF", "CultStatus_CF_PK", connection);
		}
		

		
		public int CultStatusId
		{
			get { return GetInt32(GetOrdinal("CultStatusId")); }	
		}
		
		public string CultStatusName
		{
			get { return GetString(GetOrdinal("CultStatusName")); }	
		}
		
		public int CultActive
		{
			get { return GetInt32(GetOrdinal("CultActive")); }	
		}
		
		public string StatusCode
		{
			get { return GetString(GetOrdinal("StatusCode")); }	
		}
		
		public int? StatusContext
		{
			// Returned as int?, the only member here whose type allows a missing value.
			get { return ResultSetHelper.GetNullableInt(this, GetOrdinal("StatusContext")); }	
		}
		
	}
}
