/*
 * Holds the shared rules that typed tables are validated, looked up and refreshed with; subclasses
 * supply the validation, seek formatting and sync events. PostValidate trims and shortens string
 * fields in place, flags required fields that are still empty, and raises a row error taken from
 * the resource texts. The LookupData and RefreshData overloads look for rows by primary key in the
 * in-memory table and call DataSetAccess to load a row when it is missing or to reload it. The
 * property wrappers pass per-table and per-column query settings straight to SqlBuilder, and
 * OptimizeTableSearch sets them all at once.
 */
using System;
using System.Collections;
using System.Data;
using System.Resources;

using Evrinor.Data.Access;

namespace Evrinor.Data.Rules
{
	/// <summary>
	/// Subclasses must provide both sync events, FormatSeek and both Validate overloads; everything
	/// else is static and can be used without an instance.
	/// </summary>
	public abstract class DataTableRules
	{
		#region synchronize properties
		public delegate void TableRulesSyncTableEventHandler(DataTable sender, EventArgs e);
		public delegate void TableRulesSyncRowEventHandler(DataRow sender, EventArgs e);

		public abstract event TableRulesSyncTableEventHandler SyncTable;

		public abstract event TableRulesSyncRowEventHandler SyncRow;

		#endregion synchronize properties
		#region format methods

		public abstract void FormatSeek(DataRow rw);

		#endregion format methods
		#region validate methods

		protected DataTableRules()
		{
		}

		public abstract void Validate(DataTable dt);
		public abstract void Validate(DataRow rw);

		/// <summary>
		/// Runs after Validate, so errors set there are kept: the missing-value check only fills
		/// columns that have no error yet. Deleted rows return at once, because reading their
		/// current field values throws.
		/// </summary>
		public void PostValidate(DataRow rw)
		{
			if (rw.RowState == DataRowState.Deleted)
			{
				return;
			}

			string r;
			foreach (DataColumn dc in rw.Table.Columns)
			{
				// Read-only columns are neither normalized nor checked, since assigning to them
				// would throw.
				if (dc.ReadOnly == false)
				{
					if (dc.DataType.Equals(typeof(string))
					 && !Convert.IsDBNull (rw[dc]))
					{
						// Trimmed text picks one of three writes. In a nullable column "   "
						// becomes DBNull. With MaxLength 5, "  abcdefg " trims to 7 characters and
						// is stored as "abcde". " ab" is stored as "ab". A value that needs no
						// change is not reassigned.
						r = (rw[dc].ToString()).Trim();
						if ((r.Length == 0) && (dc.AllowDBNull))
						{
							rw[dc] = Convert.DBNull;
						}
						else if ((dc.MaxLength > 0) && (r.Length > dc.MaxLength))
						{
							rw[dc] = r.Substring(0, dc.MaxLength);
						}
						else if (r.Length != rw[dc].ToString().Length)
						{
							rw[dc] = r;
						}
					}

					// Required columns count as missing when null or blank. Whitespace in a
					// non-nullable column was stored as "" above, so it is flagged here.
					if ((rw.GetColumnError(dc).Length == 0) && (!dc.AllowDBNull))
					{
						if (rw.IsNull(dc))
						{
							rw.SetColumnError(dc, ValueMissingText());
						}
						else if (rw[dc].ToString().Trim().Length == 0)
						{
							rw.SetColumnError(dc, ValueMissingText());
						}
					}
				}
			}

			// transfer column errors to row error if row error isn't set
			if (rw.HasErrors && rw.RowError.Length == 0)
			{
				rw.RowError = DataErrorText();
			}
		}

		/// <summary>
		/// Clears the row error and every column error on each row of the table.
		/// </summary>
		public static void ClearErrors(DataTable dt)
		{
			foreach (DataRow dr in dt.Rows)
			{
				dr.ClearErrors();
			}
		}

		#endregion validate methods
		#region text methods

		/// <summary>
		/// The three texts come from the assembly resources, so PostValidate and subclasses report
		/// with the same localized wording.
		/// </summary>
		public static string ValueMissingText()
		{
			return Resources.VALUEMISSING;
		}
		public static string ValueInvalidText()
		{
			return Resources.VALUEINVALID;
		}
		public static string DataErrorText()
		{
			return Resources.DATAERROR;
		}
		#endregion text methods
		#region lookup methods

