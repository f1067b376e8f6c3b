/*
 * The server's code lists: codes, item statuses and label types.
 */
using System.Data;

namespace Pellavo.Data.Common
{
	public class CodeDataSet : DataSet
	{
		public CodeDataSet()
		{
			DataSetName = "CodeDataSet";
			// Each table is built by Schema.Add from its compact column list and keyed on its
			// first column alone, so two filled rows with the same CodeID, StatusID or LabelTypeID
			// conflict.
			Schema.Add(this, "CodeList", "CodeID:i CodeListTypeID:i CodeValue:s CodeName:s SortSeq:i", "CodeID");
			Schema.Add(this, "ItemStatus", "StatusID:i StatusText:s StatusType:i SortSeq:i StatusCode:s StatusContext:i ItemTypeID:i", "StatusID");
			Schema.Add(this, "LabelType", "LabelTypeID:i LabelName:s LabelDescr:s LabelUsage:i ItemTypeID:i Active:b", "LabelTypeID");
		}
	}
}
