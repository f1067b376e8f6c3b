// Stand-in for SQL Server Compact 3.5's SqlCeResultSet, SqlCeUpdatableRecord and ResultSetView. The rows
// are held in memory (see SqlCeDataReader); the cursor moves over them in index order. Seek finds the
// first row whose leading index columns equal the keys (strings compared ignoring case, like SQL Server
// Compact's default collation) and leaves the cursor just before it, so the next Read returns it.
// On a TableDirect result set, Update, Delete and Insert write to the table through SQLite's rowid;
// inserted rows are added at the end of the held rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Text;

namespace System.Data.SqlServerCe
{
    public class SqlCeResultSet : SqlCeDataReader, IListSource
    {
        private bool[] changed = new bool[0];
        private ResultSetView view;

        public SqlCeResultSet()
        {
        }

        public bool ReadFirst()
        {
            position = 0;
            return rows.Count > 0;
        }

        /// <summary>
        /// Moves to the row at position (0 = first; negative counts from the end, -1 = last).
        /// </summary>
        public bool ReadAbsolute(int position)
        {
            int index = position >= 0 ? position : rows.Count + position;
            if (index < 0 || index >= rows.Count)
            {
                this.position = index < 0 ? -1 : rows.Count;
                return false;
            }
            this.position = index;
            return true;
        }

        public bool Seek(DbSeekOptions dbSeekOptions, params object[] index)
        {
            if (indexOrdinals == null)
                throw new InvalidOperationException("Seek needs a TableDirect result set opened with an IndexName.");
            for (int r = 0; r < rows.Count; r++)
            {
                bool equal = true;
                for (int k = 0; k < index.Length && equal; k++)
                    equal = KeyEquals(rows[r][indexOrdinals[k]], index[k]);
                if (equal)
                {
                    position = r - 1;
                    return true;
                }
            }
            return false;
        }

        private static bool KeyEquals(object value, object key)
        {
            if (key == null)
                key = DBNull.Value;
            if (value == DBNull.Value || key == DBNull.Value)
                return value == key;
            if (value is string || key is string)
                return string.Equals(Convert.ToString(value), Convert.ToString(key), StringComparison.OrdinalIgnoreCase);
            if (value is DateTime || key is DateTime)
                return Convert.ToDateTime(value) == Convert.ToDateTime(key);
            if (value is byte[] || key is byte[])
                return Equals(value, key);
            return Convert.ToDecimal(value) == Convert.ToDecimal(key);
        }

        public ResultSetView ResultSetView
        {
            get
            {
                if (view == null)
                    view = new ResultSetView(this);
                return view;
            }
        }

        bool IListSource.ContainsListCollection
        {
            get { return false; }
        }

        IList IListSource.GetList()
        {
            return ResultSetView;
        }

        // Writing

        public void SetValue(int ordinal, object value)
        {
            object[] row = CurrentRow;
            row[ordinal] = value ?? DBNull.Value;
            if (changed.Length != names.Length)
                changed = new bool[names.Length];
            changed[ordinal] = true;
        }

        public void SetInt32(int ordinal, int value)
        {
            SetValue(ordinal, value);
        }

        public void SetInt16(int ordinal, short value)
        {
            SetValue(ordinal, value);
        }

        public void SetString(int ordinal, string value)
        {
            SetValue(ordinal, value);
        }

        public void SetDateTime(int ordinal, DateTime value)
        {
            SetValue(ordinal, value);
        }

        public void SetDouble(int ordinal, double value)
        {
            SetValue(ordinal, value);
        }

        public void SetDecimal(int ordinal, decimal value)
        {
            SetValue(ordinal, value);
        }

        public void SetBoolean(int ordinal, bool value)
        {
            SetValue(ordinal, value);
        }

        public void SetBytes(int ordinal, long dataIndex, byte[] buffer, int bufferIndex, int length)
        {
            object current = CurrentRow[ordinal];
            SetValue(ordinal, SqlCeUpdatableRecord.WriteBytes(current as byte[], dataIndex, buffer, bufferIndex, length));
        }

        /// <summary>
        /// Writes the columns set on the current row since it was read or last updated.
        /// </summary>
        public void Update()
        {
            object[] row = CurrentRow;
            List<int> columns = new List<int>();
            for (int i = 0; i < changed.Length; i++)
            {
                if (changed[i])
                    columns.Add(i);
            }
            if (columns.Count > 0)
            {
                using (SQLiteCommand command = TableCommand())
                {
                    StringBuilder sql = new StringBuilder("UPDATE [" + tableName + "] SET ");
                    for (int c = 0; c < columns.Count; c++)
                    {
                        sql.Append(c == 0 ? "[" : ", [").Append(names[columns[c]]).Append("] = @p").Append(c);
                        command.Parameters.AddWithValue("@p" + c, row[columns[c]]);
                    }
                    sql.Append(" WHERE rowid = @rowid");
                    command.Parameters.AddWithValue("@rowid", rowIds[position]);
                    command.CommandText = sql.ToString();
                    command.ExecuteNonQuery();
                }
            }
            changed = new bool[names.Length];
            view = null;
        }

