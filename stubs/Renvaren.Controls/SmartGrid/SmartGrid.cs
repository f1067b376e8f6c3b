// Stand-in for the Renvaren mobile control toolkit's SmartGrid (namespace Renvaren.Controls.SmartGrid):
// a grid drawing one row per item of its DataSource (a BindingSource) and one cell per Column
// (DataMember of the item). ActiveRowIndex follows the source's Position; EditSelectedCell() puts
// the editing text box over the active cell and EndEdit() writes its text back to the item.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renvaren.Controls.SmartGrid
{
	public enum AutoSizeColumnMode
	{
		None,
		Fill
	}

	public enum AutoSizeColumnsMode
	{
		None,
		Fill
	}

	public enum CellEditType
	{
		TextBox,
		Custom
	}

	public enum EditMode
	{
		OnDemand,
		Never
	}

	/// <summary>
	/// A grid column showing the DataMember of each row item.
	/// </summary>
	public class Column
	{
		public Column()
		{
			Width = 100;
		}

		public AutoSizeColumnMode AutoSizeColumnMode { get; set; }

		public CellEditType CellEdit { get; set; }

		/// <summary>
		/// The editor used with CellEdit Custom (a text box).
		/// </summary>
		public Control CellEditCustomControl { get; set; }

		public string DataMember { get; set; }

		public string Name { get; set; }

		public int Width { get; set; }

		public EditMode EditMode { get; set; }
	}

	public class ColumnCollection
	{
		private readonly List<Column> columns = new List<Column>();
		private readonly SmartGrid owner;

		internal ColumnCollection(SmartGrid owner)
		{
			this.owner = owner;
		}

		public void Add(Column column)
		{
			columns.Add(column);
			owner.Invalidate();
		}

		internal int Count
		{
			get { return columns.Count; }
		}

		internal Column this[int index]
		{
			get { return columns[index]; }
		}
	}

	/// <summary>
	/// A grid row; Data is the bound item.
	/// </summary>
	public class GridRow
	{
		internal GridRow(object data)
		{
			Data = data;
		}

		public object Data { get; private set; }
	}

	public class GridRowCollection
	{
		private readonly SmartGrid owner;

		internal GridRowCollection(SmartGrid owner)
		{
			this.owner = owner;
		}

		public GridRow this[int index]
		{
			get { return new GridRow(owner.List[index]); }
		}

		public int Count
		{
			get { return owner.List.Count; }
		}
	}

	public class SmartGrid : Control
	{
		private readonly ColumnCollection columns;
		private readonly GridRowCollection rows;
		private readonly TextBox defaultEditor = new TextBox();
		private object dataSource;
		private IBindingList boundList;
		private BindingSource bindingSource;
		private int activeRow = -1;
		private int activeColumn;
		private int topRow;
		private int rowHeight = 20;
		private bool syncing;
		private TextBox editor;
		private int editRow;
		private int editColumn;

		public SmartGrid()
		{
			columns = new ColumnCollection(this);
			rows = new GridRowCollection(this);
			ColumnHeaderHeight = 20;
			ColumnHeadersVisible = true;
			defaultEditor.Visible = false;
			Controls.Add(defaultEditor);
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.Selectable, true);
		}

		public AutoSizeColumnsMode AutoSizeColumnsMode { get; set; }

		public int ColumnHeaderHeight { get; set; }

		public bool ColumnHeadersVisible { get; set; }

		public ColumnCollection Columns
		{
			get { return columns; }
		}

		public GridRowCollection Rows
		{
			get { return rows; }
		}

		public int RowHeight
		{
			get { return rowHeight; }
			set
			{
				rowHeight = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The text box that edits a cell: the active column's custom editor, or the grid's own.
		/// </summary>
		public TextBox EditingTextBox
		{
			get
			{
				Column column = columns.Count == 0 ? null : columns[Math.Max(0, Math.Min(activeColumn, columns.Count - 1))];
				TextBox custom = column == null || column.CellEdit != CellEditType.Custom ? null : column.CellEditCustomControl as TextBox;
				return custom ?? defaultEditor;
			}
		}

		/// <summary>
		/// A BindingSource (or list) whose items are the rows.
		/// </summary>
		public object DataSource
		{
			get { return dataSource; }
			set
			{
				if (boundList != null)
					boundList.ListChanged -= OnListChanged;
				if (bindingSource != null)
					bindingSource.PositionChanged -= OnPositionChanged;
				dataSource = value;
				boundList = value as IBindingList;
				bindingSource = value as BindingSource;
				if (boundList != null)
					boundList.ListChanged += OnListChanged;
				if (bindingSource != null)
					bindingSource.PositionChanged += OnPositionChanged;
				activeRow = bindingSource != null && bindingSource.Count > 0 ? bindingSource.Position : -1;
				topRow = 0;
				Invalidate();
			}
		}

		public int ActiveRowIndex
		{
			get { return activeRow; }
			set
			{
				if (value < 0 || value >= List.Count)
					value = -1;
				activeRow = value;
				if (bindingSource != null && value >= 0 && bindingSource.Position != value)
				{
					syncing = true;
					try
					{
						bindingSource.Position = value;
					}
					finally
					{
						syncing = false;
					}
				}
				EnsureVisible(value);
				Invalidate();
			}
		}

		public int ActiveColumnIndex
		{
			get { return activeColumn; }
			set
			{
				activeColumn = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Opens the editing text box over the active cell, unless its column's EditMode is Never.
		/// </summary>
		public void EditSelectedCell()
		{
			if (activeRow < 0 || activeColumn < 0 || activeColumn >= columns.Count)
				return;
			Column column = columns[activeColumn];
			if (column.EditMode == EditMode.Never)
				return;
			EndEdit();
			editor = EditingTextBox;
			if (editor.Parent != this)
				Controls.Add(editor);
			editRow = activeRow;
			editColumn = activeColumn;
			Rectangle cell = CellBounds(activeRow, activeColumn);
			editor.Bounds = new Rectangle(cell.X, cell.Y, cell.Width, Math.Max(editor.Height, cell.Height));
			editor.Text = DataAccess.Format(DataAccess.GetValue(List[activeRow], column.DataMember));
			editor.Visible = true;
			editor.BringToFront();
			editor.Focus();
		}

		/// <summary>
		/// Writes the edited text to the row item and closes the editor.
		/// </summary>
		public void EndEdit()
		{
			if (editor == null)
				return;
			TextBox box = editor;
			editor = null;
			box.Visible = false;
			IList list = List;
			if (editRow < list.Count)
				DataAccess.SetValue(list[editRow], columns[editColumn].DataMember, box.Text);
			Invalidate();
		}

		internal IList List
		{
			get { return DataAccess.GetList(dataSource); }
		}

		private int HeaderHeight
		{
			get { return ColumnHeadersVisible ? ColumnHeaderHeight : 0; }
		}

		private int[] ColumnWidths()
		{
			int[] widths = new int[columns.Count];
			int fixedWidth = 0;
			int fills = 0;
			for (int i = 0; i < columns.Count; i++)
			{
				if (AutoSizeColumnsMode == AutoSizeColumnsMode.Fill || columns[i].AutoSizeColumnMode == AutoSizeColumnMode.Fill)
					fills++;
				else
					fixedWidth += widths[i] = columns[i].Width;
			}
			for (int i = 0; i < columns.Count; i++)
				if (AutoSizeColumnsMode == AutoSizeColumnsMode.Fill || columns[i].AutoSizeColumnMode == AutoSizeColumnMode.Fill)
					widths[i] = Math.Max(0, (ClientSize.Width - fixedWidth) / fills);
			return widths;
		}

		private Rectangle CellBounds(int row, int column)
		{
			int[] widths = ColumnWidths();
			int x = 0;
			for (int i = 0; i < column; i++)
				x += widths[i];
			return new Rectangle(x, HeaderHeight + (row - topRow) * rowHeight, widths[column], rowHeight);
		}

		private void EnsureVisible(int row)
		{
			if (row < 0)
				return;
			int visible = Math.Max(1, (ClientSize.Height - HeaderHeight) / Math.Max(1, rowHeight));
			if (row < topRow)
				topRow = row;
			else if (row >= topRow + visible)
				topRow = row - visible + 1;
		}

		private void OnListChanged(object sender, ListChangedEventArgs e)
		{
			int count = List.Count;
			if (activeRow >= count)
				activeRow = count - 1;
			if (topRow >= count)
				topRow = Math.Max(0, count - 1);
			Invalidate();
		}

		private void OnPositionChanged(object sender, EventArgs e)
		{
			if (syncing)
				return;
			activeRow = bindingSource.Count > 0 ? bindingSource.Position : -1;
			EnsureVisible(activeRow);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			int[] widths = ColumnWidths();
			TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis;
			if (ColumnHeadersVisible)
			{
				int x = 0;
				for (int c = 0; c < columns.Count; c++)
				{
					Rectangle header = new Rectangle(x, 0, widths[c], ColumnHeaderHeight);
					g.FillRectangle(SystemBrushes.Control, header);
					TextRenderer.DrawText(g, columns[c].Name, Font, header, SystemColors.ControlText, flags);
					x += widths[c];
				}
			}
			IList list = List;
			for (int r = topRow; r < list.Count; r++)
			{
				int y = HeaderHeight + (r - topRow) * rowHeight;
				if (y > ClientSize.Height)
					break;
				bool active = r == activeRow;
				if (active)
					g.FillRectangle(SystemBrushes.Highlight, 0, y, ClientSize.Width, rowHeight);
				int x = 0;
				for (int c = 0; c < columns.Count; c++)
				{
					string text = DataAccess.Format(DataAccess.GetValue(list[r], columns[c].DataMember));
					TextRenderer.DrawText(g, text, Font, new Rectangle(x, y, widths[c], rowHeight), active ? SystemColors.HighlightText : ForeColor, flags);
					x += widths[c];
				}
				g.DrawLine(SystemPens.ControlDark, 0, y + rowHeight - 1, ClientSize.Width, y + rowHeight - 1);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (CanFocus)
				Focus();
			int row = e.Y < HeaderHeight ? -1 : topRow + (e.Y - HeaderHeight) / Math.Max(1, rowHeight);
			if (row >= 0 && row < List.Count)
			{
				int[] widths = ColumnWidths();
				int x = 0;
				for (int c = 0; c < widths.Length; c++)
				{
					if (e.X >= x && e.X < x + widths[c])
						activeColumn = c;
					x += widths[c];
				}
				if (editor != null && row != editRow)
					EndEdit();
				ActiveRowIndex = row;
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			topRow = Math.Max(0, Math.Min(topRow - e.Delta / 120 * 3, List.Count - 1));
			Invalidate();
			base.OnMouseWheel(e);
		}
	}
}
