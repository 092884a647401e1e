// Stands in for the Crownwood DotNetMagic library: a plain replacement written from this program's callers.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Controls
{
	/// <summary>
	/// A tree of Node objects shown in a WinForms TreeView. It keeps one selected node, or several
	/// in SelectMode.MultiSelect (Ctrl+click adds or removes a node), lets the program drag nodes
	/// out (NodeDrag) and reports double-clicked nodes.
	/// </summary>
	public class TreeControl : Control
	{
		private readonly NodeTreeView tree;
		private readonly NodeCollection nodes;
		private readonly SelectedNodeCollection selectedNodes;
		private SelectMode selectMode = SelectMode.Single;
		private ScrollVisibility verticalScrollbar = ScrollVisibility.Auto;
		private ScrollVisibility horizontalScrollbar = ScrollVisibility.Auto;
		private Color hotBackColor = Color.Empty;
		private Color hotForeColor = Color.Empty;
		private Color selectedNoFocusBackColor = Color.Empty;
		private Node hotNode;
		private Node focusNode;
		private bool syncing;

		public event StartDragEventHandler NodeDrag;
		public event EventHandler<NodeArgs> OnNodeDoubleClickEvent;

		public TreeControl()
		{
			tree = new NodeTreeView();
			tree.Dock = DockStyle.Fill;
			tree.HideSelection = false;
			tree.AfterSelect += new TreeViewEventHandler(Tree_AfterSelect);
			tree.ItemDrag += new ItemDragEventHandler(Tree_ItemDrag);
			tree.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(Tree_NodeMouseDoubleClick);
			tree.BeforeLabelEdit += new NodeLabelEditEventHandler(Tree_BeforeLabelEdit);
			tree.MouseMove += new MouseEventHandler(Tree_MouseMove);
			tree.MouseLeave += new EventHandler(Tree_MouseLeave);
			tree.GotFocus += new EventHandler(Tree_FocusChanged);
			tree.LostFocus += new EventHandler(Tree_FocusChanged);
			Controls.Add(tree);
			nodes = new NodeCollection(this, tree.Nodes);
			selectedNodes = new SelectedNodeCollection(this);
		}

		public NodeCollection Nodes
		{
			get { return nodes; }
		}

		public SelectedNodeCollection SelectedNodes
		{
			get { return selectedNodes; }
		}

		/// <summary>The last selected node; setting it makes it the only selected node.</summary>
		public Node SelectedNode
		{
			get { return selectedNodes.Count > 0 ? selectedNodes[selectedNodes.Count - 1] : null; }
			set
			{
				if (value == null)
					selectedNodes.Clear();
				else
					SelectNode(value);
			}
		}

		/// <summary>The node with the keyboard focus.</summary>
		public Node FocusNode
		{
			get { return tree.SelectedNode != null ? (Node)tree.SelectedNode.Tag : null; }
			set
			{
				syncing = true;
				try
				{
					tree.SelectedNode = value != null ? value.Item : null;
					if (value == null)
						SetFocusNode(null);
				}
				finally
				{
					syncing = false;
				}
			}
		}

		public SelectMode SelectMode
		{
			get { return selectMode; }
			set
			{
				selectMode = value;
				if (value != SelectMode.MultiSelect)
				{
					while (selectedNodes.Count > 1)
						selectedNodes.RemoveAt(0);
				}
			}
		}

		public bool LabelEdit
		{
			get { return tree.LabelEdit; }
			set { tree.LabelEdit = value; }
		}

		public ScrollVisibility VerticalScrollbar
		{
			get { return verticalScrollbar; }
			set
			{
				verticalScrollbar = value;
				ApplyScrollbars();
			}
		}

		public ScrollVisibility HorizontalScrollbar
		{
			get { return horizontalScrollbar; }
			set
			{
				horizontalScrollbar = value;
				ApplyScrollbars();
			}
		}

		/// <summary>Colours of the node under the mouse (Empty: not marked).</summary>
		public Color HotBackColor
		{
			get { return hotBackColor; }
			set { hotBackColor = value; }
		}

		public Color HotForeColor
		{
			get { return hotForeColor; }
			set { hotForeColor = value; }
		}

		/// <summary>Background of selected nodes while the tree hasn't the focus.</summary>
		public Color SelectedNoFocusBackColor
		{
			get { return selectedNoFocusBackColor; }
			set
			{
				selectedNoFocusBackColor = value;
				PaintSelection();
			}
		}

		/// <summary>Makes node the only selected node.</summary>
		public void SelectNode(Node node)
		{
			selectedNodes.Clear();
			AddSelection(node);
		}

		public void CollapseAll()
		{
			tree.CollapseAll();
		}

		public void SetTreeControlStyle(TreeControlStyles style)
		{
			bool lines = style == TreeControlStyles.Standard;
			tree.ShowLines = lines;
			tree.FullRowSelect = !lines;
			tree.HotTracking = style == TreeControlStyles.ExplorerItems || style == TreeControlStyles.ExplorerMediaPanel || style == TreeControlStyles.ExplorerThemed;
		}

		internal void AddSelection(Node node)
		{
			if (selectMode != SelectMode.MultiSelect)
				selectedNodes.Clear();
			selectedNodes.Add(node);
			FocusNode = node;
		}

		/// <summary>Colours a node by its state: selected, under the mouse, or plain (the TreeView draws its own selected node).</summary>
		internal void PaintNode(Node node)
		{
			if (node == focusNode)
			{
				node.Item.BackColor = Color.Empty;
				node.Item.ForeColor = Color.Empty;
			}
			else if (selectedNodes.Contains(node))
			{
				node.Item.BackColor = tree.Focused || selectedNoFocusBackColor.IsEmpty ? SystemColors.Highlight : selectedNoFocusBackColor;
				node.Item.ForeColor = tree.Focused || selectedNoFocusBackColor.IsEmpty ? SystemColors.HighlightText : Color.Empty;
			}
			else if (node == hotNode)
			{
				node.Item.BackColor = hotBackColor;
				node.Item.ForeColor = hotForeColor;
			}
			else
			{
				node.Item.BackColor = Color.Empty;
				node.Item.ForeColor = Color.Empty;
			}
		}

		private void PaintSelection()
		{
			foreach (Node node in selectedNodes)
				PaintNode(node);
		}

		private void ApplyScrollbars()
		{
			tree.Scrollable = verticalScrollbar != ScrollVisibility.Never || horizontalScrollbar != ScrollVisibility.Never;
			tree.NoHorizontalScroll = horizontalScrollbar == ScrollVisibility.Never;
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			tree.Focus();
		}

		private void SetFocusNode(Node node)
		{
			Node old = focusNode;
			focusNode = node;
			if (old != null)
				PaintNode(old);
			if (node != null)
				PaintNode(node);
		}

		private void Tree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			Node node = e.Node != null ? (Node)e.Node.Tag : null;
			SetFocusNode(node);
			if (syncing || node == null)
				return;
			if (selectMode == SelectMode.MultiSelect && (Control.ModifierKeys & Keys.Control) != 0)
			{
				if (selectedNodes.Contains(node))
					selectedNodes.Remove(node);
				else
					selectedNodes.Add(node);
			}
			else
			{
				SelectNode(node);
			}
		}

		private void Tree_ItemDrag(object sender, ItemDragEventArgs e)
		{
			TreeNode item = e.Item as TreeNode;
			if (item == null || NodeDrag == null)
				return;
			StartDragEventArgs args = new StartDragEventArgs((Node)item.Tag);
			NodeDrag(this, args);
			if (args.Object != null)
				tree.DoDragDrop(args.Object, DragDropEffects.Copy | DragDropEffects.Move);
		}

		private void Tree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			if (OnNodeDoubleClickEvent != null && e.Node != null)
				OnNodeDoubleClickEvent(this, new NodeArgs((Node)e.Node.Tag));
		}

		private void Tree_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			if (e.Node != null && ((Node)e.Node.Tag).ReadOnly)
				e.CancelEdit = true;
		}

		private void Tree_MouseMove(object sender, MouseEventArgs e)
		{
			TreeNode item = tree.GetNodeAt(e.Location);
			SetHotNode(item != null ? (Node)item.Tag : null);
		}

		private void Tree_MouseLeave(object sender, EventArgs e)
		{
			SetHotNode(null);
		}

		private void Tree_FocusChanged(object sender, EventArgs e)
		{
			PaintSelection();
		}

		private void SetHotNode(Node node)
		{
			if (node == hotNode)
				return;
			Node old = hotNode;
			hotNode = hotBackColor.IsEmpty && hotForeColor.IsEmpty ? null : node;
			if (old != null)
				PaintNode(old);
			if (hotNode != null)
				PaintNode(hotNode);
		}

		/// <summary>The TreeView inside; it can drop its horizontal scroll bar.</summary>
		private class NodeTreeView : TreeView
		{
			private const int TVS_NOHSCROLL = 0x8000;
			private bool noHorizontalScroll;

			internal bool NoHorizontalScroll
			{
				get { return noHorizontalScroll; }
				set
				{
					if (noHorizontalScroll != value)
					{
						noHorizontalScroll = value;
						if (IsHandleCreated)
							RecreateHandle();
					}
				}
			}

			protected override CreateParams CreateParams
			{
				get
				{
					CreateParams cp = base.CreateParams;
					if (noHorizontalScroll)
						cp.Style |= TVS_NOHSCROLL;
					return cp;
				}
			}
		}
	}
}