        /// <summary>
        /// Deletes the current row; the next Read returns the row after it.
        /// </summary>
        public void Delete()
        {
            object[] row = CurrentRow;
            using (SQLiteCommand command = TableCommand())
            {
                command.CommandText = "DELETE FROM [" + tableName + "] WHERE rowid = @rowid";
                command.Parameters.AddWithValue("@rowid", rowIds[position]);
                command.ExecuteNonQuery();
            }
            rows.RemoveAt(position);
            rowIds.RemoveAt(position);
            position--;
            changed = new bool[names.Length];
            view = null;
        }

        public SqlCeUpdatableRecord CreateRecord()
        {
            return new SqlCeUpdatableRecord(names);
        }

        /// <summary>
        /// Inserts record's assigned columns (the others take their default) and adds the row, as stored,
        /// to the end of this result set; the cursor stays where it is.
        /// </summary>
        public void Insert(SqlCeUpdatableRecord record)
        {
            using (SQLiteCommand command = TableCommand())
            {
                StringBuilder columns = new StringBuilder();
                StringBuilder values = new StringBuilder();
                for (int i = 0; i < names.Length; i++)
                {
                    if (!record.assigned[i])
                        continue;
                    columns.Append(columns.Length == 0 ? "[" : ", [").Append(names[i]).Append("]");
                    values.Append(values.Length == 0 ? "@p" : ", @p").Append(i);
                    command.Parameters.AddWithValue("@p" + i, record.values[i]);
                }
                command.CommandText = columns.Length == 0
                    ? "INSERT INTO [" + tableName + "] DEFAULT VALUES"
                    : "INSERT INTO [" + tableName + "] (" + columns + ") VALUES (" + values + ")";
                command.ExecuteNonQuery();
            }
            SqlCeDataReader inserted = new SqlCeDataReader();
            SQLiteCommand select = new SQLiteCommand("SELECT rowid, * FROM [" + tableName + "] WHERE rowid = last_insert_rowid()", connection.Inner);
            inserted.Load(connection, select, true, tableName, null);
            rows.Add(inserted.rows[0]);
            rowIds.Add(inserted.rowIds[0]);
            view = null;
        }

        private SQLiteCommand TableCommand()
        {
            if (tableName == null)
                throw new InvalidOperationException("Only a TableDirect result set can be written.");
            return new SQLiteCommand(connection.Inner);
        }
    }

    public class SqlCeUpdatableRecord
    {
        private readonly string[] names;
        internal readonly object[] values;
        internal readonly bool[] assigned;

        internal SqlCeUpdatableRecord(string[] names)
        {
            this.names = names;
            values = new object[names.Length];
            assigned = new bool[names.Length];
            for (int i = 0; i < values.Length; i++)
                values[i] = DBNull.Value;
        }

        public int GetOrdinal(string name)
        {
            int i = Array.IndexOf(names, name);
            if (i < 0)
                i = Array.FindIndex(names, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
            if (i < 0)
                throw new IndexOutOfRangeException(name);
            return i;
        }

        public object this[string name]
        {
            get { return values[GetOrdinal(name)]; }
            set { SetValue(GetOrdinal(name), value); }
        }

        private void SetValue(int ordinal, object value)
        {
            values[ordinal] = value ?? DBNull.Value;
            assigned[ordinal] = true;
        }

        public void SetString(int ordinal, string value)
        {
            SetValue(ordinal, value);
        }

        public void SetBytes(int ordinal, long dataIndex, byte[] buffer, int bufferIndex, int length)
        {
            SetValue(ordinal, WriteBytes(values[ordinal] as byte[], dataIndex, buffer, bufferIndex, length));
        }

        /// <summary>
        /// current with length bytes of buffer written at dataIndex, grown as needed; a write at 0 starts
        /// a new value, so a chunked write replaces the old one.
        /// </summary>
        internal static byte[] WriteBytes(byte[] current, long dataIndex, byte[] buffer, int bufferIndex, int length)
        {
            byte[] data = dataIndex == 0 || current == null ? new byte[0] : current;
            if (dataIndex + length > data.Length)
                Array.Resize(ref data, (int)(dataIndex + length));
            Array.Copy(buffer, bufferIndex, data, dataIndex, length);
            return data;
        }
    }

    /// <summary>
    /// A bindable view of a result set's rows as they were when the view was made.
    /// </summary>
    public class ResultSetView : DataView
    {
        internal ResultSetView(SqlCeResultSet resultSet)
            : base(ToTable(resultSet))
        {
        }

        private static DataTable ToTable(SqlCeResultSet resultSet)
        {
            DataTable table = new DataTable();
            for (int i = 0; i < resultSet.names.Length; i++)
                table.Columns.Add(resultSet.names[i], resultSet.types[i]);
            foreach (object[] row in resultSet.rows)
                table.Rows.Add(row);
            return table;
        }
    }
}
