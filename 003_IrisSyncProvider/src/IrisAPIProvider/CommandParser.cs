namespace Iris.SyncProvider.IrisAPIProvider
{
	using System;
	using Iris.SyncProvider.Properties;

	/// <summary>
	/// Reads the command part of an Iris Sync query: the action, the command type and table
	/// (OUTBOX.Table or INBOX.Table) and an optional alias.
	/// </summary>
	/// <remarks>
	/// Query format: SELECT col1,col2 FROM OUTBOX.Table [AS Alias] [WHERE ...]
	/// </remarks>
	public class CommandParser
	{
		private readonly string[] _items;

		/// <summary>
		/// Initializes a new instance of the <see cref="CommandParser"/> class.
		/// </summary>
		/// <param name="items">The query split at its spaces.</param>
		public CommandParser(string[] items)
		{
			_items = items;
		}

		/// <summary>
		/// Specifies whether the query names an alias.
		/// </summary>
		public bool HasAlias { get { return !string.IsNullOrEmpty(Alias); } }
		/// <summary>
		/// Gets the alias of the query.
		/// </summary>
		public string Alias { get; private set; }
		/// <summary>
		/// Gets the command type of the query.
		/// </summary>
		public IrisAPIQuery.IrisCommandType CommandType { get; private set; }
		/// <summary>
		/// Gets the table name of the query.
		/// </summary>
		public string TableName { get; private set; }
		/// <summary>
		/// Gets the action of the query.
		/// </summary>
		public IrisAPIQuery.IrisAction Action { get; private set; }

		/// <summary>
		/// Parses the command part. An unknown action or command type throws ArgumentException.
		/// </summary>
		/// <exception cref="IrisAPIQuery.QueryException">The table or the action is missing.</exception>
		public void Parse()
		{
			Action = (IrisAPIQuery.IrisAction)Enum.Parse(typeof(IrisAPIQuery.IrisAction), _items[0], true);

			int from = IndexOf(_items, "FROM");
			if (from < 0 || from + 1 >= _items.Length)
			{
				throw new IrisAPIQuery.QueryException(Resources.IrisSQLIsMissingPart);
			}

			string[] source = _items[from + 1].Split('.');
			if (source.Length != 2 || source[1].Length == 0)
			{
				throw new IrisAPIQuery.QueryException(Resources.IrisSQLIsMissingPart);
			}
			CommandType = (IrisAPIQuery.IrisCommandType)Enum.Parse(typeof(IrisAPIQuery.IrisCommandType), source[0], true);
			TableName = source[1];

			if (from + 3 < _items.Length && string.Equals(_items[from + 2], "AS", StringComparison.OrdinalIgnoreCase))
			{
				Alias = _items[from + 3];
			}
		}

		/// <summary>
		/// Index of a keyword in the items (case-insensitive), or -1.
		/// </summary>
		internal static int IndexOf(string[] items, string keyword)
		{
			for (int i = 0; i < items.Length; i++)
			{
				if (string.Equals(items[i], keyword, StringComparison.OrdinalIgnoreCase))
				{
					return i;
				}
			}
			return -1;
		}
	}
}
