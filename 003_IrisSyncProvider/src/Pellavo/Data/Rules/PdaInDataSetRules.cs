/*
 * Reads the server inbox (ExJobDataSet).
 */
using System;
using System.Collections;
using System.Data;
using Evrinor.Data.Rules;
using Pellavo.Data.Common;

namespace Pellavo.Data.Rules
{
	/// <summary>
	/// Rules for reading the server inbox. The overrides give the base DataSetRules a new
	/// ExJobDataSet to fill and an empty table-rules map. Table and row sync events do nothing
	/// here.
	/// </summary>
	public class PdaInDataSetRules : DataSetRules
	{
		private readonly Hashtable m_TableRules = new Hashtable();
		private readonly DbSettings m_DbSettings;
		private readonly LookupDataSet m_LookupData;

		public PdaInDataSetRules(DbSettings dbSettings, LookupDataSet lookupData)
		{
			m_DbSettings = dbSettings;
			m_LookupData = lookupData;
		}

		protected override void OnSyncTable(DataTable sender, EventArgs e) { }
		protected override void OnSyncRow(DataRow sender, EventArgs e) { }
		protected override DataSet SetInternalDataSet() { return new ExJobDataSet(); }
		protected override IDictionary TableRulesCollection { get { return m_TableRules; } }

		protected override void Typecheck(DataSet ds)
		{
			// Any other DataSet type is refused with an ArgumentException. A null argument is
			// refused too, because null is never an ExJobDataSet.
			if (!(ds is ExJobDataSet)) throw new ArgumentException("ExJobDataSet expected", "ds");
		}
	}
}
