// Stand-in for SQL Server Compact 3.5's SqlCeDataReader. All rows of the command are read from SQLite when
// it runs and kept here, so readers and result sets never hold SQLite open. Values have the CLR types SQL
// Server Compact gives (System.Data.SQLite maps declared int, smallint, bit, numeric, datetime... itself);
// an integer from an expression such as MIN(AccId) or COUNT(*) comes as Int32, as on SQL Server Compact.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;

namespace System.Data.SqlServerCe
{
    public class SqlCeDataReader : DbDataReader
    {
        internal SqlCeConnection connection;
        internal string[] names = new string[0];
        internal Type[] types = new Type[0];
        internal string[] typeNames = new string[0];
        internal List<object[]> rows = new List<object[]>();
        internal List<long> rowIds;
        internal string tableName;
        internal int[] indexOrdinals;
        internal int position = -1;
        private string schemaSql;
        private List<KeyValuePair<string, object>> schemaParameters = new List<KeyValuePair<string, object>>();
        private bool closed;

        internal SqlCeDataReader()
        {
        }

        /// <summary>
        /// Runs command and keeps its rows. With withRowId the first column is SQLite's rowid, kept apart
        /// to write the row back.
        /// </summary>
        internal void Load(SqlCeConnection connection, SQLiteCommand command, bool withRowId, string tableName, string[] indexColumns)
        {
            this.connection = connection;
            this.tableName = tableName;
            schemaSql = withRowId ? "SELECT * FROM [" + tableName + "]" : null;
            rows = new List<object[]>();
            rowIds = withRowId ? new List<long>() : null;
            schemaParameters = new List<KeyValuePair<string, object>>();
            position = -1;
            closed = false;
            using (command)
            using (SQLiteDataReader reader = command.ExecuteReader())
            {
                int first = withRowId ? 1 : 0;
                int count = reader.FieldCount - first;
                names = new string[count];
                types = new Type[count];
                typeNames = new string[count];
                for (int i = 0; i < count; i++)
                {
                    names[i] = reader.GetName(i + first);
                    // Type names are SQLite's declared column types, empty for an expression such
                    // as COUNT(*), rather than SQL Server Compact's own type names.
                    typeNames[i] = reader.GetDataTypeName(i + first);
                    types[i] = reader.GetFieldType(i + first);
                    if (types[i] == typeof(long) && string.IsNullOrEmpty(typeNames[i]))
                        types[i] = typeof(int);
                }
                while (reader.Read())
                {
                    if (withRowId)
                        rowIds.Add(reader.GetInt64(0));
                    object[] row = new object[count];
                    for (int i = 0; i < count; i++)
                        row[i] = Typed(reader.GetValue(i + first), types[i]);
                    rows.Add(row);
                }
                if (!withRowId)
                {
                    schemaSql = command.CommandText;
                    foreach (SQLiteParameter parameter in command.Parameters)
                        schemaParameters.Add(new KeyValuePair<string, object>(parameter.ParameterName, parameter.Value));
                }
            }
            if (indexColumns != null)
            {
                indexOrdinals = new int[indexColumns.Length];
                for (int i = 0; i < indexColumns.Length; i++)
                    indexOrdinals[i] = GetOrdinal(indexColumns[i]);
            }
            else
            {
                indexOrdinals = null;
            }
        }

        private static object Typed(object value, Type type)
        {
            if (value is long && type == typeof(int))
            {
                long l = (long)value;
                if (l >= int.MinValue && l <= int.MaxValue)
                    return (int)l;
            }
            return value;
        }

        internal object[] CurrentRow
        {
            get
            {
                if (closed)
                    throw new InvalidOperationException("The reader is closed.");
                if (position < 0 || position >= rows.Count)
                    throw new InvalidOperationException("No data exists for the row/column.");
                return rows[position];
            }
        }

        public override bool Read()
        {
            // Read does not check closed, so it still moves on after Close; only the value getters
            // throw. SQL Server Compact's reader throws on a Read after Close.
            if (position < rows.Count)
                position++;
            return position < rows.Count;
        }

        public override int FieldCount
        {
            get { return names.Length; }
        }

        public override bool HasRows
        {
            get { return rows.Count > 0; }
        }

        public override bool IsClosed
        {
            get { return closed; }
        }

        public override int Depth
        {
            get { return 0; }
        }

        public override int RecordsAffected
        {
            get { return -1; }
        }

        public override bool NextResult()
        {
            return false;
        }

