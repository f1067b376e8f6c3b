namespace Iris.SyncProvider.IrisAPIProvider
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.Common;
	using System.Globalization;
	using Iris.SyncProvider.Properties;

	/// <summary>
	/// Reads the WHERE part of an Iris Sync query: conditions "column operator value" joined by AND
	/// or OR and evaluated from left to right. A value is a number, true or false, a quoted string
	/// without spaces, NULL, or the name of a query parameter.
	/// </summary>
	public class CriteriaParser
	{
		/// <summary>
		/// One condition of the WHERE part.
		/// </summary>
		public class CriteriaItem
		{
			/// <summary>
			/// The operator joining this condition to the ones before it (AND or OR; AND for the first).
			/// </summary>
			public string JoinOperator { get; internal set; }
			/// <summary>
			/// Gets the column name.
			/// </summary>
			public string ColumnName { get; internal set; }
			/// <summary>
			/// Gets the comparison operator (=, &lt;&gt;, !=, &lt;, &lt;=, &gt;, &gt;=).
			/// </summary>
			public string Operator { get; internal set; }
			/// <summary>
			/// Gets the value compared with (DBNull.Value for NULL).
			/// </summary>
			public object Value { get; internal set; }

			/// <summary>
			/// Tells whether the row meets the condition. The value is converted to the column's
			/// type; a NULL on either side only meets = NULL (and &lt;&gt; / != a value).
			/// </summary>
			public bool IsSatisfiedBy(DataRow row)
			{
				object rowValue = row[ColumnName];
				bool rowNull = rowValue == null || rowValue == DBNull.Value;
				bool valueNull = Value == null || Value == DBNull.Value;
				int compared;
				if (rowNull || valueNull)
				{
					if (Operator == "=") return rowNull && valueNull;
					if (Operator == "<>" || Operator == "!=") return rowNull != valueNull;
					return false;
				}

				Type type = row.Table.Columns[ColumnName].DataType;
				object value = type == typeof(bool) && !(Value is bool)
					? (object)(Convert.ToInt64(Value, CultureInfo.InvariantCulture) != 0)
					: Convert.ChangeType(Value, type, CultureInfo.InvariantCulture);
				compared = ((IComparable)rowValue).CompareTo(value);

				switch (Operator)
				{
					case "=": return compared == 0;
					case "<>":
					case "!=": return compared != 0;
					case "<": return compared < 0;
					case "<=": return compared <= 0;
					case ">": return compared > 0;
					case ">=": return compared >= 0;
					default: throw new ArgumentException(Operator);
				}
			}

			/// <summary>
			/// Tells whether the row meets all the conditions as joined.
			/// </summary>
			public static bool IsSatisfied(IEnumerable<CriteriaItem> items, DataRow row)
			{
				bool result = true;
				foreach (CriteriaItem item in items)
				{
					if (string.Equals(item.JoinOperator, "OR", StringComparison.OrdinalIgnoreCase))
					{
						result = result || item.IsSatisfiedBy(row);
					}
					else
					{
						result = result && item.IsSatisfiedBy(row);
					}
				}
				return result;
			}
		}

		private readonly string[] _items;
		private readonly DbParameterCollection _parameters;
		private readonly List<CriteriaItem> _where = new List<CriteriaItem>();

		/// <summary>
		/// Initializes a new instance of the <see cref="CriteriaParser"/> class.
		/// </summary>
		/// <param name="items">The query split at its spaces.</param>
		/// <param name="parameters">The query's parameters, or null.</param>
		public CriteriaParser(string[] items, DbParameterCollection parameters)
		{
			_items = items;
			_parameters = parameters;
		}

		/// <summary>
		/// Specifies whether the query has conditions.
		/// </summary>
		public bool HasCriteria { get { return _where.Count > 0; } }

		/// <summary>
		/// Gets the conditions in query order.
		/// </summary>
		public IList<CriteriaItem> Where { get { return _where; } }

		/// <summary>
		/// Parses the WHERE part.
		/// </summary>
		/// <exception cref="IrisAPIQuery.QueryException">WHERE is given without complete conditions.</exception>
		public void Parse()
		{
			_where.Clear();
			int where = CommandParser.IndexOf(_items, "WHERE");
			if (where < 0)
			{
				return;
			}

			int count = _items.Length - where - 1;
			if (count < 3 || (count + 1) % 4 != 0)
			{
				throw new IrisAPIQuery.QueryException(string.Format(Resources.IrisSQLWhereClauseIsEmpty, string.Join(" ", _items)));
			}

			for (int i = where + 1; i < _items.Length; i += 4)
			{
				_where.Add(new CriteriaItem
				{
					JoinOperator = i == where + 1 ? "AND" : _items[i - 1].ToUpperInvariant(),
					ColumnName = _items[i],
					Operator = _items[i + 1],
					Value = ParseValue(_items[i + 2])
				});
			}
		}

		private object ParseValue(string text)
		{
			long integer;
			double number;
			if (text.StartsWith("@") && _parameters != null && _parameters.Contains(text))
			{
				return _parameters[text].Value;
			}
			if (text.Length >= 2 && text.StartsWith("'") && text.EndsWith("'"))
			{
				return text.Substring(1, text.Length - 2);
			}
			if (string.Equals(text, "NULL", StringComparison.OrdinalIgnoreCase))
			{
				return DBNull.Value;
			}
			if (string.Equals(text, "true", StringComparison.OrdinalIgnoreCase))
			{
				return true;
			}
			if (string.Equals(text, "false", StringComparison.OrdinalIgnoreCase))
			{
				return false;
			}
			if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out integer))
			{
				return integer;
			}
			if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
			{
				return number;
			}
			throw new ArgumentException(string.Format(Resources.InvalidIrisSQLItem, text));
		}
	}
}
