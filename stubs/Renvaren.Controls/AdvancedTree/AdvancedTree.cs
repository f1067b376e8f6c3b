// Stand-in for the Renvaren mobile control toolkit's AdvancedTree (namespace
// Renvaren.Controls.AdvancedTree): a tree drawing its Nodes with NodeTemplates, one row per shown
// node. A tap on the +/- box expands or collapses (Expand raises BeforeExpand, where children are
// loaded on demand); a tap on a node selects it and raises ButtonClick on a button cell, else
// CellClick. EnsureVisible(node, true) scrolls a node to the top (letter-bar navigation).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Renvaren.Controls.AdvancedTree
{
	public class AdvancedTree : Control
	{
		private const int DefaultRowHeight = 20;
		private const int DragThreshold = 8;

		private readonly NodeCollection nodes;
		private readonly NodeTemplateCollection templates = new NodeTemplateCollection();
		private Node selectedNode;
		private int topRow;
		private int updateCount;
		private Node pressNode;
		private Point pressPoint;
		private int pressTop;
		private bool dragging;

		public AdvancedTree()
		{
			nodes = new NodeCollection(null, this);
			LevelIndentation = 16;
			PlusMinusSize = new Size(12, 12);
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.Selectable, true);
		}

		public event ButtonEventHandler ButtonClick;

		public event NodeCancelEventHandler BeforeExpand;

		public event CellEventHandler CellClick;

		public event NodeAddingEventHandler NodeAdding;

		public NodeCollection Nodes
		{
			get { return nodes; }
		}

		public NodeTemplateCollection Templates
		{
			get { return templates; }
		}

		public Node SelectedNode
		{
			get { return selectedNode; }
			set
			{
				selectedNode = value;
				Repaint();
			}
		}

		public Color GridColor { get; set; }

		public bool KeyNavigation { get; set; }

		public int LevelIndentation { get; set; }

		public Size PlusMinusSize { get; set; }

		public Renvaren.Controls.ScrollBar.VScrollBar ScrollBar { get; set; }

		public int ScrollbarWidth { get; set; }

		public bool TouchScrolling { get; set; }

		public SelectionMode SelectionMode { get; set; }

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
		/// Number of top-level nodes, or of all nodes with includeSubTrees.
		/// </summary>
		public int GetNodeCount(bool includeSubTrees)
		{
			return includeSubTrees ? CountAll(nodes) : nodes.Count;
		}

		/// <summary>
		/// True when the node's row is wholly on screen.
		/// </summary>
		public bool IsVisible(Node node)
		{
			List<Node> rows = GetRows();
			int index = rows.IndexOf(node);
			return index >= topRow && RowTop(rows, index) + GetRowHeight(node) <= ClientSize.Height;
		}

		/// <summary>
		/// Expands the node's parents and scrolls it into view; with top it becomes the first row.
		/// </summary>
		public void EnsureVisible(Node node, bool top)
		{
			for (Node parent = node.Parent; parent != null; parent = parent.Parent)
				if (!parent.IsExpanded)
					parent.Expand();
			List<Node> rows = GetRows();
			int index = rows.IndexOf(node);
			if (index < 0)
				return;
			if (top || index < topRow)
				topRow = index;
			else
				while (topRow < index && RowTop(rows, index) + GetRowHeight(node) > ClientSize.Height)
					topRow++;
			Repaint();
		}

		internal void RaiseBeforeExpand(NodeCancelEventArgs e)
		{
			if (BeforeExpand != null)
				BeforeExpand(this, e);
		}

		internal void RaiseNodeAdding(NodeAddingEventArgs e)
		{
			if (NodeAdding != null)
				NodeAdding(this, e);
		}

		internal void NodesChanged()
		{
			if (selectedNode != null && selectedNode.Tree != this)
				selectedNode = null;
			Repaint();
		}

		private void Repaint()
		{
			if (updateCount == 0)
				Invalidate();
		}

		private static int CountAll(NodeCollection collection)
		{
			int count = collection.Count;
			foreach (Node node in collection)
				count += CountAll(node.Nodes);
			return count;
		}

		/// <summary>
		/// The shown nodes in order: top-level nodes and the children of expanded nodes.
		/// </summary>
		private List<Node> GetRows()
		{
			List<Node> rows = new List<Node>();
			AddRows(rows, nodes);
			return rows;
		}

		private static void AddRows(List<Node> rows, NodeCollection collection)
		{
			foreach (Node node in collection)
			{
				rows.Add(node);
				if (node.IsExpanded)
					AddRows(rows, node.Nodes);
			}
		}

		private NodeTemplate GetTemplate(Node node)
		{
			if (templates.Count == 0)
				return null;
			int index = node == selectedNode ? node.SelectedTemplateIndex : node.TemplateIndex;
			if (index < 0 || index >= templates.Count)
				index = 0;
			return templates[index];
		}

		private int GetRowHeight(Node node)
		{
			NodeTemplate template = GetTemplate(node);
			return template == null || template.Height <= 0 ? DefaultRowHeight : template.Height;
		}

		private int RowTop(List<Node> rows, int index)
		{
			int y = 0;
			for (int i = topRow; i < index; i++)
				y += GetRowHeight(rows[i]);
			return y;
		}

		private int Indent(Node node)
		{
			return node.Level * LevelIndentation;
		}

		private Rectangle PlusMinusBounds(Node node, int y, int height)
		{
			return new Rectangle(Indent(node) + 2, y + (height - PlusMinusSize.Height) / 2, PlusMinusSize.Width, PlusMinusSize.Height);
		}

		private Rectangle CellArea(Node node, int y, int height)
		{
			int x = Indent(node) + PlusMinusSize.Width + 4;
			return new Rectangle(x, y, Math.Max(0, ClientSize.Width - x), height);
		}

		/// <summary>
		/// The node under a point, whether the point is on its +/- box, and the cell under it.
		/// </summary>
		private Node HitTest(Point p, out bool onPlusMinus, out Cell cell)
		{
			onPlusMinus = false;
			cell = null;
			List<Node> rows = GetRows();
			int y = 0;
			for (int i = topRow; i < rows.Count && y < ClientSize.Height; i++)
			{
				Node node = rows[i];
				int height = GetRowHeight(node);
				if (p.Y >= y && p.Y < y + height)
				{
					onPlusMinus = p.X < Indent(node) + PlusMinusSize.Width + 4;
					NodeTemplate template = GetTemplate(node);
					if (template != null)
					{
						Rectangle area = CellArea(node, y, height);
						foreach (Cell c in template.CellTemplates.Items)
							if (c.Visible && c.GetBounds(area).Contains(p))
								cell = c;
					}
					return node;
				}
				y += height;
			}
			return null;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			List<Node> rows = GetRows();
			if (topRow >= rows.Count)
				topRow = Math.Max(0, rows.Count - 1);
			int y = 0;
			for (int i = topRow; i < rows.Count && y < ClientSize.Height; i++)
			{
				Node node = rows[i];
				NodeTemplate template = GetTemplate(node);
				int height = GetRowHeight(node);
				Rectangle row = new Rectangle(0, y, ClientSize.Width, height);
				Color back = template == null ? Color.Empty : template.GradientBackColor != null ? template.GradientBackColor.StartColor : template.BackColor;
				if (node == selectedNode)
					back = SystemColors.Highlight;
				if (!back.IsEmpty && back.A != 0)
					using (SolidBrush brush = new SolidBrush(back))
						g.FillRectangle(brush, row);
				if (!node.HidePlusMinus)
				{
					Rectangle box = PlusMinusBounds(node, y, height);
					using (Pen pen = new Pen(ForeColor))
					{
						g.DrawRectangle(pen, box);
						g.DrawLine(pen, box.Left + 2, box.Top + box.Height / 2, box.Right - 2, box.Top + box.Height / 2);
						if (!node.IsExpanded)
							g.DrawLine(pen, box.Left + box.Width / 2, box.Top + 2, box.Left + box.Width / 2, box.Bottom - 2);
					}
				}
				if (template != null)
				{
					Rectangle area = CellArea(node, y, height);
					foreach (Cell cell in template.CellTemplates.Items)
						if (cell.Visible)
							cell.Paint(g, cell.GetBounds(area), node, template, this);
				}
				if (!GridColor.IsEmpty)
					using (Pen pen = new Pen(GridColor))
						g.DrawLine(pen, 0, y + height - 1, ClientSize.Width, y + height - 1);
				y += height;
			}
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Up:
				case Keys.Down:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled || !KeyNavigation || (e.KeyCode != Keys.Up && e.KeyCode != Keys.Down))
				return;
			List<Node> rows = GetRows();
			if (rows.Count == 0)
				return;
			int index = rows.IndexOf(selectedNode);
			index = e.KeyCode == Keys.Down ? Math.Min(index + 1, rows.Count - 1) : Math.Max(index - 1, 0);
			SelectedNode = rows[index];
			EnsureVisible(rows[index], false);
			e.Handled = true;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (CanFocus)
				Focus();
			pressPoint = e.Location;
			pressTop = topRow;
			dragging = false;
			bool onPlusMinus;
			Cell cell;
			pressNode = e.Button == MouseButtons.Left ? HitTest(e.Location, out onPlusMinus, out cell) : null;
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && TouchScrolling)
			{
				int dy = e.Y - pressPoint.Y;
				if (dragging || Math.Abs(dy) > DragThreshold)
				{
					dragging = true;
					List<Node> rows = GetRows();
					if (rows.Count > 0)
					{
						int top = Math.Max(0, Math.Min(pressTop - dy / GetRowHeight(rows[Math.Min(topRow, rows.Count - 1)]), rows.Count - 1));
						if (top != topRow)
						{
							topRow = top;
							Repaint();
						}
					}
				}
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (!dragging && pressNode != null && e.Button == MouseButtons.Left)
			{
				bool onPlusMinus;
				Cell cell;
				Node node = HitTest(e.Location, out onPlusMinus, out cell);
				if (node == pressNode)
				{
					if (onPlusMinus && !node.HidePlusMinus)
					{
						if (node.IsExpanded)
							node.Collapse();
						else
							node.Expand();
					}
					else
					{
						SelectedNode = node;
						if (cell is ButtonCell)
						{
							if (ButtonClick != null)
								ButtonClick(this, new CellEventArgs(node));
						}
						else if (CellClick != null)
							CellClick(this, new CellEventArgs(node));
					}
				}
			}
			pressNode = null;
			dragging = false;
			base.OnMouseUp(e);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			int count = GetRows().Count;
			topRow = Math.Max(0, Math.Min(topRow - e.Delta / 120 * 3, count - 1));
			Repaint();
			base.OnMouseWheel(e);
		}
	}
}
