// Stand-in for the Renvaren mobile control toolkit's AdvancedComboBox and TouchComboBox (namespace
// Renvaren.Controls.AdvancedComboBox): a drop-down list (a WinForms ComboBox inside) filled from
// DataSource, showing DisplayMember and valued by ValueMember; SelectedValue/SelectedIndex follow
// the selection and can be bound through DataBindings. The row templates are kept but the list shows
// the DisplayMember text.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renvaren.Controls.AdvancedComboBox
{
	public class AdvancedComboBox : Control
	{
		private readonly ComboBox combo = new ComboBox();
		private readonly ComboItemCollection items;
		private object dataSource;
		private IBindingList boundList;
		private string displayMember;
		private string valueMember;
		private bool filling;

		public AdvancedComboBox()
		{
			items = new ComboItemCollection(combo);
			combo.DropDownStyle = ComboBoxStyle.DropDownList;
			combo.Dock = DockStyle.Fill;
			combo.SelectedIndexChanged += OnComboSelectedIndexChanged;
			combo.Click += delegate { OnClick(EventArgs.Empty); };
			Controls.Add(combo);
		}

		public event EventHandler SelectedIndexChanged;

		public event EventHandler SelectedValueChanged;

		/// <summary>
		/// The rows of the list: a BindingSource, list or list source (result set).
		/// </summary>
		public object DataSource
		{
			get { return dataSource; }
			set
			{
				if (boundList != null)
					boundList.ListChanged -= OnListChanged;
				dataSource = value;
				boundList = value as IBindingList;
				if (boundList != null)
					boundList.ListChanged += OnListChanged;
				Fill();
			}
		}

		public string DisplayMember
		{
			get { return displayMember; }
			set
			{
				displayMember = value;
				Fill();
			}
		}

		public string ValueMember
		{
			get { return valueMember; }
			set
			{
				valueMember = value;
				Fill();
			}
		}

		public ComboItemCollection Items
		{
			get { return items; }
		}

		public int SelectedIndex
		{
			get { return combo.SelectedIndex; }
			set { combo.SelectedIndex = value; }
		}

		/// <summary>
		/// ValueMember value of the selected row (null when none); setting it selects the row with
		/// that value, or none.
		/// </summary>
		public object SelectedValue
		{
			get
			{
				ListEntry entry = combo.SelectedItem as ListEntry;
				return entry == null ? null : entry.Value;
			}
			set { combo.SelectedIndex = IndexOfValue(value); }
		}

		/// <summary>
		/// Closes the open drop-down.
		/// </summary>
		public void Close()
		{
			combo.DroppedDown = false;
		}

		internal bool DroppedDown
		{
			get { return combo.DroppedDown; }
			set { combo.DroppedDown = value; }
		}

		internal ComboBox Inner
		{
			get { return combo; }
		}

		internal int IndexOfValue(object value)
		{
			for (int i = 0; i < combo.Items.Count; i++)
				if (DataAccess.ValueEquals(((ListEntry)combo.Items[i]).Value, value))
					return i;
			return -1;
		}

		protected virtual void OnSelectedIndexChanged(EventArgs e)
		{
			if (SelectedIndexChanged != null)
				SelectedIndexChanged(this, e);
			if (SelectedValueChanged != null)
				SelectedValueChanged(this, e);
		}

		private void Fill()
		{
			object selected = SelectedValue;
			filling = true;
			try
			{
				combo.BeginUpdate();
				combo.Items.Clear();
				if (dataSource != null)
					combo.Items.AddRange(ListEntry.FromDataSource(dataSource, displayMember, valueMember));
				combo.SelectedIndex = selected == null ? -1 : IndexOfValue(selected);
				combo.EndUpdate();
			}
			finally
			{
				filling = false;
			}
		}

		private void OnListChanged(object sender, ListChangedEventArgs e)
		{
			Fill();
		}

		private void OnComboSelectedIndexChanged(object sender, EventArgs e)
		{
			if (!filling)
				OnSelectedIndexChanged(e);
		}
	}

	/// <summary>
	/// The touch-styled combo box.
	/// </summary>
	public class TouchComboBox : AdvancedComboBox
	{
		public int ArrowBoxArrowSize { get; set; }

		public int ArrowBoxWidth { get; set; }

		public bool BorderShadow { get; set; }

		public RenvarenBorderStyle BorderStyle { get; set; }

		public bool CancelButtonVisible { get; set; }

		public Font FontDropDownList { get; set; }

		public bool FullScreenList { get; set; }

		public int ItemHeight { get; set; }
	}

	public class ComboItemCollection
	{
		private readonly ComboBox combo;

		internal ComboItemCollection(ComboBox combo)
		{
			this.combo = combo;
		}

		public int Count
		{
			get { return combo.Items.Count; }
		}
	}

	/// <summary>
	/// Binds a template cell to a column of the list rows.
	/// </summary>
	public class CellSource
	{
		public int ColumnIndex { get; set; }
	}

	public class Cell
	{
		private readonly CellSource cellSource = new CellSource();

		public CellSource CellSource
		{
			get { return cellSource; }
		}

		public string DesignName { get; set; }

		public Point Location { get; set; }

		public Size Size { get; set; }

		public bool Selectable { get; set; }

		public Font TextFont { get; set; }

		public Color BackColor { get; set; }
	}

	public class TextCell : Cell
	{
	}

	public class ComboCellCollection
	{
		private readonly List<Cell> cells = new List<Cell>();

		public void Add(Cell cell)
		{
			cells.Add(cell);
		}
	}

	/// <summary>
	/// Layout of a drop-down row.
	/// </summary>
	public class ItemTemplate
	{
		private readonly ComboCellCollection cellTemplates = new ComboCellCollection();

		public ComboCellCollection CellTemplates
		{
			get { return cellTemplates; }
		}

		public int Height { get; set; }

		public string Name { get; set; }
	}
}
