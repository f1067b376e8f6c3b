/*
 * Keeps the SQL properties of typed tables and columns in their ExtendedProperties and builds the
 * provider-neutral SELECT, INSERT, UPDATE and DELETE texts DataSetAccess runs from them. Values
 * always go in as parameters (@p0, @p1...); table and column names come from the dataset schema.
 * Table properties: SelectDistinct, SelectMaxRows (0 = all), TableFill (FillData(DataSet) fills
 * the table, default true), TableClear (rows are cleared before a fill or seek, default true),
 * TableAuth, UpdateTable (database table written to, default the table name).
 * Column properties: ColSelect, ColGet, ColUpdate, ColInsert (all default true), ColRel (the
 * comparison a seek applies to the column's value in the search row, e.g. "=", "<", "LIKE";
 * unset = the column is no search criterion) and ColRelExpr (SQL expression compared instead of
 * the column name).
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace Evrinor.Data.Access
{
	public static class SqlBuilder
	{
		private const string SelectDistinct = "Sql.SelectDistinct";
		private const string SelectMaxRows = "Sql.SelectMaxRows";
		private const string TableFill = "Sql.TableFill";
		private const string TableClear = "Sql.TableClear";
		private const string TableAuth = "Sql.TableAuth";
		private const string UpdateTable = "Sql.UpdateTable";
		private const string ColSelect = "Sql.ColSelect";
		private const string ColGet = "Sql.ColGet";
		private const string ColUpdate = "Sql.ColUpdate";
		private const string ColInsert = "Sql.ColInsert";
		private const string ColRel = "Sql.ColRel";
		private const string ColRelExpr = "Sql.ColRelExpr";

		private static readonly string[] TableKeys = { SelectDistinct, SelectMaxRows, TableFill, TableClear, TableAuth, UpdateTable };
		private static readonly string[] ColKeys = { ColSelect, ColGet, ColUpdate, ColInsert, ColRel, ColRelExpr };

		#region table properties

		/// <summary>
		/// A table without primary key can't be written back by key and counts as a view.
		/// </summary>
		public static bool IsView(DataTable dt)
		{
			return dt.PrimaryKey.Length == 0;
		}

		public static void ClearTableProps(DataTable dt)
		{
			foreach (string key in TableKeys) dt.ExtendedProperties.Remove(key);
		}
		public static void SetSelectDistinct(DataTable dt, bool distinct) { dt.ExtendedProperties[SelectDistinct] = distinct; }
		public static bool GetSelectDistinct(DataTable dt) { return Get(dt.ExtendedProperties[SelectDistinct], false); }
		public static void SetSelectMaxRows(DataTable dt, int maxrows) { dt.ExtendedProperties[SelectMaxRows] = maxrows; }
		public static int GetSelectMaxRows(DataTable dt) { return Get(dt.ExtendedProperties[SelectMaxRows], 0); }
		public static void SetTableFill(DataTable dt, bool fill) { dt.ExtendedProperties[TableFill] = fill; }
		public static bool GetTableFill(DataTable dt) { return Get(dt.ExtendedProperties[TableFill], true); }
		public static void SetTableClear(DataTable dt, bool clear) { dt.ExtendedProperties[TableClear] = clear; }
		public static bool GetTableClear(DataTable dt) { return Get(dt.ExtendedProperties[TableClear], true); }
		public static void SetTableAuth(DataTable dt, string auth) { dt.ExtendedProperties[TableAuth] = auth; }
		public static string GetTableAuth(DataTable dt) { return Get(dt.ExtendedProperties[TableAuth], String.Empty); }
		public static void SetUpdateTable(DataTable dt, string tablename) { dt.ExtendedProperties[UpdateTable] = tablename; }
		public static string GetUpdateTable(DataTable dt)
		{
			string name = Get(dt.ExtendedProperties[UpdateTable], String.Empty);
			return (name.Length > 0) ? name : dt.TableName;
		}

		#endregion table properties
		#region column properties

		public static void ClearColProps(DataColumn c)
		{
			foreach (string key in ColKeys) c.ExtendedProperties.Remove(key);
		}
		public static void SetColSelect(DataColumn c, bool include) { c.ExtendedProperties[ColSelect] = include; }
		public static bool GetColSelect(DataColumn c) { return Get(c.ExtendedProperties[ColSelect], true); }
		public static void SetColGet(DataColumn c, bool include) { c.ExtendedProperties[ColGet] = include; }
		public static bool GetColGet(DataColumn c) { return Get(c.ExtendedProperties[ColGet], true); }
		public static void SetColUpdate(DataColumn c, bool include) { c.ExtendedProperties[ColUpdate] = include; }
		public static bool GetColUpdate(DataColumn c) { return Get(c.ExtendedProperties[ColUpdate], true); }
		public static void SetColInsert(DataColumn c, bool include) { c.ExtendedProperties[ColInsert] = include; }
		public static bool GetColInsert(DataColumn c) { return Get(c.ExtendedProperties[ColInsert], true); }
		public static void SetColRel(DataColumn c, string relation) { c.ExtendedProperties[ColRel] = relation; }
		public static string GetColRel(DataColumn c) { return Get(c.ExtendedProperties[ColRel], String.Empty); }
		public static void SetColRelExpr(DataColumn c, string relationexpr) { c.ExtendedProperties[ColRelExpr] = relationexpr; }
		public static string GetColRelExpr(DataColumn c) { return Get(c.ExtendedProperties[ColRelExpr], String.Empty); }

		private static T Get<T>(object value, T defaultValue)
		{
			return (value is T) ? (T)value : defaultValue;
		}

		#endregion column properties
		#region statements

		/// <summary>
		/// Stored columns of a table: all but expression columns.
		/// </summary>
		internal static IEnumerable<DataColumn> DataColumns(DataTable dt)
		{
			foreach (DataColumn dc in dt.Columns)
				if (String.IsNullOrEmpty(dc.Expression)) yield return dc;
		}

		/// <summary>
		/// SELECT [DISTINCT] cols FROM table [WHERE where] [ORDER BY order]; getRecord selects the
		/// ColGet columns, else the ColSelect ones.
		/// </summary>
		internal static string Select(DataTable dt, bool getRecord, string where, string order)
		{
			var sb = new StringBuilder("SELECT ");
			if (GetSelectDistinct(dt)) sb.Append("DISTINCT ");
			bool first = true;
			foreach (DataColumn dc in DataColumns(dt))
			{
				if (getRecord ? !GetColGet(dc) : !GetColSelect(dc)) continue;
				if (!first) sb.Append(", ");
				sb.Append(dc.ColumnName);
				first = false;
			}
			sb.Append(" FROM ").Append(dt.TableName);
			if (!String.IsNullOrEmpty(where)) sb.Append(" WHERE ").Append(where);
			if (!String.IsNullOrEmpty(order)) sb.Append(" ORDER BY ").Append(order);
			return sb.ToString();
		}

		/// <summary>
		/// Criteria of a search row: each column with a ColRel and a value in rw, compared with its
		/// ColRelExpr or name; if no column has a ColRel, the primary key columns with a value are
		/// compared with "=". Values are added to values in the order of their parameters.
		/// </summary>
		internal static string SeekCriteria(DataRow rw, IList<object> values)
		{
			var parts = new List<string>();
			DataTable dt = rw.Table;
			bool anyRel = false;
			foreach (DataColumn dc in DataColumns(dt))
			{
				string rel = GetColRel(dc);
				if (rel.Length == 0) continue;
				anyRel = true;
				if (rw.IsNull(dc)) continue;
				string expr = GetColRelExpr(dc);
				parts.Add(((expr.Length > 0) ? expr : dc.ColumnName) + " " + rel + " @p" + values.Count);
				values.Add(rw[dc]);
			}
			if (!anyRel)
			{
				foreach (DataColumn dc in dt.PrimaryKey)
				{
					if (rw.IsNull(dc)) continue;
					parts.Add(dc.ColumnName + " = @p" + values.Count);
					values.Add(rw[dc]);
				}
			}
			return String.Join(" AND ", parts.ToArray());
		}

		/// <summary>
		/// columns[i] = @p{first+i} AND ...
		/// </summary>
		internal static string KeyCriteria(DataColumn[] columns, int first)
		{
			var parts = new string[columns.Length];
			for (int i = 0; i < columns.Length; i++)
				parts[i] = columns[i].ColumnName + " = @p" + (first + i);
			return String.Join(" AND ", parts);
		}

		internal static string Insert(DataTable dt, IList<DataColumn> columns)
		{
			var names = new List<string>();
			var parms = new List<string>();
			foreach (DataColumn dc in DataColumns(dt))
			{
				if (!GetColInsert(dc)) continue;
				names.Add(dc.ColumnName);
				parms.Add("@p" + columns.Count);
				columns.Add(dc);
			}
			return "INSERT INTO " + GetUpdateTable(dt) + " (" + String.Join(", ", names.ToArray())
				+ ") VALUES (" + String.Join(", ", parms.ToArray()) + ")";
		}

		/// <summary>
		/// UPDATE of the ColUpdate columns that are no key columns, by the original key; columns
		/// receives the set columns, then the key columns.
		/// </summary>
		internal static string Update(DataTable dt, IList<DataColumn> columns)
		{
			var sets = new List<string>();
			var key = new List<DataColumn>(dt.PrimaryKey);
			foreach (DataColumn dc in DataColumns(dt))
			{
				if (!GetColUpdate(dc) || key.Contains(dc)) continue;
				sets.Add(dc.ColumnName + " = @p" + columns.Count);
				columns.Add(dc);
			}
			if (sets.Count == 0) return null;
			string where = KeyCriteria(dt.PrimaryKey, columns.Count);
			foreach (DataColumn dc in key) columns.Add(dc);
			return "UPDATE " + GetUpdateTable(dt) + " SET " + String.Join(", ", sets.ToArray()) + " WHERE " + where;
		}

		internal static string Delete(DataTable dt)
		{
			return "DELETE FROM " + GetUpdateTable(dt) + " WHERE " + KeyCriteria(dt.PrimaryKey, 0);
		}

		#endregion statements
	}
}
