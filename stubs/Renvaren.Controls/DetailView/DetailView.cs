// Stand-in for the Renvaren mobile control toolkit's DetailView (namespace
// Renvaren.Controls.DetailView): a form-like editor showing its Items one per line (label and
// editor), paged by ItemPageBreak items, each of which ends and names the page of the items before
// it. Each item's DataMember names a property of the current object of DataSource (a
// BindingSource); the item shows it and writes edits back to it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Renvaren.Controls.DetailView
{
	public class DetailView : Control
	{
		private const int DefaultPagerHeight = 24;

		private readonly Panel body = new Panel();
		private readonly FlowLayoutPanel pager = new FlowLayoutPanel();
		private readonly ItemCollection items;
		private readonly PageCollection pages;
		private object dataSource;
		private BindingSource bindingSource;
		private Item selectedItem;
		private int currentPage;
		private bool loading;
		private bool layingOut;
		private int pagerHeight = DefaultPagerHeight;

		public DetailView()
		{
			items = new ItemCollection(this);
			pages = new PageCollection(this);
			LabelWidth = 33;
			body.AutoScroll = true;
			body.Dock = DockStyle.Fill;
			body.Resize += delegate { LayoutItems(); };
			pager.Dock = DockStyle.Bottom;
			pager.Height = pagerHeight;
			// page buttons that don't fit beside each other take further rows
			pager.AutoSize = true;
			pager.Visible = false;
			Controls.Add(body);
			Controls.Add(pager);
		}

		public event ItemEventHandler ItemChanged;

		public event ItemEventHandler ItemClick;

		public event ItemEventHandler ItemGotFocus;

		public event ItemEventHandler ItemLostFocus;

		public event ItemValidatingEventHandler ItemValidating;

		public ItemCollection Items
		{
			get { return items; }
		}

		public PageCollection Pages
		{
			get { return pages; }
		}

		/// <summary>
		/// A BindingSource whose Current object the items show and edit; null unbinds.
		/// </summary>
		public object DataSource
		{
			get { return dataSource; }
			set
			{
				if (bindingSource != null)
				{
					bindingSource.CurrentItemChanged -= OnCurrentItemChanged;
					bindingSource.ListChanged -= OnCurrentItemChanged;
				}
				dataSource = value;
				bindingSource = value as BindingSource;
				if (bindingSource != null)
				{
					// Mono's BindingSource does not raise CurrentItemChanged when the current
					// object's properties change, only ListChanged.
					bindingSource.CurrentItemChanged += OnCurrentItemChanged;
					bindingSource.ListChanged += OnCurrentItemChanged;
				}
				RefreshValues();
			}
		}

		/// <summary>
		/// The item last tapped or focused.
		/// </summary>
		public Item SelectedItem
		{
			get { return selectedItem; }
		}

		public int CurrentPageIndex
		{
			get { return currentPage; }
			set
			{
				currentPage = value;
				LayoutItems();
			}
		}

		public AutoValidate AutoValidate { get; set; }

		public Color DisabledForeColor { get; set; }

		/// <summary>
		/// The labels' width in percent of the view's width (an item's own LabelWidth is in pixels).
		/// </summary>
		public int LabelWidth { get; set; }

		public int PagerHeight
		{
			get { return pagerHeight; }
			set
			{
				pagerHeight = value;
				pager.Height = value;
			}
		}

		public RenvarenPagesLocation PagesLocation { get; set; }

		public RenvarenPageStyle PagingStyle { get; set; }

		public bool TouchScrolling { get; set; }

		public bool UseClickVisualize { get; set; }

		public bool KeyNavigation { get; set; }

		public bool KeyTabNavigation { get; set; }

		public void NextPage()
		{
			for (int i = currentPage + 1; i < pages.Count; i++)
				if (pages[i].Visible)
				{
					CurrentPageIndex = i;
					return;
				}
		}

		public void PreviousPage()
		{
			for (int i = currentPage - 1; i >= 0; i--)
				if (pages[i].Visible)
				{
					CurrentPageIndex = i;
					return;
				}
		}

		/// <summary>
		/// Empties the editors of the items that are not bound.
		/// </summary>
		public void ClearContents()
		{
			loading = true;
			try
			{
				foreach (Item item in items.List)
					if (string.IsNullOrEmpty(item.DataMember))
						item.Clear();
			}
			finally
			{
				loading = false;
			}
		}

		/// <summary>
		/// Enables or disables all items.
		/// </summary>
		public void EnableControls(bool enable)
		{
			foreach (Item item in items.List)
				item.Enabled = enable;
		}

		/// <summary>
		/// Ends the edit in progress: the focused editor is left (committing its value) and open
		/// drop-downs close.
		/// </summary>
		public void HideActiveControl()
		{
			foreach (Item item in items.List)
				item.CloseEditor();
			if (body.ContainsFocus)
			{
				SetStyle(ControlStyles.Selectable, true);
				Focus();
			}
		}

		internal bool Loading
		{
			get { return loading; }
		}

		/// <summary>
		/// The bound object; null while the BindingSource's position is outside its list (Mono's
		/// BindingSource raises ListChanged for a new list before its position follows it).
		/// </summary>
		internal object Current
		{
			get
			{
				if (bindingSource == null)
					return dataSource;
				return bindingSource.Position >= 0 && bindingSource.Position < bindingSource.Count ? bindingSource.Current : null;
			}
		}

		internal void ItemAdded(Item item)
		{
			// a page break shows in the pager only
			if (!(item is ItemPageBreak))
				body.Controls.Add(item.LabelControl);
			if (item.Control != null)
				body.Controls.Add(item.Control);
			if (dataSource != null)
				RefreshItem(item);
			LayoutItems();
		}

		/// <summary>
		/// Shows the current object's values in the bound items.
		/// </summary>
		internal void RefreshValues()
		{
			foreach (Item item in items.List)
				RefreshItem(item);
		}

		internal void RefreshItem(Item item)
		{
			if (string.IsNullOrEmpty(item.DataMember))
				return;
			object current = Current;
			loading = true;
			try
			{
				// Without a current object the editors are emptied (and ItemValidating not raised).
				if (current == null)
					item.Clear();
				else
					item.ShowValue(DataAccess.GetValue(current, item.DataMember));
			}
			finally
			{
				loading = false;
			}
		}

		/// <summary>
		/// Writes an edited value to the current object and raises ItemChanged; a value the property
		/// cannot take is dropped and the stored value shown again.
		/// </summary>
		internal void Commit(Item item, object value)
		{
			if (loading)
				return;
			object current = Current;
			if (current != null && !string.IsNullOrEmpty(item.DataMember))
			{
				try
				{
					DataAccess.SetValue(current, item.DataMember, value);
				}
				catch (Exception e)
				{
					if (!(e is FormatException || e is InvalidCastException || e is OverflowException || e is ArgumentException))
						throw;
				}
				RefreshItem(item);
			}
			OnItemChanged(new ItemEventArgs(item, items.IndexOf(item)));
		}

		/// <summary>
		/// Raises ItemValidating for the text an item is about to show; returns the text to show.
		/// </summary>
		internal string Validate(Item item, string text)
		{
			if (ItemValidating == null)
				return text;
			ValidatingEventArgs e = new ValidatingEventArgs(item, text);
			ItemValidating(this, e);
			return e.NewText;
		}

		internal void OnItemClicked(Item item)
		{
			selectedItem = item;
			if (ItemClick != null)
				ItemClick(this, new ItemEventArgs(item, items.IndexOf(item)));
		}

		internal void OnItemFocused(Item item, bool focused)
		{
			if (focused)
				selectedItem = item;
			ItemEventHandler handler = focused ? ItemGotFocus : ItemLostFocus;
			if (handler != null)
				handler(this, new ItemEventArgs(item, items.IndexOf(item)));
		}

		protected virtual void OnItemChanged(ItemEventArgs e)
		{
			if (ItemChanged != null)
				ItemChanged(this, e);
		}

		/// <summary>
		/// Places the items of the current page one below the other and fills the pager.
		/// </summary>
		internal void LayoutItems()
		{
			if (layingOut)
				return;
			layingOut = true;
			body.SuspendLayout();
			try
			{
				int width = body.ClientSize.Width;
				// items that run below the body bring its vertical scroll bar: they then take the width beside it
				if (PlaceItems(width) > body.ClientSize.Height && width == body.Width)
					PlaceItems(width - SystemInformation.VerticalScrollBarWidth);
				LayoutPager();
			}
			finally
			{
				body.ResumeLayout();
				layingOut = false;
			}
		}

		/// <summary>
		/// Places the shown items one below the other in the given width; returns the bottom of the last.
		/// </summary>
		private int PlaceItems(int width)
		{
			int y = body.AutoScrollPosition.Y;
			int page = 0;
			bool paged = pages.Count > 0;
			foreach (Item item in items.List)
			{
				if (item is ItemPageBreak)
				{
					page++;
					continue;
				}
				bool shown = item.Visible && (!paged || Math.Min(page, pages.Count - 1) == currentPage);
				Control editor = item.Control;
				item.LabelControl.Visible = shown;
				if (editor != null)
					editor.Visible = shown;
				if (!shown)
					continue;
				int height = item.Height > 0 ? item.Height : Item.DefaultHeight;
				if (editor != null && (item.Style == RenvarenItemStyle.LabelTop || item.Style == RenvarenItemStyle.LabelUnderneath))
				{
					// the label has a line of its own, above or under the editor
					int labelHeight = item.LabelHeight > 0 ? item.LabelHeight : height;
					bool top = item.Style == RenvarenItemStyle.LabelTop;
					item.LabelControl.Bounds = new Rectangle(0, top ? y : y + height, width, labelHeight);
					editor.Bounds = new Rectangle(0, top ? y + labelHeight : y, item.ItemWidth > 0 ? Math.Min(item.ItemWidth, width) : width, height);
					y += labelHeight + height;
					continue;
				}
				int labelWidth = string.IsNullOrEmpty(item.Label) && editor != null ? 0 : item.LabelWidth > 0 ? item.LabelWidth : LabelWidth * width / 100;
				if (editor == null)
					labelWidth = width;
				item.LabelControl.Bounds = new Rectangle(0, y, labelWidth, height);
				if (editor != null)
				{
					int editorWidth = item.ItemWidth > 0 ? Math.Min(item.ItemWidth, width - labelWidth) : width - labelWidth;
					editor.Bounds = new Rectangle(labelWidth, y, Math.Max(editorWidth, 0), height);
				}
				y += height;
			}
			return y - body.AutoScrollPosition.Y;
		}

		private void LayoutPager()
		{
			pager.Controls.Clear();
			pager.Visible = pages.Count > 0;
			for (int i = 0; i < pages.Count; i++)
			{
				if (!pages[i].Visible)
					continue;
				ItemPageBreak page = pages[i];
				Button button = new Button();
				button.Text = page.Text;
				button.AutoSize = true;
				button.AutoSizeMode = AutoSizeMode.GrowAndShrink;
				button.Height = pagerHeight - 2;
				button.FlatStyle = FlatStyle.Flat;
				if (!page.TextForeColor.IsEmpty)
					button.ForeColor = page.TextForeColor;
				if (i == currentPage)
					button.Font = new Font(Font, FontStyle.Bold);
				int index = i;
				button.Click += delegate { CurrentPageIndex = index; };
				pager.Controls.Add(button);
			}
		}

		private void OnCurrentItemChanged(object sender, EventArgs e)
		{
			RefreshValues();
		}
	}

	public class ItemCollection
	{
		private readonly List<Item> items = new List<Item>();
		private readonly DetailView owner;

		internal ItemCollection(DetailView owner)
		{
			this.owner = owner;
		}

		public void Add(Item item)
		{
			item.Owner = owner;
			items.Add(item);
			owner.ItemAdded(item);
		}

		public Item this[int index]
		{
			get { return items[index]; }
		}

		internal List<Item> List
		{
			get { return items; }
		}

		internal int IndexOf(Item item)
		{
			return items.IndexOf(item);
		}
	}

	/// <summary>
	/// The ItemPageBreak items of a DetailView, in order.
	/// </summary>
	public class PageCollection
	{
		private readonly DetailView owner;

		internal PageCollection(DetailView owner)
		{
			this.owner = owner;
		}

		public ItemPageBreak this[int index]
		{
			get { return GetPages()[index]; }
		}

		internal int Count
		{
			get { return GetPages().Count; }
		}

		internal int IndexOf(ItemPageBreak page)
		{
			return GetPages().IndexOf(page);
		}

		private List<ItemPageBreak> GetPages()
		{
			List<ItemPageBreak> pages = new List<ItemPageBreak>();
			for (int i = 0; owner.Items.List.Count > i; i++)
			{
				ItemPageBreak page = owner.Items[i] as ItemPageBreak;
				if (page != null)
					pages.Add(page);
			}
			return pages;
		}
	}

	public class ItemEventArgs : EventArgs
	{
		public ItemEventArgs(Item item, int index)
		{
			this.item = item;
			Index = index;
		}

		public Item item { get; private set; }

		public int Index { get; private set; }
	}

	public delegate void ItemEventHandler(object sender, ItemEventArgs e);

	/// <summary>
	/// ItemValidating arguments: the item and the text it is about to show, which handlers may
	/// replace.
	/// </summary>
	public class ValidatingEventArgs : EventArgs
	{
		public ValidatingEventArgs(Item item, string newText)
		{
			this.item = item;
			NewText = newText;
		}

		public Item item { get; private set; }

		public string NewText { get; set; }
	}

	public delegate void ItemValidatingEventHandler(object sender, ValidatingEventArgs e);

	public enum ErrorBackground
	{
		ControlBackColor
	}

	public enum ItemBorder
	{
		None,
		Bottom,
		Flat
	}

	public enum RenvarenCheckBoxLocation
	{
		Left
	}

	public enum RenvarenComboBoxStyle
	{
		DropDownList
	}

	public enum RenvarenDateTimePickerStyle
	{
		Date,
		DateTimePicker
	}

	public enum RenvarenItemStyle
	{
		Normal,
		Flat,
		LabelTop,
		LabelUnderneath
	}

	public enum RenvarenPageStyle
	{
		Tabs,
		Buttons,
		Labeled
	}

	public enum RenvarenPagesLocation
	{
		Bottom
	}

	public enum RoundedCornerStyles
	{
		TopLeft,
		TopRight
	}

	public enum VerticalAlignment
	{
		Bottom,
		Center,
		Middle
	}
}
