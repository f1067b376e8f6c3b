// Stand-in for the Renvaren toolkit's toolbar (Renvaren.Controls.CommonControls.ToolbarControl/ToolbarItem).
// Visible items are laid out left to right; a tap (press and release on the same enabled item) sets
// SelectedIndex to the item's index in Items and raises ItemEntered. The pressed image, FocusedColor and
// FocusedFont show while an item is held (and for the selected tab of a TabControl).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Renvaren.Controls.CommonControls
{
	public enum Alignment
	{
		MiddleCenter,
		AlignNear,
		Center,
		Left,
		MiddleLeft,
		MiddleRight,
		Right,
		TopLeft
	}

	public enum ToolbarItemBehaviorType
	{
		Tap,
		ActionButton,
		Button,
		Exclusive,
		Execute,
		HiLightAndClick,
		HighlightButton,
		HighlightWholeItem,
		HotBackColorTransparent,
		Immediate,
		LightUp,
		OnOff,
		PushButtonOnce,
		Selectable
	}

	public enum ToolbarItemSizeType
	{
		Small,
		ByCustomSize,
		Custom,
		CustomSize,
		Large,
		Medium
	}

	public class ToolbarControl : Control
	{
		private readonly ToolbarItemCollection items;
		private int selectedIndex = -1;
		private int itemSpacing;
		private ToolbarItem pressedItem;

		public ToolbarControl()
		{
			items = new ToolbarItemCollection(this);
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		public event EventHandler ItemEntered;

		public ToolbarItemCollection Items
		{
			get { return items; }
		}

		public int SelectedIndex
		{
			get { return selectedIndex; }
			set { selectedIndex = value; }
		}

		public int ItemSpacing
		{
			get { return itemSpacing; }
			set
			{
				itemSpacing = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Bounds of every item, Rectangle.Empty for hidden ones.
		/// </summary>
		internal Rectangle[] ItemBounds()
		{
			Rectangle[] bounds = new Rectangle[items.Count];
			int x = 0;
			for (int i = 0; i < items.Count; i++)
			{
				ToolbarItem item = items[i];
				if (!item.Visible) continue;
				Size size = item.CustomSize.IsEmpty ? new Size(Height, Height) : item.CustomSize;
				bounds[i] = new Rectangle(x, Math.Max(0, (Height - size.Height) / 2), size.Width, Math.Min(Height, size.Height));
				x += size.Width + itemSpacing;
			}
			return bounds;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle[] bounds = ItemBounds();
			for (int i = 0; i < items.Count; i++)
			{
				if (items[i].Visible) PaintItem(e.Graphics, items[i], bounds[i]);
			}
		}

		private void PaintItem(Graphics g, ToolbarItem item, Rectangle r)
		{
			bool pressed = item == pressedItem || item.Pressed;
			if (!item.BackColor.IsEmpty)
			{
				using (Brush b = new SolidBrush(item.BackColor)) g.FillRectangle(b, r);
			}
			Image image = pressed && item.ImagePressed != null ? item.ImagePressed : item.ImageDefault;
			if (image != null)
			{
				if (item.StretchImage) g.DrawImage(image, r);
				else g.DrawImage(image, r.X + (r.Width - image.Width) / 2, r.Y + (r.Height - image.Height) / 2, image.Width, image.Height);
			}
			if (!String.IsNullOrEmpty(item.Text))
			{
				Font font = (pressed ? item.FocusedFont : null) ?? item.Font ?? Font;
				Color color = !item.Enabled ? SystemColors.GrayText
					: pressed && !item.FocusedColor.IsEmpty ? item.FocusedColor
					: item.ForeColor.IsEmpty ? ForeColor : item.ForeColor;
				using (Brush b = new SolidBrush(color))
				using (StringFormat format = new StringFormat { LineAlignment = StringAlignment.Center })
				{
					switch (item.TextAlignment)
					{
						case Alignment.Left:
						case Alignment.AlignNear:
						case Alignment.MiddleLeft:
						case Alignment.TopLeft:
							format.Alignment = StringAlignment.Near;
							break;
						case Alignment.Right:
						case Alignment.MiddleRight:
							format.Alignment = StringAlignment.Far;
							break;
						default:
							format.Alignment = StringAlignment.Center;
							break;
					}
					if (item.TextAlignment == Alignment.TopLeft) format.LineAlignment = StringAlignment.Near;
					g.DrawString(item.Text, font, b, r, format);
				}
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			int index = ItemAt(e.Location);
			pressedItem = index >= 0 ? items[index] : null;
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			int index = ItemAt(e.Location);
			bool tapped = index >= 0 && items[index] == pressedItem;
			pressedItem = null;
			Invalidate();
			if (tapped) EnterItem(index);
		}

		/// <summary>
		/// What a tap on the item at index does.
		/// </summary>
		internal void EnterItem(int index)
		{
			selectedIndex = index;
			if (ItemEntered != null) ItemEntered(this, EventArgs.Empty);
		}

		private int ItemAt(Point p)
		{
			Rectangle[] bounds = ItemBounds();
			for (int i = 0; i < bounds.Length; i++)
			{
				if (items[i].Visible && items[i].Enabled && bounds[i].Contains(p)) return i;
			}
			return -1;
		}
	}

	public class ToolbarItemCollection
	{
		private readonly List<ToolbarItem> items = new List<ToolbarItem>();
		private readonly ToolbarControl owner;

		internal ToolbarItemCollection(ToolbarControl owner)
		{
			this.owner = owner;
		}

		public void Add(ToolbarItem item)
		{
			items.Add(item);
			item.Owner = owner;
			owner.Invalidate();
		}

		public int Count
		{
			get { return items.Count; }
		}

		public ToolbarItem this[int index]
		{
			get { return items[index]; }
		}
	}

	/// <summary>
	/// A toolbar or tab button: a description drawn by its ToolbarControl, not a control itself.
	/// </summary>
	public class ToolbarItem
	{
		private bool visible = true;
		private bool enabled = true;
		private string text;
		private Image imageDefault;
		private Image imagePressed;
		private bool pressed;

		internal ToolbarControl Owner { get; set; }

		public string Name { get; set; }

		public bool Visible
		{
			get { return visible; }
			set
			{
				visible = value;
				Changed();
			}
		}

		public bool Enabled
		{
			get { return enabled; }
			set
			{
				enabled = value;
				Changed();
			}
		}

		public string Text
		{
			get { return text; }
			set
			{
				text = value;
				Changed();
			}
		}

		public Image ImageDefault
		{
			get { return imageDefault; }
			set
			{
				imageDefault = value;
				Changed();
			}
		}

		public Image ImagePressed
		{
			get { return imagePressed; }
			set
			{
				imagePressed = value;
				Changed();
			}
		}

		public Image ImageDefaultVGA { get; set; }

		public Image ImagePressedVGA { get; set; }

		public Size CustomSize { get; set; }

		public ToolbarItemSizeType ItemSizeType { get; set; }

		public ToolbarItemBehaviorType ToolbarItemBehavior { get; set; }

		public bool StretchImage { get; set; }

		public Alignment TextAlignment { get; set; }

		public Color BackColor { get; set; }

		public Color ForeColor { get; set; }

		public Color FocusedColor { get; set; }

		public Font Font { get; set; }

		public Font FocusedFont { get; set; }

		/// <summary>
		/// Drawn pressed while set (the selected tab of a TabControl).
		/// </summary>
		internal bool Pressed
		{
			get { return pressed; }
			set
			{
				pressed = value;
				Changed();
			}
		}

		private void Changed()
		{
			if (Owner != null) Owner.Invalidate();
		}
	}
}
