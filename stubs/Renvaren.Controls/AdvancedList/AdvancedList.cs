// Stand-in for the Renvaren mobile control toolkit's AdvancedList (namespace
// Renvaren.Controls.AdvancedList): a list drawing one row per item of its DataSource, of the records
// LoadData() reads through DbConnector.Command, or of rows added to DataRows, each row laid out by
// a RowTemplate. A tap selects the row (moving a bound BindingSource's Position) and raises
// ButtonClick on a button cell and RowEntered; Up/Down move the selection with KeyNavigation.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Renvaren.Controls.AdvancedList
{
	public class AdvancedList : Control
	{
		private const int DefaultRowHeight = 20;
		private const int DragThreshold = 8;

		private readonly RowCollection rows;
		private readonly RowTemplateCollection templates;
		private readonly DbConnector dbConnector = new DbConnector();
		private object dataSource;
		private IBindingList boundList;
		private BindingSource bindingSource;
		private int activeRow = -1;
		private int topRow;
		private int updateCount;
		private bool syncing;
		private int pressRow = -1;
		private Cell pressCell;
		private Point pressPoint;
		private int pressTop;
		private bool dragging;

		public AdvancedList()
		{
			rows = new RowCollection(this);
			templates = new RowTemplateCollection(this);
			GridLines = true;
			SelectedTemplateIndex = -1;
			BackColor = SystemColors.Window;
			ForeColor = SystemColors.WindowText;
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.Selectable, true);
		}

		public event ButtonEventHandler ButtonClick;

		public event LinkEventHandler LinkClick;

		public event RowEnteredEventHandler RowEntered;

		public event ValidateDataEventHandler ValidateData;

		public bool GridLines { get; set; }

		public Color GridColor { get; set; }

		public bool TouchScrolling { get; set; }

		public bool KeyNavigation { get; set; }

		public bool ShowScrollbar { get; set; }

		public bool AutoSelectRow { get; set; }

		public SelectionMode SelectionMode { get; set; }

		public bool MultiSelect { get; set; }

		/// <summary>
		/// Template of rows that are bound or loaded.
		/// </summary>
		public int TemplateIndex { get; set; }

		/// <summary>
		/// Template of bound or loaded rows while selected (-1: their TemplateIndex).
		/// </summary>
		public int SelectedTemplateIndex { get; set; }

		public RowTemplateCollection Templates
		{
			get { return templates; }
		}

		public RowCollection DataRows
		{
			get { return rows; }
		}

		public DbConnector DbConnector
		{
			get { return dbConnector; }
		}

		/// <summary>
		/// A BindingSource, list or list source (result set) whose items become the rows; the list
		/// follows the source's changes and, for a BindingSource, its Position.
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
				Rebind(false);
			}
		}

		public int ActiveRowIndex
		{
			get { return activeRow; }
			set
			{
				if (value < 0 || value >= rows.Count)
					value = -1;
				activeRow = value;
				if (bindingSource != null && value >= 0 && value < bindingSource.Count && bindingSource.Position != value)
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
				Repaint();
			}
		}

		public Row SelectedRow
		{
			get { return activeRow >= 0 ? rows[activeRow] : null; }
			set { ActiveRowIndex = value == null ? -1 : value.Index; }
		}

		/// <summary>
		/// Replaces the rows by the records of DbConnector.Command, addressable by column name.
		/// </summary>
		public void LoadData()
		{
			BeginUpdate();
			try
			{
				rows.Clear();
				using (IDataReader reader = dbConnector.Command.ExecuteReader())
				{
					string[] names = new string[reader.FieldCount];
					for (int i = 0; i < names.Length; i++)
						names[i] = reader.GetName(i);
					while (reader.Read())
						AddRow(new Row(reader, names));
				}
			}
			finally
			{
				EndUpdate();
			}
		}

		public void BeginUpdate()
		{
			updateCount++;
		}

		public void EndUpdate()
		{
			if (updateCount > 0)
				updateCount--;
			Repaint();
		}

		/// <summary>
		/// Scrolls the row into view.
		/// </summary>
		public void EnsureVisible(int rowIndex)
		{
			if (rowIndex < 0 || rowIndex >= rows.Count)
				return;
			if (rowIndex < topRow)
				topRow = rowIndex;
			else
			{
				while (topRow < rowIndex && RowTop(rowIndex) + GetRowHeight(rowIndex) > ClientSize.Height)
					topRow++;
			}
			Repaint();
		}

		/// <summary>
		/// The row and cell under a point, or null when no row is there.
		/// </summary>
		public CellHit GetCellAtPoint(Point p)
		{
			int y = 0;
			for (int i = topRow; i < rows.Count && y < ClientSize.Height; i++)
			{
				int height = GetRowHeight(i);
				if (p.Y >= y && p.Y < y + height)
				{
					Rectangle bounds = new Rectangle(0, y, ClientSize.Width, height);
					RowTemplate template = GetTemplate(i);
					Cell found = null;
					if (template != null)
						foreach (Cell cell in template.CellTemplates.Items)
							if (cell.Visible && cell.GetBounds(bounds).Contains(p))
								found = cell;
					return new CellHit(i, found);
				}
				y += height;
			}
			return null;
		}

		internal void RowsChanged()
		{
			if (activeRow >= rows.Count)
				activeRow = -1;
			if (topRow >= rows.Count)
				topRow = Math.Max(0, rows.Count - 1);
			Repaint();
		}

		protected virtual void OnButtonClick(CellEventArgs e)
		{
			if (ButtonClick != null)
				ButtonClick(this, e);
		}

		protected virtual void OnRowEntered(RowEnteredEventArgs e)
		{
			if (RowEntered != null)
				RowEntered(this, e);
		}

		protected virtual void OnValidateData(ValidateDataArgs e)
		{
			if (ValidateData != null)
				ValidateData(this, e);
		}

		private void AddRow(Row row)
		{
			row.TemplateIndex = TemplateIndex;
			row.SelectedTemplateIndex = SelectedTemplateIndex;
			rows.Add(row);
			OnValidateData(new ValidateDataArgs(row));
		}

		private void Rebind(bool keepActive)
		{
			int active = activeRow;
			BeginUpdate();
			try
			{
				rows.Clear();
				if (dataSource != null)
				{
					PropertyDescriptorCollection properties = DataAccess.GetProperties(dataSource);
					foreach (object item in DataAccess.GetList(dataSource))
						AddRow(new Row(item, properties));
				}
				activeRow = keepActive && active < rows.Count ? active : -1;
			}
			finally
			{
				EndUpdate();
			}
		}

		private void OnListChanged(object sender, ListChangedEventArgs e)
		{
			if (e.ListChangedType == ListChangedType.ItemChanged)
				Repaint();
			else
				Rebind(true);
		}

		private void OnPositionChanged(object sender, EventArgs e)
		{
			if (syncing)
				return;
			int position = bindingSource.Position;
			activeRow = position >= 0 && position < rows.Count ? position : -1;
			Repaint();
		}

		private void Repaint()
		{
			if (updateCount == 0)
				Invalidate();
		}

		private RowTemplate GetTemplate(int rowIndex)
		{
			if (templates.Count == 0)
				return null;
			Row row = rows[rowIndex];
			int index = row.TemplateIndex;
			if (rowIndex == activeRow && row.SelectedTemplateIndex >= 0)
				index = row.SelectedTemplateIndex;
			if (index < 0 || index >= templates.Count)
				index = TemplateIndex >= 0 && TemplateIndex < templates.Count ? TemplateIndex : 0;
			return templates[index];
		}

		private int GetRowHeight(int rowIndex)
		{
			RowTemplate template = GetTemplate(rowIndex);
			return template == null || template.Height <= 0 ? DefaultRowHeight : template.Height;
		}

		private int RowTop(int rowIndex)
		{
			int y = 0;
			for (int i = topRow; i < rowIndex; i++)
				y += GetRowHeight(i);
			return y;
		}

		private void ScrollTo(int top)
		{
			top = Math.Max(0, Math.Min(top, rows.Count - 1));
			if (top != topRow)
			{
				topRow = top;
				Repaint();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			int y = 0;
			for (int i = topRow; i < rows.Count && y < ClientSize.Height; i++)
			{
				RowTemplate template = GetTemplate(i);
				int height = GetRowHeight(i);
				Rectangle bounds = new Rectangle(0, y, ClientSize.Width, height);
				if (template != null)
				{
					if (!template.BackColor.IsEmpty)
						using (SolidBrush brush = new SolidBrush(template.BackColor))
							g.FillRectangle(brush, bounds);
					foreach (Cell cell in template.CellTemplates.Items)
						if (cell.Visible)
							cell.Paint(g, cell.GetBounds(bounds), rows[i], template, this);
				}
				if (i == activeRow && (rows[i].SelectedTemplateIndex < 0 || rows[i].SelectedTemplateIndex == rows[i].TemplateIndex))
				{
					// Without a template of its own the selected row is framed.
					using (Pen pen = new Pen(SystemColors.Highlight, 2))
						g.DrawRectangle(pen, 1, y + 1, ClientSize.Width - 2, height - 2);
				}
				if (GridLines && !GridColor.IsEmpty)
					using (Pen pen = new Pen(GridColor))
						g.DrawLine(pen, 0, y + height - 1, ClientSize.Width, y + height - 1);
				y += height;
			}
		}

		internal static void DrawImage(Graphics g, Image image, Rectangle bounds, Alignment alignment)
		{
			int x = bounds.X;
			int y = bounds.Y;
			switch (alignment)
			{
				case Alignment.TopCenter:
				case Alignment.MiddleCenter:
					x += (bounds.Width - image.Width) / 2;
					break;
				case Alignment.TopRight:
				case Alignment.MiddleRight:
					x += bounds.Width - image.Width;
					break;
			}
			if (alignment == Alignment.MiddleLeft || alignment == Alignment.MiddleCenter || alignment == Alignment.MiddleRight)
				y += (bounds.Height - image.Height) / 2;
			g.DrawImage(image, x, y, image.Width, image.Height);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Enter:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled || rows.Count == 0)
				return;
			if (KeyNavigation && e.KeyCode == Keys.Down)
			{
				ActiveRowIndex = Math.Min(activeRow + 1, rows.Count - 1);
				EnsureVisible(activeRow);
				e.Handled = true;
			}
			else if (KeyNavigation && e.KeyCode == Keys.Up)
			{
				ActiveRowIndex = Math.Max(activeRow - 1, 0);
				EnsureVisible(activeRow);
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Enter && activeRow >= 0)
			{
				OnRowEntered(new RowEnteredEventArgs(rows[activeRow], activeRow));
				e.Handled = true;
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (CanFocus)
				Focus();
			pressPoint = e.Location;
			pressTop = topRow;
			dragging = false;
			CellHit hit = e.Button == MouseButtons.Left ? GetCellAtPoint(e.Location) : null;
			pressRow = hit == null ? -1 : hit.RowIndex;
			pressCell = hit == null ? null : hit.Cell;
			if (hit != null)
				ActiveRowIndex = hit.RowIndex;
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && TouchScrolling && rows.Count > 0)
			{
				int dy = e.Y - pressPoint.Y;
				if (dragging || Math.Abs(dy) > DragThreshold)
				{
					dragging = true;
					ScrollTo(pressTop - dy / GetRowHeight(topRow));
				}
			}
			base.OnMouseMove(e);
		}

		/// <summary>
		/// A tap released on the row it started on, still active, raises ButtonClick (on a button
		/// cell) and RowEntered before the MouseUp event.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (!dragging && e.Button == MouseButtons.Left && pressRow >= 0 && pressRow < rows.Count)
			{
				CellHit hit = GetCellAtPoint(e.Location);
				if (hit != null && hit.RowIndex == pressRow && activeRow == pressRow)
				{
					int index = pressRow;
					Row row = rows[index];
					if (hit.Cell is ButtonCell && hit.Cell == pressCell)
						OnButtonClick(new CellEventArgs(row, index, hit.Cell));
					OnRowEntered(new RowEnteredEventArgs(row, index));
				}
			}
			pressRow = -1;
			pressCell = null;
			dragging = false;
			base.OnMouseUp(e);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			ScrollTo(topRow - e.Delta / 120 * 3);
			base.OnMouseWheel(e);
		}
	}
}
