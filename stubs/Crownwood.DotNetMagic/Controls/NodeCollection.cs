// Stands in for the Crownwood DotNetMagic library: a plain replacement written from this program's callers.
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Controls
{
	/// <summary>
	/// The child nodes of a node or the top nodes of a TreeControl. A node added here leaves the
	/// collection it was in.
	/// </summary>
	public class NodeCollection : Collection<Node>
	{
		private readonly Node parentNode;
		private readonly TreeControl treeControl;
		private readonly TreeNodeCollection items;

		internal NodeCollection(Node parentNode, TreeNodeCollection items)
		{
			this.parentNode = parentNode;
			this.items = items;
		}

		internal NodeCollection(TreeControl treeControl, TreeNodeCollection items)
		{
			this.treeControl = treeControl;
			this.items = items;
		}

		internal Node ParentNode
		{
			get { return parentNode; }
		}

		internal TreeControl TreeControl
		{
			get { return treeControl != null ? treeControl : (parentNode != null ? parentNode.TreeControl : null); }
		}

		public void AddRange(Node[] values)
		{
			foreach (Node node in values)
				Add(node);
		}

		protected override void InsertItem(int index, Node item)
		{
			if (item.Owner != null)
			{
				if (item.Owner == this && IndexOf(item) < index)
					index--;
				item.Owner.Remove(item);
			}
			base.InsertItem(index, item);
			items.Insert(index, item.Item);
			item.Owner = this;
		}

		protected override void SetItem(int index, Node item)
		{
			RemoveItem(index);
			InsertItem(index, item);
		}

		protected override void RemoveItem(int index)
		{
			Node node = this[index];
			Forget(node);
			items.Remove(node.Item);
			node.Owner = null;
			base.RemoveItem(index);
		}

		protected override void ClearItems()
		{
			foreach (Node node in this)
			{
				Forget(node);
				node.Owner = null;
			}
			items.Clear();
			base.ClearItems();
		}

		/// <summary>Drops a node leaving the tree, and its children, from the tree's selection.</summary>
		private void Forget(Node node)
		{
			TreeControl tree = TreeControl;
			if (tree == null)
				return;
			tree.SelectedNodes.Remove(node);
			foreach (Node child in node.Nodes)
				Forget(child);
		}
	}
}
