/*
 * Lookup tables read from the server and kept for the current collection.
 */
using System.Data;

namespace Pellavo.Data.Common
{
	public class LookupDataSet : DataSet
	{
		public LookupDataSet()
		{
			DataSetName = "LookupDataSet";
		}
	}
}
