// Stands in for the Crownwood DotNetMagic library: a plain replacement written from this program's callers.
using System;

namespace Crownwood.DotNetMagic.Controls
{
	/// <summary>
	/// The node a TreeControl event is about.
	/// </summary>
	public class NodeArgs : EventArgs
	{
		private readonly Node node;

		public NodeArgs(Node node)
		{
			this.node = node;
		}

		public Node Node
		{
			get { return node; }
		}
	}
}
