// Stand-in for the Renvaren mobile control toolkit's AdvancedList row templates (namespace
// Renvaren.Controls.AdvancedList): a row template is a height, colours and a list of cells laid out
// in the row; each cell shows the row value named by its CellSource.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Renvaren.Controls.AdvancedList
{
	public enum Alignment
	{
		TopLeft,
		TopCenter,
		TopRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight
	}

	public enum SelectionMode
	{
		RowSelect
	}

	/// <summary>
	/// Binds a cell to a row column: ColumnName when given, else ColumnIndex.
	/// </summary>
	public class CellSource
	{
		public CellSource()
		{
			ColumnIndex = -1;
		}

		public string ColumnName { get; set; }

		public int ColumnIndex { get; set; }

		internal object GetValue(Row row)
		{
			if (!string.IsNullOrEmpty(ColumnName))
				return row[ColumnName];
			if (ColumnIndex >= 0)
				return row[ColumnIndex];
			return null;
		}
	}

	/// <summary>
	/// A rectangle of the row (Bounds, or Location and Size; a width or height of -1 stretches to
	/// the row) filled with BackColor. Base of the text, image and button cells.
	/// </summary>
	public class Cell
	{
		private CellSource cellSource = new CellSource();

		public Cell()
		{
			Visible = true;
			Anchor = AnchorStyles.Top | AnchorStyles.Left;
		}

		public Rectangle Bounds
		{
			get { return new Rectangle(Location, Size); }
			set
			{
				Location = value.Location;
				Size = value.Size;
			}
		}

		public Color BackColor { get; set; }

		public Color ForeColor { get; set; }

		public string DesignName { get; set; }

		public string Name { get; set; }

		public Point Location { get; set; }

		public Size Size { get; set; }

		public AnchorStyles Anchor { get; set; }

		public bool Visible { get; set; }

		public bool Selectable { get; set; }

		public CellSource CellSource
		{
			get { return cellSource; }
		}

		internal Rectangle GetBounds(Rectangle row)
		{
			int width = Size.Width < 0 ? row.Width - Location.X : Size.Width;
			int height = Size.Height < 0 ? row.Height - Location.Y : Size.Height;
			return new Rectangle(row.X + Location.X, row.Y + Location.Y, width, height);
		}

		internal virtual void Paint(Graphics g, Rectangle bounds, Row row, RowTemplate template, AdvancedList list)
		{
			if (!BackColor.IsEmpty)
				using (SolidBrush brush = new SolidBrush(BackColor))
					g.FillRectangle(brush, bounds);
		}

		internal Cell Clone()
		{
			Cell copy = (Cell)MemberwiseClone();
			copy.cellSource = new CellSource { ColumnName = cellSource.ColumnName, ColumnIndex = cellSource.ColumnIndex };
			return copy;
		}

		internal static TextFormatFlags ToFormatFlags(Alignment alignment)
		{
			TextFormatFlags flags = TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis;
			switch (alignment)
			{
				case Alignment.TopCenter: return flags | TextFormatFlags.Top | TextFormatFlags.HorizontalCenter;
				case Alignment.TopRight: return flags | TextFormatFlags.Top | TextFormatFlags.Right;
				case Alignment.MiddleLeft: return flags | TextFormatFlags.VerticalCenter | TextFormatFlags.Left;
				case Alignment.MiddleCenter: return flags | TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter;
				case Alignment.MiddleRight: return flags | TextFormatFlags.VerticalCenter | TextFormatFlags.Right;
				default: return flags | TextFormatFlags.Top | TextFormatFlags.Left;
			}
		}
	}

	/// <summary>
	/// Draws the row value as text.
	/// </summary>
	public class TextCell : Cell
	{
		public Alignment Alignment { get; set; }

		public Font TextFont { get; set; }

		public bool AutoHeight { get; set; }

		internal override void Paint(Graphics g, Rectangle bounds, Row row, RowTemplate template, AdvancedList list)
		{
			base.Paint(g, bounds, row, template, list);
			Color color = !ForeColor.IsEmpty ? ForeColor : !template.ForeColor.IsEmpty ? template.ForeColor : list.ForeColor;
			TextRenderer.DrawText(g, DataAccess.Format(CellSource.GetValue(row)), TextFont ?? list.Font, bounds, color, ToFormatFlags(Alignment));
		}
	}

	/// <summary>
	/// Draws ImageList.Images[value], the row value being an image index.
	/// </summary>
	public class ImageCell : Cell
	{
		public Alignment Alignment { get; set; }

		public ImageListEx ImageList { get; set; }

		internal override void Paint(Graphics g, Rectangle bounds, Row row, RowTemplate template, AdvancedList list)
		{
			base.Paint(g, bounds, row, template, list);
			object value = CellSource.GetValue(row);
			int index;
			if (ImageList == null || value == null || !int.TryParse(DataAccess.Format(value), out index))
				return;
			if (index >= 0 && index < ImageList.Images.Count && ImageList.Images[index] != null)
				AdvancedList.DrawImage(g, ImageList.Images[index], bounds, Alignment);
		}
	}

	/// <summary>
	/// A tappable cell drawing ImageDefault; a tap raises AdvancedList.ButtonClick.
	/// </summary>
	public class ButtonCell : Cell
	{
		public Color BorderColor { get; set; }

		public Image ImageDefault { get; set; }

		public Color PressedBackColor { get; set; }

		public Color PressedBorderColor { get; set; }

		public Alignment ImageAlignment { get; set; }

		public Color TransparentColor { get; set; }

		internal override void Paint(Graphics g, Rectangle bounds, Row row, RowTemplate template, AdvancedList list)
		{
			base.Paint(g, bounds, row, template, list);
			if (ImageDefault != null)
				AdvancedList.DrawImage(g, ImageDefault, bounds, ImageAlignment);
			if (!BorderColor.IsEmpty && BorderColor.A != 0)
				using (Pen pen = new Pen(BorderColor))
					g.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
		}
	}

	public class CellCollection
	{
		private readonly List<Cell> cells = new List<Cell>();

		public void Add(Cell cell)
		{
			cells.Add(cell);
		}

		public Cell this[int index]
		{
			get { return cells[index]; }
		}

		internal List<Cell> Items
		{
			get { return cells; }
		}
	}

	/// <summary>
	/// Layout of a row: Height, colours and the cells.
	/// </summary>
	public class RowTemplate
	{
		private CellCollection cellTemplates = new CellCollection();

		public RowTemplate()
		{
			Height = 20;
		}

		public int Height { get; set; }

		public Color ForeColor { get; set; }

		public Color BackColor { get; set; }

		public string Name { get; set; }

		public CellCollection CellTemplates
		{
			get { return cellTemplates; }
		}

		/// <summary>
		/// An independent copy, cells included.
		/// </summary>
		public RowTemplate Clone()
		{
			RowTemplate copy = (RowTemplate)MemberwiseClone();
			copy.cellTemplates = new CellCollection();
			foreach (Cell cell in cellTemplates.Items)
				copy.cellTemplates.Add(cell.Clone());
			return copy;
		}
	}

	public class RowTemplateCollection
	{
		private readonly List<RowTemplate> templates = new List<RowTemplate>();
		private readonly Control owner;

		internal RowTemplateCollection(Control owner)
		{
			this.owner = owner;
		}

		/// <summary>
		/// Adds a template and returns its index.
		/// </summary>
		public int Add(RowTemplate template)
		{
			templates.Add(template);
			owner.Invalidate();
			return templates.Count - 1;
		}

		public RowTemplate this[int index]
		{
			get { return templates[index]; }
		}

		internal int Count
		{
			get { return templates.Count; }
		}
	}
}