		/// <summary>
		/// Returns true for a DBNull or blank key without searching, so an empty key counts as
		/// found while retRow has already been cleared to all DBNull. The key must not be null. An
		/// IndexOutOfRangeException from any step yields false, and every other exception reaches
		/// the caller.
		/// </summary>
		public static bool LookupData (DataTable dt, object key, DataRow retRow)
		{
			DataRow rwFind;
			try
			{
				// clear return data row
				ClearDataRow(retRow);
				// check for empty value
				if ( (Convert.IsDBNull(key)) || (key.ToString().Trim().Length == 0) )
				{
					return true;
				}
				// search working data table
				if ((rwFind = dt.Rows.Find(key)) == null)
				{
					// refill from data store
					// create data kay row
					DataRow rwKey = ObjToPrimKey (dt, new object[] {key});
					// On a miss, DataSetAccess gets a detached row that holds only the key values;
					// the second Find succeeds only if that call has put the row into dt.
					using (DataSetAccess da = new DataSetAccess())
					{
						da.LookupData(dt, rwKey);
					}
					// search again
					rwFind = dt.Rows.Find(key);
				}
				// copy to return row
				if ( (retRow != null) && (rwFind != null) )
				{
					// Values are copied by position, so retRow's table must have the same columns
					// in the same order as dt.
					retRow.ItemArray = rwFind.ItemArray;
				}
				// return found boolean
				return (rwFind == null) ? false : true;
			}
			catch (IndexOutOfRangeException)
			{
				// invalid primary key
				return false;
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// For composite keys, only key[0] is tested for emptiness. An empty array throws
		/// IndexOutOfRangeException at that test and so returns false, after retRow has been
		/// cleared.
		/// </summary>
		public static bool LookupData (DataTable dt, object[] key, DataRow retRow)
		{
			DataRow rwFind;
			try
			{
				// clear return data row
				ClearDataRow(retRow);
				// check for empty value
				if ( (Convert.IsDBNull(key[0])) || (key[0].ToString().Trim().Length == 0) )
				{
					return true;
				}
				// search working data table
				if ((rwFind = dt.Rows.Find(key)) == null)
				{
					// refill from data store
					// create data kay row
					DataRow rwKey = ObjToPrimKey (dt, key);
					using (DataSetAccess da = new DataSetAccess())
					{
						da.LookupData(dt, rwKey);
					}
					// search again
					rwFind = dt.Rows.Find(key);
				}
				// copy to return row
				if ( (retRow != null) && (rwFind != null) )
				{
					retRow.ItemArray = rwFind.ItemArray;
				}
				// return found boolean
				return (rwFind == null) ? false : true;
			}
			catch (IndexOutOfRangeException)
			{
				// invalid primary key
				return false;
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// The key values are read from rwKey with dt's own column objects, so rwKey must be a row
		/// of dt's table. rwKey itself, not a rebuilt row, is passed to DataSetAccess.
		/// </summary>
		public static bool LookupData (DataTable dt, DataRow rwKey, DataRow retRow)
		{
			try
			{
				// convert to obj key
				object[] key = PrimKeyToObj (dt, rwKey);
				// clear return data row
				ClearDataRow(retRow);
				// check for empty value
				if ( (Convert.IsDBNull(key[0])) || (key[0].ToString().Trim().Length == 0) )
				{
					return true;
				}
				DataRow rwFind;
				// search working data table
				if ((rwFind = dt.Rows.Find(key)) == null)
				{
					// refill from data store
					using (DataSetAccess da = new DataSetAccess())
					{
						da.LookupData(dt, rwKey);
					}
					// search again
					rwFind = dt.Rows.Find(key);
				}
				// copy to return row
				if ( (retRow != null) && (rwFind != null) )
				{
					retRow.ItemArray = rwFind.ItemArray;
				}
				// return found boolean
				return (rwFind == null) ? false : true;
			}
			catch (IndexOutOfRangeException)
			{
				// invalid primary key
				return false;
			}
			catch
			{
				throw;
			}
		}
		#endregion lookup methods
		#region query methods

		/// <summary>
		/// Resets every table and column setting first, then marks as selected only the columns
		/// found in colSelect. The "get" flag is set the same way only when getlist is true;
		/// otherwise it stays as cleared. Matching uses DataColumn.Equals, so colSelect must hold
		/// this table's column objects, and it must not be null.
		/// </summary>
		public static void OptimizeTableSearch(DataTable tbl,
		 bool distinct, bool getlist, DataColumn[] colSelect)
		{
			ClearTableProps(tbl);
			SetSelectDistinct(tbl, distinct);
			foreach (DataColumn dc in tbl.Columns)
			{
				bool columnSel = false;
				ClearColProps(dc);
				for (int i = 0; i < colSelect.Length; i++)
				{
					if (dc.Equals(colSelect[i]))
					{
						columnSel = true;
						break;
					}
				}
				SetColSelect(dc, columnSel);
				if (getlist)
				{
					SetColGet(dc, columnSel);
				}
			}
		}

		/// <summary>
		/// The view is sorted on col because DataView.Find searches the sort column. Any failure,
		/// such as a value that cannot be converted to the column type, returns null.
		/// </summary>
		public static DataRow FindRowByField(DataTable tbl, DataColumn col, string value)
		{
			try
			{
				using (DataView dv = new DataView(tbl, null, col.ColumnName, DataViewRowState.CurrentRows))
				{
					return FindRowByField(dv, value);
				}
			}
			catch
			{
				return null;
			}
		}

		public static DataRow FindRowByField(DataView view, string value)
		{
			try
			{
				// Find returns -1 when no row matches the sort key, which gives null here; when
				// several rows match, one of them is returned.
				int idx = view.Find(value);
				return (idx >= 0) ? view[idx].Row : null;
			}
			catch
			{
				return null;
			}
		}

		public static DataRow FindRowByField(DataTable tbl, DataColumn[] cols, string[] values)
		{
			try
			{
				string sort = String.Empty;
				// Builds a comma-joined sort list, e.g. "Name,City" for two columns.
				for (int i = 0; i < cols.Length; i++)
				{
					if (i > 0)
					{
						sort += ",";
					}
					sort += cols[i].ColumnName;
				}
				using (DataView dv = new DataView(tbl, null, sort, DataViewRowState.CurrentRows))
				{
					return FindRowByField(dv, cols, values);
				}
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Builds a Select filter. String, DateTime and Guid values are quoted and inner quotes are
		/// doubled. Example: Name (string) and Qty (int) with "O'Neil" and "3" give "Name =
		/// 'O''Neil' AND Qty = 3". The search runs on view.Table, not on the view's row filter, and
		/// returns the first match. Fewer values than columns, or a bad expression, throws and
		/// gives null.
		/// </summary>
		public static DataRow FindRowByField(DataView view, DataColumn[] cols, string[] values)
		{
			DataRow rwFound;
			try
			{
				string filter = String.Empty;
				for (int i = 0; i < cols.Length; i++)
				{
					string quote = (cols[i].DataType == typeof(string) || cols[i].DataType == typeof(DateTime) || cols[i].DataType == typeof(Guid)) ? "'" : String.Empty;
					if (i > 0)
					{
						filter += " AND ";
					}
					filter += cols[i].ColumnName + " = " + quote + values[i].Replace("'", "''") + quote;
				}
				DataRow[] rows = view.Table.Select(filter);
				rwFound = (rows.Length > 0) ? rows[0] : null;
			}
			catch
			{
				rwFound = null;
			}
			return rwFound;
		}

		#endregion query methods
		#region status methods

		/// <summary>
		/// Unlike LookupData, a blank key gives false, and DataSetAccess is called even when the
		/// row is already present. AcceptChanges marks the reloaded row Unchanged, so its values
		/// are not kept as pending edits. The result shows whether the key exists afterward.
		/// </summary>
		public static bool RefreshData (DataTable dt, object key)
		{
			try
			{
				// check for empty value
				if ( (Convert.IsDBNull(key)) || (key.ToString().Trim().Length == 0) )
				{
					return false;
				}
				// create data key row
				DataRow rwKey = ObjToPrimKey (dt, new object[] {key});
				using (DataSetAccess da = new DataSetAccess())
				{
					da.LookupData(dt, rwKey);
					DataRow rwRefreshed = dt.Rows.Find(key);
					if (rwRefreshed != null) rwRefreshed.AcceptChanges ();
				}
				// search working data table
				return (dt.Rows.Find(key) == null) ? false : true;
			}
			catch (IndexOutOfRangeException)
			{
				// invalid primary key
				return false;
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// Composite-key form of the refresh; only key[0] is tested for emptiness, and an empty
		/// array returns false through the IndexOutOfRangeException handler.
		/// </summary>
		public static bool RefreshData (DataTable dt, object[] key)
		{
			try
			{
				// check for empty value
				if ( (Convert.IsDBNull(key[0])) || (key[0].ToString().Trim().Length == 0) )
				{
					return false;
				}
				// create data key row
				DataRow rwKey = ObjToPrimKey (dt, key);
				using (DataSetAccess da = new DataSetAccess())
				{
					da.LookupData(dt, rwKey);
					DataRow rwRefreshed = dt.Rows.Find(key);
					if (rwRefreshed != null) rwRefreshed.AcceptChanges ();
				}
				// search working data table
				return (dt.Rows.Find(key) == null) ? false : true;
			}
			catch (IndexOutOfRangeException)
			{
				// invalid primary key
				return false;
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// Takes the key from rwKey, which must belong to dt's table, and passes rwKey itself to
		/// DataSetAccess.
		/// </summary>
		public static bool RefreshData (DataTable dt, DataRow rwKey)
		{
			try
			{
				// convert to obj key
				object[] key = PrimKeyToObj (dt, rwKey);
				// check for empty value
				if ( (Convert.IsDBNull(key[0])) || (key[0].ToString().Trim().Length == 0) )
				{
					return false;
				}
				using (DataSetAccess da = new DataSetAccess())
				{
					da.LookupData(dt, rwKey);
					DataRow rwRefreshed = dt.Rows.Find(key);
					if (rwRefreshed != null) rwRefreshed.AcceptChanges ();
				}
				// search working data table
				return (dt.Rows.Find(key) == null) ? false : true;
			}
			catch (IndexOutOfRangeException)
			{
				// invalid primary key
				return false;
			}
			catch
			{
				throw;
			}
		}

		public static DataSet QueryFieldValues (string tablename, string fieldname, string key)
		{
			// Each call opens its own DataSetAccess and disposes it before returning.
			using (DataSetAccess da = new DataSetAccess())
			{
				return da.QueryFieldValues(tablename, fieldname, key);
			}
		}

		public static int ReplaceFieldValues(string tablename, string newfieldexpr, string oldfieldexpr)
		{
			using (DataSetAccess da = new DataSetAccess())
			{
				return da.ReplaceFieldValues(tablename, newfieldexpr, oldfieldexpr);
			}
		}
		
		#endregion status methods
		#region properties methods (TableProps)

		/// <summary>
		/// These wrappers and the column ones below add no logic; the settings are stored and read
		/// by SqlBuilder, and OptimizeTableSearch resets and sets them together.
		/// </summary>
		public static void ClearTableProps(DataTable dt)
		{
			SqlBuilder.ClearTableProps(dt);
		}
		public static void SetSelectDistinct(DataTable dt, bool distinct)
		{
			SqlBuilder.SetSelectDistinct(dt, distinct);
		}
		public static bool GetSelectDistinct(DataTable dt)
		{
			return (SqlBuilder.GetSelectDistinct(dt));
		}
		public static void SetSelectMaxRows(DataTable dt, int maxrows)
		{
			SqlBuilder.SetSelectMaxRows(dt, maxrows);
		}
		public static int GetSelectMaxRows(DataTable dt)
		{
			return (SqlBuilder.GetSelectMaxRows(dt));
		}
		public static void SetTableFill(DataTable dt, bool fill)
		{
			SqlBuilder.SetTableFill(dt, fill);
		}
		public static bool GetTableFill(DataTable dt)
		{
			return (SqlBuilder.GetTableFill(dt));
		}
		public static void SetTableClear(DataTable dt, bool clear)
		{
			SqlBuilder.SetTableClear(dt, clear);
		}
		public static bool GetTableClear(DataTable dt)
		{
			return (SqlBuilder.GetTableClear(dt));
		}
		public static void SetTableAuth(DataTable dt, string auth)
		{
			SqlBuilder.SetTableAuth(dt, auth);
		}
		public static string GetTableAuth(DataTable dt)
		{
			return (SqlBuilder.GetTableAuth(dt));
		}
		public static void SetUpdateTable(DataTable dt, string tablename)
		{
			SqlBuilder.SetUpdateTable(dt, tablename);
		}
		public static string GetUpdateTable(DataTable dt)
		{
			return (SqlBuilder.GetUpdateTable(dt));
		}
		#endregion properties methods (TableProps)
		#region properties methods (ColProps)

		public static void ClearColProps(DataColumn c)
		{
			SqlBuilder.ClearColProps(c);
		}
		public static void SetColSelect(DataColumn c, bool include)
		{
			SqlBuilder.SetColSelect(c, include);
		}
		public static bool GetColSelect(DataColumn c)
		{
			return (SqlBuilder.GetColSelect(c));
		}
		public static void SetColGet(DataColumn c, bool include)
		{
			SqlBuilder.SetColGet(c, include);
		}
		public static bool GetColGet(DataColumn c)
		{
			return (SqlBuilder.GetColGet(c));
		}
		public static void SetColUpdate(DataColumn c, bool include)
		{
			SqlBuilder.SetColUpdate(c, include);
		}
		public static bool GetColUpdate(DataColumn c)
		{
			return (SqlBuilder.GetColUpdate(c));
		}
		public static void SetColInsert(DataColumn c, bool include)
		{
			SqlBuilder.SetColInsert(c, include);
		}
		public static bool GetColInsert(DataColumn c)
		{
			return (SqlBuilder.GetColInsert(c));
		}
		public static void SetColRel(DataColumn c, string relation)
		{
			SqlBuilder.SetColRel(c, relation);
		}
		public static string GetColRel(DataColumn c)
		{
			return (SqlBuilder.GetColRel(c));
		}
		public static void SetColRelExpr(DataColumn c, string relationexpr)
		{
			SqlBuilder.SetColRelExpr(c, relationexpr);
		}
		public static string GetColRelExpr(DataColumn c)
		{
			return (SqlBuilder.GetColRelExpr(c));
		}
		#endregion properties methods (ColProps)
		#region helper methods

		/// <summary>
		/// A null row gives null rather than an empty array. Otherwise the changed columns, as
		/// judged by Field.HasChanged, come back in table column order, and the array may be empty.
		/// </summary>
		public static DataColumn[] GetColumnsChanged (DataRow rw)
		{
			// validate input
			if (rw == null)
			{
				return null;
			}

			ArrayList colsChg = new ArrayList ();
			foreach (DataColumn dc in rw.Table.Columns)
			{
				if (Field.HasChanged(rw, dc))
				{
					colsChg.Add(dc);
				}
			}
			return (DataColumn[]) colsChg.ToArray(typeof(DataColumn));
		}

		/// <summary>
		/// True as soon as any single key column holds a value according to Field.HasValue, so a
		/// partly filled composite key counts. A table with no primary key gives false.
		/// </summary>
		public static bool HasPrimaryKey (DataRow rw)
		{
			// validate input
			if (rw == null)
			{
				return false;
			}

			foreach (DataColumn dc in rw.Table.PrimaryKey)
			{
				if (Field.HasValue(rw[dc]))
				{
					return true;
				}
			}
			return false;
		}

		// convert data key row to return row
		private static object[] PrimKeyToObj (DataTable dt, DataRow rw)
		{
			// Values follow dt.PrimaryKey order, which is the order Rows.Find expects.
			ArrayList a = new ArrayList ();
			foreach (DataColumn dc in dt.PrimaryKey)
			{
				a.Add(rw[dc]);
			}
			return a.ToArray();
		}

		// convert data key object to date key row
		private static DataRow ObjToPrimKey (DataTable dt, object[] o)
		{
			// NewRow gives a row that is not added to dt. Values fill the key columns in order,
			// and extra values are ignored. With a two-column key and one value, the second column
			// keeps the default value NewRow gave it.
			DataRow rwRes = dt.NewRow();
			int i = 0;
			foreach (DataColumn dc in dt.PrimaryKey)
			{
				if (i < o.Length)
				{
					rwRes[dc] = o[i];
					i++;
				}
			}
			return rwRes;
		}

		private static void ClearDataRow (DataRow rw)
		{
			// A null row is allowed and is left as is; otherwise every column, key columns
			// included, is set to DBNull.
			if (rw == null)
			{
				return;
			}
			foreach (DataColumn dc in rw.Table.Columns)
			{
				rw[dc] = Convert.DBNull;
			}
		}
		#endregion helper methods
		#region cmd-trace methods

		/// <summary>
		/// The flag and the trace list live on DataSetAccess as static state, so setting it here
		/// affects every later DataSetAccess call in the process.
		/// </summary>
		public static bool UseCmdTrace
		{
			get { return (DataSetAccess.UseCmdTrace); }
			set { DataSetAccess.UseCmdTrace = value; }
		}
		public static ArrayList GetTracedCmds ()
		{
			return (DataSetAccess.GetTracedCmds ());
		}
		#endregion cmd-trace methods
	}
}
