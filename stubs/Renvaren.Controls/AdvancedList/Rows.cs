// Stand-in for the Renvaren mobile control toolkit's AdvancedList rows (namespace
// Renvaren.Controls.AdvancedList): a row holds its values (given, read from a data reader, or
// read live from a bound item) addressed by column name or position.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace Renvaren.Controls.AdvancedList
{
	public class Row
	{
		private object[] values;
		private string[] names;
		private readonly object item;
		private readonly PropertyDescriptorCollection properties;
		internal RowCollection Owner;

		/// <summary>
		/// A row of given values, addressed by position.
		/// </summary>
		public Row(int templateIndex, int selectedTemplateIndex, int alternateTemplateIndex, int alternateSelectedTemplateIndex, string[] data)
		{
			TemplateIndex = templateIndex;
			SelectedTemplateIndex = selectedTemplateIndex;
			values = data == null ? new object[0] : (object[])data.Clone();
		}

		/// <summary>
		/// A copy of another row's values, names and templates.
		/// </summary>
		public Row(Row source)
		{
			TemplateIndex = source.TemplateIndex;
			SelectedTemplateIndex = source.SelectedTemplateIndex;
			if (source.item != null)
			{
				values = new object[source.properties.Count];
				names = new string[source.properties.Count];
				for (int i = 0; i < values.Length; i++)
				{
					values[i] = source.properties[i].GetValue(source.item);
					names[i] = source.properties[i].Name;
				}
			}
			else
			{
				values = (object[])source.values.Clone();
				names = source.names;
			}
		}

		/// <summary>
		/// A row of a data reader's current record.
		/// </summary>
		internal Row(IDataRecord record, string[] names)
		{
			values = new object[record.FieldCount];
			record.GetValues(values);
			this.names = names;
		}

		/// <summary>
		/// A row showing a bound item; its values are read from the item when asked for.
		/// </summary>
		internal Row(object item, PropertyDescriptorCollection properties)
		{
			this.item = item;
			this.properties = properties;
		}

		public int Index
		{
			get { return Owner == null ? -1 : Owner.IndexOf(this); }
		}

		public int TemplateIndex { get; set; }

		public int SelectedTemplateIndex { get; set; }

		/// <summary>
		/// True for the list's selected row; setting it selects the row.
		/// </summary>
		public bool Selected
		{
			get { return Owner != null && Owner.List.SelectedRow == this; }
			set
			{
				if (Owner == null)
					return;
				if (value)
					Owner.List.SelectedRow = this;
				else if (Selected)
					Owner.List.SelectedRow = null;
			}
		}

		/// <summary>
		/// Value of the named column (names match without regard to case); null when the row has no
		/// such column.
		/// </summary>
		public object this[string column]
		{
			get
			{
				if (item != null)
				{
					PropertyDescriptor property = properties.Find(column, true);
					return property != null ? property.GetValue(item) : DataAccess.GetValue(item, column);
				}
				int ordinal = GetOrdinal(column);
				return ordinal < 0 ? null : values[ordinal];
			}
			set
			{
				if (item != null)
				{
					DataAccess.SetValue(item, column, value);
					return;
				}
				int ordinal = GetOrdinal(column);
				if (ordinal < 0)
					throw new ArgumentException(column);
				values[ordinal] = value;
			}
		}

		public object this[int column]
		{
			get
			{
				if (item != null)
					return properties[column].GetValue(item);
				return values[column];
			}
			set
			{
				if (item != null)
					properties[column].SetValue(item, DataAccess.ConvertTo(value, properties[column].PropertyType));
				else
					values[column] = value;
			}
		}

		private int GetOrdinal(string column)
		{
			if (names != null)
				for (int i = 0; i < names.Length; i++)
					if (string.Equals(names[i], column, StringComparison.OrdinalIgnoreCase))
						return i;
			return -1;
		}
	}

	public class RowCollection : IEnumerable
	{
		private readonly List<Row> rows = new List<Row>();
		internal readonly AdvancedList List;

		internal RowCollection(AdvancedList list)
		{
			List = list;
		}

		public void Add(Row row)
		{
			row.Owner = this;
			rows.Add(row);
			List.RowsChanged();
		}

		public void Clear()
		{
			foreach (Row row in rows)
				row.Owner = null;
			rows.Clear();
			List.RowsChanged();
		}

		public int Count
		{
			get { return rows.Count; }
		}

		public Row this[int index]
		{
			get { return rows[index]; }
		}

		public IEnumerator GetEnumerator()
		{
			return rows.GetEnumerator();
		}

		internal int IndexOf(Row row)
		{
			return rows.IndexOf(row);
		}
	}

	/// <summary>
	/// The command LoadData runs to fill the rows.
	/// </summary>
	public class DbConnector
	{
		public IDbCommand Command { get; set; }
	}

	/// <summary>
	/// The row and cell under a point (see AdvancedList.GetCellAtPoint).
	/// </summary>
	public class CellHit
	{
		internal CellHit(int rowIndex, Cell cell)
		{
			RowIndex = rowIndex;
			Cell = cell;
		}

		public int RowIndex { get; private set; }

		public Cell Cell { get; private set; }
	}

	public class RowEventArgs : EventArgs
	{
		public RowEventArgs(Row dataRow)
		{
			DataRow = dataRow;
		}

		public Row DataRow { get; private set; }
	}

	/// <summary>
	/// ButtonClick arguments: the template cell tapped and the row it was tapped in.
	/// </summary>
	public class CellEventArgs : RowEventArgs
	{
		public CellEventArgs(Row dataRow, int rowIndex, Cell cell) : base(dataRow)
		{
			RowIndex = rowIndex;
			Cell = cell;
		}

		public int RowIndex { get; private set; }

		public Cell Cell { get; private set; }
	}

	public delegate void ButtonEventHandler(object sender, CellEventArgs e);

	public class LinkEventArgs : EventArgs
	{
		public LinkEventArgs(Row dataRow)
		{
			DataRow = dataRow;
		}

		public Row DataRow { get; private set; }
	}

	public delegate void LinkEventHandler(object sender, LinkEventArgs e);

	public class RowEnteredEventArgs : EventArgs
	{
		public RowEnteredEventArgs(Row row, int rowIndex)
		{
			Row = row;
			RowIndex = rowIndex;
		}

		public Row Row { get; private set; }

		public int RowIndex { get; private set; }
	}

	public delegate void RowEnteredEventHandler(object sender, RowEnteredEventArgs e);

	/// <summary>
	/// Raised for each row as it is bound or loaded; handlers may change its template indexes.
	/// </summary>
	public class ValidateDataArgs : EventArgs
	{
		public ValidateDataArgs(Row dataRow)
		{
			DataRow = dataRow;
		}

		public Row DataRow { get; private set; }
	}

	public delegate void ValidateDataEventHandler(object sender, ValidateDataArgs e);
}
