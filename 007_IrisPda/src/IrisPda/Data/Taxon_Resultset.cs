/*
 * Opens Taxon_CF through the Taxon_I2 index keyed by a genus ID and exposes the taxon columns. It
 * also marks a taxon together with its genus and family as having accessions.
 */
using System.Data.SqlServerCe;

using Pellavo.Data.Rules;

namespace IrisPda.Data
{
	public class Taxon_Resultset : Codelist_Resultset
	{
		public Taxon_Resultset(int GenusId, SqlCeConnection connection)
		{
			OpenTable("Taxon_CF", "Taxon_I2", connection, new object[] { GenusId });
		}

		private static void ExecuteNonSQLQuery(System.Data.SqlServerCe.SqlCeConnection cn, string Expression, object arg1)
		{
			using (SqlCeCommand cmd = new SqlCeCommand(Expression, cn))
			{
				cmd.Parameters.Add(new SqlCeParameter("@arg1", arg1));
				cmd.ExecuteNonQuery();
			}

		}

		/// <summary>
		/// Updates the taxon, then the genus, then the family; each statement runs on its own, so
		/// if one throws, the later ones do not run.
		/// </summary>
		public static void UpdateHasAccessions(System.Data.SqlServerCe.SqlCeConnection cn, TaxonDetails _details)
		{
			ExecuteNonSQLQuery(cn, "UPDATE Taxon_CF SET HasAccessions = 1 WHERE TaxonId = @arg1", _details.TaxonID);
			ExecuteNonSQLQuery(cn, "UPDATE Genus_CF SET HasAccessions = 1 WHERE GenusId = @arg1", _details.GenusID);
			ExecuteNonSQLQuery(cn, "UPDATE Family_CF SET HasAccessions = 1 WHERE FamilyId = @arg1", _details.FamilyID);

		}
		

		public int TaxonId
		{
			get { return GetInt32(GetOrdinal("TaxonId")); }	
		}
		
		public string TaxonName
		{
			get { return GetString(GetOrdinal("TaxonName")); }	
		}
		
		public int GenusId
		{
			get { return GetInt32(GetOrdinal("GenusId")); }	
		}
		
		public bool HasAccessions
		{
			get 
			{ 
				int _ord = GetOrdinal("HasAccessions");
				// A null HasAccessions is read as false.
				return (IsDBNull(_ord)) ? false : GetBoolean(_ord); 
			}	

		}


	}
}
