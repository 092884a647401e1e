// Stands in for the Crownwood DotNetMagic library: a plain replacement written from this program's callers.
using System.Collections.ObjectModel;

namespace Crownwood.DotNetMagic.Controls
{
	/// <summary>
	/// The selected nodes of a TreeControl; adding, removing and clearing repaint them.
	/// </summary>
	public class SelectedNodeCollection : Collection<Node>
	{
		private readonly TreeControl treeControl;

		internal SelectedNodeCollection(TreeControl treeControl)
		{
			this.treeControl = treeControl;
		}

		protected override void InsertItem(int index, Node item)
		{
			if (Contains(item))
				return;
			base.InsertItem(index, item);
			treeControl.PaintNode(item);
		}

		protected override void SetItem(int index, Node item)
		{
			Node old = this[index];
			base.SetItem(index, item);
			treeControl.PaintNode(old);
			treeControl.PaintNode(item);
		}

		protected override void RemoveItem(int index)
		{
			Node node = this[index];
			base.RemoveItem(index);
			treeControl.PaintNode(node);
		}

		protected override void ClearItems()
		{
			Node[] nodes = new Node[Count];
			CopyTo(nodes, 0);
			base.ClearItems();
			foreach (Node node in nodes)
				treeControl.PaintNode(node);
		}
	}
}
