/*
 * Reads and writes typed datasets on the server database through ADO.NET's provider-neutral
 * classes. The provider and the connection string are those of the connection string "Iris" in
 * the program's configuration file (<connectionStrings><add name="Iris" providerName="..."
 * connectionString="..."/>), or whatever Connection was set to. Each object opens one connection
 * and closes it on Dispose. Tables are read from the database table of their name and written to
 * their SqlBuilder update table, with the columns and criteria that SqlBuilder's properties give.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace Evrinor.Data.Access
{
	public class DataSetAccess : IDisposable
	{
		public const string ConnectionName = "Iris";

		private static ConnectionStringSettings s_Connection;
		private static bool s_UseCmdTrace;
		private static readonly ArrayList s_TracedCmds = new ArrayList();

		private readonly DbProviderFactory m_Factory;
		private DbConnection m_Connection;

		/// <summary>
		/// Server database connection: provider invariant name and connection string.
		/// </summary>
		public static ConnectionStringSettings Connection
		{
			get
			{
				if (s_Connection == null)
					s_Connection = ConfigurationManager.ConnectionStrings[ConnectionName];
				return s_Connection;
			}
			set { s_Connection = value; }
		}

		public DataSetAccess() : this(Connection)
		{
		}

		public DataSetAccess(ConnectionStringSettings connection)
		{
			if (connection == null || String.IsNullOrEmpty(connection.ProviderName))
				throw new ConfigurationErrorsException("The database connection '" + ConnectionName + "' is not configured.");
			m_Factory = DbProviderFactories.GetFactory(connection.ProviderName);
			m_Connection = m_Factory.CreateConnection();
			m_Connection.ConnectionString = connection.ConnectionString;
			m_Connection.Open();
		}

		public DbConnection DbConnection
		{
			get { return m_Connection; }
		}

		public void Dispose()
		{
			if (m_Connection != null)
			{
				m_Connection.Dispose();
				m_Connection = null;
			}
		}

		#region command trace

		public static bool UseCmdTrace
		{
			get { return s_UseCmdTrace; }
			set { s_UseCmdTrace = value; }
		}

		public static ArrayList GetTracedCmds()
		{
			lock (s_TracedCmds) return new ArrayList(s_TracedCmds);
		}

		private static void Trace(IDbCommand cmd)
		{
			if (!s_UseCmdTrace) return;
			lock (s_TracedCmds) s_TracedCmds.Add(cmd.CommandText);
		}

		#endregion command trace
		#region read

		public void FillData(DataSet ds)
		{
			using (new ConstraintsOff(ds))
			{
				foreach (DataTable dt in ParentsFirst(ds))
					if (SqlBuilder.GetTableFill(dt)) Read(dt, false, SqlBuilder.Select(dt, false, null, null), null);
			}
		}

		public void FillData(DataSet ds, DataTable dt, string order)
		{
			using (new ConstraintsOff(ds))
				Read(dt, false, SqlBuilder.Select(dt, false, null, order), null);
		}

		/// <summary>
		/// Seeks the rows of rw's table that match rw (SqlBuilder.SeekCriteria), then the rows of
		/// its child tables in ds that belong to them.
		/// </summary>
		public void SeekData(DataSet ds, DataRow rw, string order)
		{
			DataTable dt = ds.Tables.Contains(rw.Table.TableName) ? ds.Tables[rw.Table.TableName] : rw.Table;
			using (new ConstraintsOff(ds))
			{
				Seek(dt, rw, order);
				ReadChildren(dt, false);
			}
		}

		public void SeekData(DataTable dt, DataRow rw, string order)
		{
			using (new ConstraintsOff(dt.DataSet))
				Seek(dt, rw, order);
		}

		public void SeekData(DataTable dt, string where)
		{
			using (new ConstraintsOff(dt.DataSet))
				Read(dt, false, SqlBuilder.Select(dt, false, where, null), null);
		}

		/// <summary>
		/// whereCommand's text is the WHERE condition, its parameters that condition's values.
		/// </summary>
		public void SeekData(DataTable dt, IDbCommand whereCommand, string order)
		{
			var values = new List<object>();
			var names = new List<string>();
			foreach (IDataParameter p in whereCommand.Parameters)
			{
				names.Add(p.ParameterName);
				values.Add(p.Value);
			}
			using (new ConstraintsOff(dt.DataSet))
				Read(dt, false, SqlBuilder.Select(dt, false, whereCommand.CommandText, order), values, names);
		}

		/// <summary>
		/// Reads the record with rw's primary key (its ColGet columns) and its child rows in ds.
		/// </summary>
		public void GetData(DataSet ds, DataRow rw)
		{
			DataTable dt = ds.Tables.Contains(rw.Table.TableName) ? ds.Tables[rw.Table.TableName] : rw.Table;
			var values = new List<object>();
			foreach (DataColumn dc in dt.PrimaryKey) values.Add(rw[dc.ColumnName]);
			using (new ConstraintsOff(ds))
			{
				Read(dt, true, SqlBuilder.Select(dt, true, SqlBuilder.KeyCriteria(dt.PrimaryKey, 0), null), values);
				ReadChildren(dt, true);
			}
		}

		/// <summary>
		/// Adds the record with keyRow's primary key to dt, keeping dt's other rows.
		/// </summary>
		public void LookupData(DataTable dt, DataRow keyRow)
		{
			var values = new List<object>();
			foreach (DataColumn dc in dt.PrimaryKey) values.Add(keyRow[dc]);
			using (new ConstraintsOff(dt.DataSet))
				Read(dt, false, false, SqlBuilder.Select(dt, false, SqlBuilder.KeyCriteria(dt.PrimaryKey, 0), null), values, null);
		}

		/// <summary>
		/// SELECT DISTINCT field FROM table [WHERE key]; the result table is named after table.
		/// </summary>
		public DataSet QueryFieldValues(string tablename, string fieldname, string key)
		{
			string sql = "SELECT DISTINCT " + fieldname + " FROM " + tablename;
			if (!String.IsNullOrEmpty(key)) sql += " WHERE " + key;
			var ds = new DataSet();
			var dt = ds.Tables.Add(tablename);
			using (DbCommand cmd = Command(sql, null, null))
			using (DbDataAdapter da = m_Factory.CreateDataAdapter())
			{
				da.SelectCommand = cmd;
				da.Fill(dt);
			}
			return ds;
		}

		/// <summary>
		/// UPDATE table SET newfieldexpr WHERE oldfieldexpr; returns the rows changed.
		/// </summary>
		public int ReplaceFieldValues(string tablename, string newfieldexpr, string oldfieldexpr)
		{
			using (DbCommand cmd = Command("UPDATE " + tablename + " SET " + newfieldexpr + " WHERE " + oldfieldexpr, null, null))
				return cmd.ExecuteNonQuery();
		}

		private void Seek(DataTable dt, DataRow rw, string order)
		{
			var values = new List<object>();
			string where = SqlBuilder.SeekCriteria(rw, values);
			Read(dt, false, SqlBuilder.Select(dt, false, where, order), values);
		}

		/// <summary>
		/// Reads, for every relation of dt to a child table, the child rows of dt's rows.
		/// </summary>
		private void ReadChildren(DataTable dt, bool getRecord)
		{
			foreach (DataRelation rel in dt.ChildRelations)
			{
				DataTable child = rel.ChildTable;
				if (child == dt) continue;
				if (SqlBuilder.GetTableClear(child)) Clear(child);
				foreach (DataRow parent in dt.Rows)
				{
					if (parent.RowState == DataRowState.Deleted) continue;
					var values = new List<object>();
					foreach (DataColumn pc in rel.ParentColumns) values.Add(parent[pc]);
					Read(child, getRecord, false, SqlBuilder.Select(child, getRecord, SqlBuilder.KeyCriteria(rel.ChildColumns, 0), null), values, null);
				}
				ReadChildren(child, getRecord);
			}
		}

		private void Read(DataTable dt, bool getRecord, string sql, IList<object> values, IList<string> names = null)
		{
			Read(dt, getRecord, SqlBuilder.GetTableClear(dt), sql, values, names);
		}

		private void Read(DataTable dt, bool getRecord, bool clear, string sql, IList<object> values, IList<string> names)
		{
			if (clear) Clear(dt);
			using (DbCommand cmd = Command(sql, values, names))
			using (DbDataAdapter da = m_Factory.CreateDataAdapter())
			{
				da.SelectCommand = cmd;
				da.MissingSchemaAction = MissingSchemaAction.Ignore;
				int max = SqlBuilder.GetSelectMaxRows(dt);
				if (max > 0)
					da.Fill(0, max, dt);
				else
					da.Fill(dt);
			}
		}

		/// <summary>
		/// Clears dt and, since their rows would lose their parents, its child tables.
		/// </summary>
		private static void Clear(DataTable dt)
		{
			foreach (DataRelation rel in dt.ChildRelations)
				if (rel.ChildTable != dt) Clear(rel.ChildTable);
			dt.Clear();
		}

		#endregion read
		#region write

		/// <summary>
		/// Writes the changes of all tables that are no views in one transaction: deletions from the
		/// child tables up, then inserts and updates from the parent tables down.
		/// </summary>
		public void StoreData(DataSet ds)
		{
			var tables = new List<DataTable>();
			foreach (DataTable dt in ParentsFirst(ds))
				if (!SqlBuilder.IsView(dt)) tables.Add(dt);
			Write(tables);
		}

		public void StoreData(DataSet ds, DataTable dt)
		{
			Write(new List<DataTable> { dt });
		}

		/// <summary>
		/// Deletes dt's rows, and the child rows the dataset's relations cascade to, from the
		/// database.
		/// </summary>
		public void DeleteData(DataSet ds, DataTable dt)
		{
			foreach (DataRow rw in new ArrayList(dt.Rows))
				if (rw.RowState != DataRowState.Deleted) rw.Delete();
			StoreData(ds);
		}

		private void Write(IList<DataTable> tables)
		{
			using (DbTransaction tr = m_Connection.BeginTransaction())
			{
				for (int i = tables.Count - 1; i >= 0; i--)
					WriteRows(tables[i], DataViewRowState.Deleted, tr);
				foreach (DataTable dt in tables)
				{
					WriteRows(dt, DataViewRowState.Added, tr);
					WriteRows(dt, DataViewRowState.ModifiedCurrent, tr);
				}
				tr.Commit();
			}
		}

		private void WriteRows(DataTable dt, DataViewRowState state, DbTransaction tr)
		{
			DataRow[] rows = dt.Select(null, null, state);
			if (rows.Length == 0) return;
			var columns = new List<DataColumn>();
			string sql;
			DataRowVersion version = DataRowVersion.Current;
			switch (state)
			{
				case DataViewRowState.Added: sql = SqlBuilder.Insert(dt, columns); break;
				case DataViewRowState.Deleted: sql = SqlBuilder.Delete(dt); columns.AddRange(dt.PrimaryKey); version = DataRowVersion.Original; break;
				default: sql = SqlBuilder.Update(dt, columns); break;
			}
			if (sql == null) return;
			using (DbCommand cmd = Command(sql, null, null))
			{
				cmd.Transaction = tr;
				for (int i = 0; i < columns.Count; i++)
				{
					DbParameter p = cmd.CreateParameter();
					p.ParameterName = "@p" + i;
					cmd.Parameters.Add(p);
				}
				int keyStart = columns.Count - dt.PrimaryKey.Length;
				foreach (DataRow rw in rows)
				{
					for (int i = 0; i < columns.Count; i++)
					{
						// the key of an update is its original key
						DataRowVersion v = (state == DataViewRowState.ModifiedCurrent && i >= keyStart) ? DataRowVersion.Original : version;
						cmd.Parameters[i].Value = rw[columns[i], v];
					}
					if (cmd.ExecuteNonQuery() != 1)
						throw new DBConcurrencyException("The record was changed or deleted by another user: " + sql, null, new DataRow[] { rw });
				}
			}
		}

		/// <summary>
		/// The tables of ds ordered so that every parent table comes before its child tables.
		/// </summary>
		private static List<DataTable> ParentsFirst(DataSet ds)
		{
			var result = new List<DataTable>();
			foreach (DataTable dt in ds.Tables) AddParentsFirst(dt, result, new List<DataTable>());
			return result;
		}

		private static void AddParentsFirst(DataTable dt, List<DataTable> result, List<DataTable> path)
		{
			if (result.Contains(dt) || path.Contains(dt)) return;
			path.Add(dt);
			foreach (DataRelation rel in dt.ParentRelations) AddParentsFirst(rel.ParentTable, result, path);
			result.Add(dt);
		}

		#endregion write

		private DbCommand Command(string sql, IList<object> values, IList<string> names)
		{
			DbCommand cmd = m_Connection.CreateCommand();
			cmd.CommandText = sql;
			if (values != null)
			{
				for (int i = 0; i < values.Count; i++)
				{
					DbParameter p = cmd.CreateParameter();
					p.ParameterName = (names != null) ? names[i] : "@p" + i;
					p.Value = values[i] ?? DBNull.Value;
					cmd.Parameters.Add(p);
				}
			}
			Trace(cmd);
			return cmd;
		}

		/// <summary>
		/// Turns a dataset's constraint checks off while tables are cleared and refilled, and on
		/// again (checking them) at the end.
		/// </summary>
		private sealed class ConstraintsOff : IDisposable
		{
			private readonly DataSet m_ds;
			private readonly bool m_enforce;

			public ConstraintsOff(DataSet ds)
			{
				m_ds = ds;
				if (ds == null) return;
				m_enforce = ds.EnforceConstraints;
				ds.EnforceConstraints = false;
			}

			public void Dispose()
			{
				if (m_ds != null) m_ds.EnforceConstraints = m_enforce;
			}
		}
	}
}
