using Crownwood.DotNetMagic.Controls;
using Xunit;

namespace ProTrader.Tests.Crownwood
{
	public class TreeControlTests
	{
		[Fact]
		public void FilledTreeReportsTheSelectedNode()
		{
			using (TreeControl tree = new TreeControl())
			{
				Node type = new Node();
				type.Text = "Stocks";
				Node first = new Node();
				first.Text = "AAA";
				Node second = new Node();
				second.Text = "BBB";
				type.Nodes.AddRange(new Node[] { first, second });
				tree.Nodes.Add(type);

				tree.SelectNode(second);

				Assert.Same(second, tree.SelectedNode);
				Assert.Same(type, tree.SelectedNode.Parent);
				Assert.Equal(2, tree.Nodes[0].Nodes.Count);

				tree.SelectMode = SelectMode.MultiSelect;
				first.Select();
				Assert.Equal(2, tree.SelectedNodes.Count);
			}
		}
	}
}
