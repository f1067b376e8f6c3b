/*
 * Holds the settings of one synchronized table: client and server table names, a column map, key
 * column names, a filter expression and a display name. Values are set once through the
 * constructors and read back through getters; only FriendlyName can be changed later. The shorter
 * constructors chain into the full one with empty keys, allowNull false and a null friendly name.
 */
namespace Iris.SyncProvider.SyncServices
{
	using System;
	using System.Collections.Generic;

	public class SyncTableDef
	{
		private string _ClientTableName;
		private string _ServerTableName;
		private string _FriendlyName;
		private string _filterExpression;
		private bool _AllowNull;
		private string _clientKey;
		private string _serverKey;
		private bool _filterBySQL;

		/// <summary>
		/// The values are the server column names that ServerColumns joins; the keys are not read
		/// in this class.
		/// </summary>
		private Dictionary<string, string> _ColumnMapping;

		public string ClientTableName
		{
			get { return _ClientTableName; }
		}
		public string ServerTableName
		{
			get { return _ServerTableName; }
		}
		public string FilterExpression
		{
			get { return _filterExpression; }
		}
		public bool FilterBySQL
		{
			get { return _filterBySQL; }
		}
		public string FriendlyName
		{
			get { return _FriendlyName; }
			set { _FriendlyName = value; }
		}
		public Dictionary<string, string> ColumnMapping
		{
			get { return _ColumnMapping; }
		}
		public string ClientKey
		{
			get { return _clientKey; }
		}
		public string ServerKey
		{
			get { return _serverKey; }
		}
		public string ServerColumns
		{
			get
			{
				// Joins the dictionary values with commas in enumeration order; for example,
				// {"Id":"JobId","Name":"JobName"} gives "JobId,JobName", and an empty map gives an
				// empty string.
				string[] columns = new string[_ColumnMapping.Count];
				_ColumnMapping.Values.CopyTo(columns, 0);
				return string.Join(",", columns);
			}
		}

		public SyncTableDef(string clientTableName, string serverTableName, Dictionary<string, string> columnMapping, string clientkey, string serverkey, string filterExpression, bool allowNull, string friendlyname)
		{
			_ClientTableName = clientTableName;
			_ServerTableName = serverTableName;
			// The dictionary is kept by reference, so later changes by the caller show up in
			// ColumnMapping and ServerColumns.
			_ColumnMapping = columnMapping;
			_filterExpression = filterExpression;
			_clientKey = clientkey;
			_serverKey = serverkey;

			// A null or empty friendly name falls back to the client table name, as happens for
			// each shorter constructor, since they pass null.
			if (string.IsNullOrEmpty(friendlyname))
			{
				_FriendlyName = _ClientTableName;
			}
			else
			{
				_FriendlyName = friendlyname;
			}

			_AllowNull = allowNull;
		}

		public SyncTableDef(string clientTableName, string serverTableName, Dictionary<string, string> columnMapping, string filterExpression, bool allowNull)
			: this(clientTableName, serverTableName, columnMapping, string.Empty, string.Empty, filterExpression, allowNull, null)
		{
		}

		public SyncTableDef(string clientTableName, string serverTableName, Dictionary<string, string> columnMapping)
			: this(clientTableName, serverTableName, columnMapping, string.Empty, string.Empty, string.Empty, false, null)
		{
		}

		/// <summary>
		/// Supplies its own empty column map, so ServerColumns returns an empty string for this
		/// definition.
		/// </summary>
		public SyncTableDef(string clientTableName, string serverTableName)
			: this(clientTableName, serverTableName, new Dictionary<string, string>(), string.Empty, string.Empty, string.Empty, false, null)
		{
		}
	}
}
