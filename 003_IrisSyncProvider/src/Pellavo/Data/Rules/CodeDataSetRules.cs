/*
 * The server's code lists, read once on the first use of InternalDataSet.
 */
using System;
using System.Collections;
using System.Data;
using Evrinor.Data.Rules;
using Pellavo.Data.Common;

namespace Pellavo.Data.Rules
{
	public class CodeDataSetRules : DataSetRules
	{
		/// <summary>
		/// Returned as TableRulesCollection; this class adds no entries.
		/// </summary>
		private readonly Hashtable m_TableRules = new Hashtable();
		private CodeDataSet m_CodeData;

		/// <summary>
		/// Empty handlers: a change to a code table starts no sync work.
		/// </summary>
		protected override void OnSyncTable(DataTable sender, EventArgs e) { }
		protected override void OnSyncRow(DataRow sender, EventArgs e) { }
		protected override IDictionary TableRulesCollection { get { return m_TableRules; } }

		protected override void Typecheck(DataSet ds)
		{
			if (!(ds is CodeDataSet)) throw new ArgumentException("CodeDataSet expected", "ds");
		}

		protected override DataSet SetInternalDataSet()
		{
			// The code lists are filled on the first call, and later calls return the same set.
			// The field is set only after FillData returns, so a failed fill leaves it null and
			// the next call tries again.
			if (m_CodeData == null)
			{
				var codeData = new CodeDataSet();
				FillData(codeData);
				m_CodeData = codeData;
			}
			return m_CodeData;
		}
	}
}
