// Stand-in for the Renvaren mobile control toolkit's AdvancedTree nodes and templates (namespace
// Renvaren.Controls.AdvancedTree): a node holds a record's values, addressed by column name through
// the Mapping of the reader it came from, and its child nodes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Renvaren.Controls.AdvancedTree
{
	public enum Alignment
	{
		BottomLeft,
		MiddleRight
	}

	public enum FillDirection
	{
		Horizontal,
		BottomToTop
	}

	public enum SelectionMode
	{
		Multiple
	}

	/// <summary>
	/// Background gradient of a node template (drawn as its start colour).
	/// </summary>
	public class GradientColor
	{
		public GradientColor(Color startColor, Color middleColor1, Color middleColor2, Color endColor, FillDirection fillDirection)
		{
			StartColor = startColor;
			MiddleColor1 = middleColor1;
			MiddleColor2 = middleColor2;
			EndColor = endColor;
			FillDirection = fillDirection;
		}

		public Color StartColor { get; private set; }

		public Color MiddleColor1 { get; private set; }

		public Color MiddleColor2 { get; private set; }

		public Color EndColor { get; private set; }

		public FillDirection FillDirection { get; private set; }
	}

	/// <summary>
	/// Column names of a reader, shared by the nodes made from its records.
	/// </summary>
	public class Mapping
	{
		private readonly string[] names;

		public Mapping(IDataRecord record)
		{
			names = new string[record.FieldCount];
			for (int i = 0; i < names.Length; i++)
				names[i] = record.GetName(i);
		}

		internal int GetOrdinal(string column)
		{
			for (int i = 0; i < names.Length; i++)
				if (string.Equals(names[i], column, StringComparison.OrdinalIgnoreCase))
					return i;
			return -1;
		}
	}

	public class Node
	{
		private object[] values;
		private string[] stringData;
		private readonly Mapping mapping;
		private readonly NodeCollection nodes;
		private bool expanded;
		internal Node ParentNode;
		internal AdvancedTree Owner;

		public Node()
		{
			nodes = new NodeCollection(this, null);
		}

		/// <summary>
		/// A node of a record's values (copied), addressable by the mapping's column names.
		/// </summary>
		public Node(int templateIndex, int selectedTemplateIndex, object[] data, Mapping mapping) : this()
		{
			TemplateIndex = templateIndex;
			SelectedTemplateIndex = selectedTemplateIndex;
			values = (object[])data.Clone();
			this.mapping = mapping;
			stringData = new string[values.Length];
			for (int i = 0; i < values.Length; i++)
				stringData[i] = DataAccess.Format(values[i]);
		}

		public int TemplateIndex { get; set; }

		public int SelectedTemplateIndex { get; set; }

		public bool HidePlusMinus { get; set; }

		public NodeCollection Nodes
		{
			get { return nodes; }
		}

		/// <summary>
		/// The values as text; setting it gives the node these values.
		/// </summary>
		public string[] StringData
		{
			get { return stringData; }
			set
			{
				stringData = value;
				values = value == null ? null : (object[])value.Clone();
				Invalidate();
			}
		}

		public Node Parent
		{
			get { return ParentNode; }
		}

		internal AdvancedTree Tree
		{
			get { return ParentNode != null ? ParentNode.Tree : Owner; }
		}

		/// <summary>
		/// Depth of the node: 0 for a top-level node.
		/// </summary>
		public int Level
		{
			get { return ParentNode == null ? 0 : ParentNode.Level + 1; }
		}

		public bool IsExpanded
		{
			get { return expanded; }
		}

		public bool Selected
		{
			get { return Tree != null && Tree.SelectedNode == this; }
			set
			{
				AdvancedTree tree = Tree;
				if (tree == null)
					return;
				if (value)
					tree.SelectedNode = this;
				else if (tree.SelectedNode == this)
					tree.SelectedNode = null;
			}
		}

		/// <summary>
		/// Raises the tree's BeforeExpand (whose handlers may load the children), then shows them.
		/// </summary>
		public void Expand()
		{
			AdvancedTree tree = Tree;
			if (tree != null)
				tree.RaiseBeforeExpand(new NodeCancelEventArgs(this));
			expanded = true;
			Invalidate();
		}

		public void Collapse()
		{
			expanded = false;
			Invalidate();
		}

		public object this[string column]
		{
			get
			{
				int ordinal = mapping == null ? -1 : mapping.GetOrdinal(column);
				return ordinal < 0 ? null : values[ordinal];
			}
			set
			{
				int ordinal = mapping == null ? -1 : mapping.GetOrdinal(column);
				if (ordinal < 0)
					throw new ArgumentException(column);
				this[ordinal] = value;
			}
		}

		public object this[int column]
		{
			get { return values[column]; }
			set
			{
				values[column] = value;
				stringData[column] = DataAccess.Format(value);
				Invalidate();
			}
		}

		private void Invalidate()
		{
			AdvancedTree tree = Tree;
			if (tree != null)
				tree.NodesChanged();
		}
	}

	public class NodeCollection : IEnumerable
	{
		private readonly List<Node> nodes = new List<Node>();
		private readonly Node owner;
		private readonly AdvancedTree tree;

		internal NodeCollection(Node owner, AdvancedTree tree)
		{
			this.owner = owner;
			this.tree = tree;
		}

		private AdvancedTree Tree
		{
			get { return owner != null ? owner.Tree : tree; }
		}

		public void Add(Node node)
		{
			node.ParentNode = owner;
			node.Owner = owner == null ? tree : null;
			nodes.Add(node);
			AdvancedTree current = Tree;
			if (current != null)
			{
				current.RaiseNodeAdding(new NodeAddingEventArgs(node));
				current.NodesChanged();
			}
		}

		public void Clear()
		{
			AdvancedTree current = Tree;
			foreach (Node node in nodes)
			{
				node.ParentNode = null;
				node.Owner = null;
			}
			nodes.Clear();
			if (current != null)
				current.NodesChanged();
		}

		public int Count
		{
			get { return nodes.Count; }
		}

		public Node this[int index]
		{
			get { return nodes[index]; }
		}

		public IEnumerator GetEnumerator()
		{
			return nodes.GetEnumerator();
		}
	}

	public class CellSource
	{
		public CellSource()
		{
			ColumnIndex = -1;
		}

		public int ColumnIndex { get; set; }
	}

	/// <summary>
	/// A rectangle of the node row (a width of -1 stretches to the row).
	/// </summary>
	public class Cell
	{
		private readonly CellSource cellSource = new CellSource();

		public Cell()
		{
			Visible = true;
		}

		public CellSource CellSource
		{
			get { return cellSource; }
		}

		public string DesignName { get; set; }

		public string Name { get; set; }

		public Point Location { get; set; }

		public Size Size { get; set; }

		public AnchorStyles Anchor { get; set; }

		public bool Visible { get; set; }

		internal Rectangle GetBounds(Rectangle row)
		{
			int width = Size.Width < 0 ? row.Width - Location.X : Size.Width;
			int height = Size.Height < 0 ? row.Height - Location.Y : Size.Height;
			return new Rectangle(row.X + Location.X, row.Y + Location.Y, width, height);
		}

		internal virtual void Paint(Graphics g, Rectangle bounds, Node node, NodeTemplate template, AdvancedTree tree)
		{
		}
	}

	/// <summary>
	/// Draws the node value at CellSource.ColumnIndex as text.
	/// </summary>
	public class TextCell : Cell
	{
		public Font TextFont { get; set; }

		public Alignment Alignment { get; set; }

		public bool AutoHeight { get; set; }

		internal override void Paint(Graphics g, Rectangle bounds, Node node, NodeTemplate template, AdvancedTree tree)
		{
			string[] data = node.StringData;
			int index = CellSource.ColumnIndex;
			if (data == null || index < 0 || index >= data.Length)
				return;
			TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.WordBreak;
			flags |= Alignment == Alignment.MiddleRight ? TextFormatFlags.Right | TextFormatFlags.VerticalCenter : TextFormatFlags.Left | TextFormatFlags.Bottom;
			Color color = template.ForeColor.IsEmpty ? tree.ForeColor : template.ForeColor;
			TextRenderer.DrawText(g, data[index], TextFont ?? tree.Font, bounds, color, flags);
		}
	}

	/// <summary>
	/// A tappable cell drawing ImageDefault; a tap raises AdvancedTree.ButtonClick.
	/// </summary>
	public class ButtonCell : Cell
	{
		public Color BorderColor { get; set; }

		public Image ImageDefault { get; set; }

		public Color PressedBackColor { get; set; }

		public Color PressedBorderColor { get; set; }

		public Color TransparentColor { get; set; }

		internal override void Paint(Graphics g, Rectangle bounds, Node node, NodeTemplate template, AdvancedTree tree)
		{
			if (ImageDefault != null)
				g.DrawImage(ImageDefault, bounds.X + (bounds.Width - ImageDefault.Width) / 2, bounds.Y + (bounds.Height - ImageDefault.Height) / 2, ImageDefault.Width, ImageDefault.Height);
			if (!BorderColor.IsEmpty && BorderColor.A != 0)
				using (Pen pen = new Pen(BorderColor))
					g.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
		}
	}

	public class TreeCellCollection
	{
		private readonly List<Cell> cells = new List<Cell>();

		public void Add(Cell cell)
		{
			cells.Add(cell);
		}

		internal List<Cell> Items
		{
			get { return cells; }
		}
	}

	/// <summary>
	/// Layout of a node row: Height, colours and the cells.
	/// </summary>
	public class NodeTemplate
	{
		private readonly TreeCellCollection cellTemplates = new TreeCellCollection();

		public NodeTemplate()
		{
			Height = 20;
		}

		public TreeCellCollection CellTemplates
		{
			get { return cellTemplates; }
		}

		public GradientColor GradientBackColor { get; set; }

		public int Height { get; set; }

		public string Name { get; set; }

		public Color BackColor { get; set; }

		public Color ForeColor { get; set; }
	}

	public class NodeTemplateCollection
	{
		private readonly List<NodeTemplate> templates = new List<NodeTemplate>();

		public void Add(NodeTemplate template)
		{
			templates.Add(template);
		}

		internal int Count
		{
			get { return templates.Count; }
		}

		internal NodeTemplate this[int index]
		{
			get { return templates[index]; }
		}
	}

	public class CellEventArgs : EventArgs
	{
		public CellEventArgs(Node node)
		{
			Node = node;
		}

		public Node Node { get; private set; }
	}

	public delegate void CellEventHandler(object sender, CellEventArgs e);

	public delegate void ButtonEventHandler(object sender, CellEventArgs e);

	/// <summary>
	/// BeforeExpand arguments: the node about to expand.
	/// </summary>
	public class NodeCancelEventArgs : EventArgs
	{
		public NodeCancelEventArgs(Node node)
		{
			Node = node;
		}

		public Node Node { get; private set; }
	}

	public delegate void NodeCancelEventHandler(object sender, NodeCancelEventArgs e);

	public class NodeAddingEventArgs : EventArgs
	{
		public NodeAddingEventArgs(Node node)
		{
			Node = node;
		}

		public Node Node { get; private set; }
	}

	public delegate void NodeAddingEventHandler(object sender, NodeAddingEventArgs e);
}
