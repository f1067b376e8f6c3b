/*
 * Reads the server data a handheld database is built from into a PdaOutDataSet.
 */
using System;
using System.Collections;
using System.Data;
using Evrinor.Data.Rules;
using Pellavo.Data.Common;

namespace Pellavo.Data.Rules
{
	public class PdaOutDataSetRules : DataSetRules
	{
		private readonly Hashtable m_TableRules = new Hashtable();
		private readonly DbSettings m_DbSettings;
		private readonly LookupDataSet m_LookupData;

		public PdaOutDataSetRules(DbSettings dbSettings, LookupDataSet lookupData)
		{
			m_DbSettings = dbSettings;
			m_LookupData = lookupData;
		}

		protected override void OnSyncTable(DataTable sender, EventArgs e) { }
		protected override void OnSyncRow(DataRow sender, EventArgs e) { }
		protected override DataSet SetInternalDataSet() { return new PdaOutDataSet(); }
		protected override IDictionary TableRulesCollection { get { return m_TableRules; } }

		protected override void Typecheck(DataSet ds)
		{
			if (!(ds is PdaOutDataSet)) throw new ArgumentException("PdaOutDataSet expected", "ds");
		}

		/// <summary>
		/// Reads the rows of rw's table that match the search row rw.
		/// </summary>
		public void SeekData(PdaOutDataSet ds, DataRow rw)
		{
			SeekData(ds, rw, null);
		}

		/// <summary>
		/// Reads the open tasks of the user's current collection with their entries and inspections.
		/// </summary>
		public void SeekOpenCollEvents(PdaOutDataSet ds)
		{
			foreach (DataTable dt in new[] { ds.CollEventTable, ds.CollEventEntryPdaView, ds.CollInspPdaView })
			{
				DataTableRules.SetColRel(dt.Columns["CollID"], "=");
				DataTableRules.SetColRel(dt.Columns["EventStatus"], "=");
				DataRow find = dt.NewRow();
				find["CollID"] = StaticDataSet.UserCred.CollID;
				find["EventStatus"] = (int)EventStatus.Open;
				SeekData(dt, find, null);
			}
		}
	}
}
