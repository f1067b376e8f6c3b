// Stand-in for the Renvaren toolkit's tab control (Renvaren.Controls.CommonControls.TabControl/TabPage).
// The tabs are the pages' TabItems on a toolbar strip (bottom, or top with DockType Top); the selected page
// fills the rest and the others are hidden. A tab tap or a set SelectedIndex/SelectedTab selects a page and
// raises SelectedIndexChanged when the index changes. TabPage.Visible says whether the page's tab is offered
// (as the project reads it), not whether the page is on screen; TabPage.Text is its tab's text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renvaren.Controls.CommonControls
{
	public enum TabsDockType
	{
		Bottom,
		Top
	}

	public class TabControl : Control, ISupportInitialize
	{
		private readonly ToolbarControl strip = new ToolbarControl();
		private readonly TabPageCollection tabPages;
		private int selectedIndex = -1;
		private TabsDockType dockType;
		private Size toolbarSize = new Size(240, 32);

		public TabControl()
		{
			tabPages = new TabPageCollection(this);
			strip.ItemEntered += OnStripItemEntered;
			Controls.Add(strip);
		}

		public event EventHandler SelectedIndexChanged;

		public TabPageCollection TabPages
		{
			get { return tabPages; }
		}

		public int SelectedIndex
		{
			get { return selectedIndex; }
			set
			{
				if (value == selectedIndex) return;
				selectedIndex = value;
				ShowSelected();
				if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty);
			}
		}

		public TabPage SelectedTab
		{
			get { return selectedIndex >= 0 && selectedIndex < tabPages.Count ? tabPages[selectedIndex] : null; }
			set { SelectedIndex = tabPages.IndexOf(value); }
		}

		public TabsDockType DockType
		{
			get { return dockType; }
			set
			{
				dockType = value;
				PerformLayout();
			}
		}

		public Size ToolbarSize
		{
			get { return toolbarSize; }
			set
			{
				toolbarSize = value;
				PerformLayout();
			}
		}

		public Alignment ItemsAlignment { get; set; }

		public int MarginAtBegin { get; set; }

		public int TabSpacing
		{
			get { return strip.ItemSpacing; }
			set { strip.ItemSpacing = value; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		internal void PageAdded(TabPage page)
		{
			strip.Items.Add(page.TabItem);
			Controls.Add(page);
			if (selectedIndex < 0) selectedIndex = 0;
			ShowSelected();
		}

		/// <summary>
		/// On the device every control is created with its form, so the data bindings on pages not yet
		/// shown write into their objects too; the hidden pages' controls are created here for the same.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			foreach (TabPage page in tabPages)
				CreateHandles(page);
		}

		private static void CreateHandles(Control control)
		{
			if (control.Handle != IntPtr.Zero)
				foreach (Control child in control.Controls)
					CreateHandles(child);
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			int stripHeight = Math.Min(toolbarSize.Height, Height);
			Rectangle pages;
			if (dockType == TabsDockType.Top)
			{
				strip.Bounds = new Rectangle(0, 0, Width, stripHeight);
				pages = new Rectangle(0, stripHeight, Width, Height - stripHeight);
			}
			else
			{
				strip.Bounds = new Rectangle(0, Height - stripHeight, Width, stripHeight);
				pages = new Rectangle(0, 0, Width, Height - stripHeight);
			}
			foreach (TabPage page in tabPages)
				page.Bounds = pages;
		}

		protected override void OnBackColorChanged(EventArgs e)
		{
			base.OnBackColorChanged(e);
			strip.BackColor = BackColor;
		}

		private void ShowSelected()
		{
			for (int i = 0; i < tabPages.Count; i++)
			{
				tabPages[i].TabItem.Pressed = i == selectedIndex;
				tabPages[i].Shown = i == selectedIndex;
			}
		}

		private void OnStripItemEntered(object sender, EventArgs e)
		{
			SelectedIndex = strip.SelectedIndex;
		}
	}

	public class TabPageCollection : IEnumerable
	{
		private readonly List<TabPage> pages = new List<TabPage>();
		private readonly TabControl owner;

		internal TabPageCollection(TabControl owner)
		{
			this.owner = owner;
		}

		public void Add(TabPage page)
		{
			pages.Add(page);
			owner.PageAdded(page);
		}

		public int Count
		{
			get { return pages.Count; }
		}

		public TabPage this[int index]
		{
			get { return pages[index]; }
		}

		public int IndexOf(TabPage page)
		{
			return pages.IndexOf(page);
		}

		public IEnumerator GetEnumerator()
		{
			return pages.GetEnumerator();
		}
	}

	public class TabPage : Control
	{
		private readonly ToolbarItem tabItem = new ToolbarItem();

		public TabPage()
		{
			base.Visible = false;
		}

		public ToolbarItem TabItem
		{
			get { return tabItem; }
		}

		public new string Text
		{
			get { return tabItem.Text; }
			set { tabItem.Text = value; }
		}

		/// <summary>
		/// Whether the page's tab is offered.
		/// </summary>
		public new bool Visible
		{
			get { return tabItem.Visible; }
			set { tabItem.Visible = value; }
		}

		/// <summary>
		/// Whether the page is the one on screen.
		/// </summary>
		internal bool Shown
		{
			get { return base.Visible; }
			set { base.Visible = value; }
		}
	}
}
