// Stands in for the Crownwood DotNetMagic library: a plain replacement written from this program's callers.
using System;

namespace Crownwood.DotNetMagic.Controls
{
	/// <summary>
	/// Raised when the user starts dragging a node; the handler puts the dragged data in Object.
	/// </summary>
	public delegate void StartDragEventHandler(TreeControl sender, StartDragEventArgs e);

	/// <summary>
	/// The node being dragged and the data to drag (null: no drag).
	/// </summary>
	public class StartDragEventArgs : EventArgs
	{
		private readonly Node node;
		private object data;

		public StartDragEventArgs(Node node)
		{
			this.node = node;
		}

		public Node Node
		{
			get { return node; }
		}

		public object Object
		{
			get { return data; }
			set { data = value; }
		}
	}
}
