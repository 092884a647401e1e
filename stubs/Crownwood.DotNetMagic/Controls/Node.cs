// Stands in for the Crownwood DotNetMagic library: a plain replacement written from this program's callers.
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Controls
{
	/// <summary>
	/// A node of a TreeControl; it may hold child nodes before it is placed in a tree.
	/// </summary>
	public class Node
	{
		internal readonly TreeNode Item;
		internal NodeCollection Owner;
		private readonly NodeCollection nodes;
		private object tag;
		private bool readOnly;

		public Node()
		{
			Item = new TreeNode();
			Item.Tag = this;
			nodes = new NodeCollection(this, Item.Nodes);
		}

		public string Text
		{
			get { return Item.Text; }
			set { Item.Text = value; }
		}

		public object Tag
		{
			get { return tag; }
			set { tag = value; }
		}

		/// <summary>A read-only node's label can't be edited.</summary>
		public bool ReadOnly
		{
			get { return readOnly; }
			set { readOnly = value; }
		}

		public NodeCollection Nodes
		{
			get { return nodes; }
		}

		/// <summary>The node above this one; null at the top level.</summary>
		public Node Parent
		{
			get { return Owner != null ? Owner.ParentNode : null; }
		}

		internal TreeControl TreeControl
		{
			get { return Owner != null ? Owner.TreeControl : null; }
		}

		public void Expand()
		{
			Item.Expand();
		}

		/// <summary>Adds the node to its tree's selection (replaces it when the tree selects one node).</summary>
		public void Select()
		{
			TreeControl tree = TreeControl;
			if (tree != null)
				tree.AddSelection(this);
		}

		public void Deselect()
		{
			TreeControl tree = TreeControl;
			if (tree != null)
				tree.SelectedNodes.Remove(this);
		}
	}
}