        public override void Close()
        {
            closed = true;
        }

        public override string GetName(int ordinal)
        {
            return names[ordinal];
        }

        /// <summary>
        /// Exact name first, then ignoring case ("Accid" finds AccId).
        /// </summary>
        public override int GetOrdinal(string name)
        {
            int i = Array.IndexOf(names, name);
            if (i < 0)
                i = Array.FindIndex(names, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
            if (i < 0)
                throw new IndexOutOfRangeException(name);
            return i;
        }

        public override Type GetFieldType(int ordinal)
        {
            return types[ordinal];
        }

        public override string GetDataTypeName(int ordinal)
        {
            return typeNames[ordinal];
        }

        public override object this[int ordinal]
        {
            get { return GetValue(ordinal); }
        }

        public override object this[string name]
        {
            get { return GetValue(GetOrdinal(name)); }
        }

        public override object GetValue(int ordinal)
        {
            return CurrentRow[ordinal];
        }

        public override int GetValues(object[] values)
        {
            object[] row = CurrentRow;
            int count = Math.Min(values.Length, row.Length);
            Array.Copy(row, values, count);
            return count;
        }

        public override bool IsDBNull(int ordinal)
        {
            return CurrentRow[ordinal] == DBNull.Value;
        }

        public override bool GetBoolean(int ordinal)
        {
            return (bool)GetValue(ordinal);
        }

        public override byte GetByte(int ordinal)
        {
            return (byte)GetValue(ordinal);
        }

        public override char GetChar(int ordinal)
        {
            return (char)GetValue(ordinal);
        }

        public override DateTime GetDateTime(int ordinal)
        {
            return (DateTime)GetValue(ordinal);
        }

        public override decimal GetDecimal(int ordinal)
        {
            return (decimal)GetValue(ordinal);
        }

        public override double GetDouble(int ordinal)
        {
            return (double)GetValue(ordinal);
        }

        public override float GetFloat(int ordinal)
        {
            return (float)GetValue(ordinal);
        }

        public override Guid GetGuid(int ordinal)
        {
            return (Guid)GetValue(ordinal);
        }

        public override short GetInt16(int ordinal)
        {
            return (short)GetValue(ordinal);
        }

        public override int GetInt32(int ordinal)
        {
            return (int)GetValue(ordinal);
        }

        public override long GetInt64(int ordinal)
        {
            return (long)GetValue(ordinal);
        }

        public override string GetString(int ordinal)
        {
            return (string)GetValue(ordinal);
        }

        /// <summary>
        /// Copies up to length bytes from dataIndex on; with a null buffer it returns the full length.
        /// </summary>
        public override long GetBytes(int ordinal, long dataIndex, byte[] buffer, int bufferIndex, int length)
        {
            byte[] data = (byte[])GetValue(ordinal);
            if (buffer == null)
                return data.Length;
            int count = (int)Math.Max(0, Math.Min(length, data.Length - dataIndex));
            Array.Copy(data, dataIndex, buffer, bufferIndex, count);
            return count;
        }

        public override long GetChars(int ordinal, long dataIndex, char[] buffer, int bufferIndex, int length)
        {
            string data = GetString(ordinal);
            if (buffer == null)
                return data.Length;
            int count = (int)Math.Max(0, Math.Min(length, data.Length - dataIndex));
            data.CopyTo((int)dataIndex, buffer, bufferIndex, count);
            return count;
        }

        public override IEnumerator GetEnumerator()
        {
            return new DbEnumerator(this);
        }

        /// <summary>
        /// SQLite's column schema of the same query, with the data types of this reader.
        /// </summary>
        public override DataTable GetSchemaTable()
        {
            // The schema is built by running the query again through SQLite with SchemaOnly, so
            // the connection must still be open even though the rows are already held. Except for
            // DataType, the schema's columns are as System.Data.SQLite reports them.
            DataTable schema;
            using (SQLiteCommand command = new SQLiteCommand(schemaSql, connection.Inner))
            {
                foreach (KeyValuePair<string, object> parameter in schemaParameters)
                    command.Parameters.AddWithValue(parameter.Key, parameter.Value);
                using (SQLiteDataReader reader = command.ExecuteReader(CommandBehavior.SchemaOnly))
                    schema = reader.GetSchemaTable();
            }
            for (int i = 0; i < schema.Rows.Count && i < types.Length; i++)
                schema.Rows[i]["DataType"] = types[i];
            return schema;
        }
    }
}
