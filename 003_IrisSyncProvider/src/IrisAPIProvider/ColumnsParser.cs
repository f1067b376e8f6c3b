namespace Iris.SyncProvider.IrisAPIProvider
{
	using System.Collections.Generic;

	/// <summary>
	/// Reads the column list of an Iris Sync query: the items between the action and FROM,
	/// separated by commas ("*" stands for all columns).
	/// </summary>
	public class ColumnsParser
	{
		private readonly string[] _items;
		private readonly List<string> _columnNames = new List<string>();

		/// <summary>
		/// Initializes a new instance of the <see cref="ColumnsParser"/> class.
		/// </summary>
		/// <param name="items">The query split at its spaces.</param>
		public ColumnsParser(string[] items)
		{
			_items = items;
		}

		/// <summary>
		/// Gets the distinct column names of the query.
		/// </summary>
		public IList<string> ColumnNames { get { return _columnNames; } }

		/// <summary>
		/// Parses the column list.
		/// </summary>
		public void Parse()
		{
			_columnNames.Clear();
			int from = CommandParser.IndexOf(_items, "FROM");
			if (from < 0)
			{
				from = _items.Length;
			}
			for (int i = 1; i < from; i++)
			{
				foreach (string column in _items[i].Split(','))
				{
					string name = column.Trim();
					if (name.Length > 0 && !_columnNames.Contains(name))
					{
						_columnNames.Add(name);
					}
				}
			}
		}
	}
}
