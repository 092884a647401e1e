using System.Drawing;
using System.Windows.Forms;
using Xunit;
using TabControl = Crownwood.DotNetMagic.Controls.TabControl;
using TabPage = Crownwood.DotNetMagic.Controls.TabPage;

namespace ProTrader.Tests.Crownwood
{
	public class TabControlTests
	{
		[Fact]
		public void AddedPagesAreFoundByTheirTitles()
		{
			using (Form form = new Form())
			{
				TabControl tabs = new TabControl();
				tabs.Dock = DockStyle.Fill;
				TabPage first = new TabPage("First");
				TabPage second = new TabPage("Second");
				tabs.TabPages.AddRange(new System.Windows.Forms.TabPage[] { first, second });
				form.Controls.Add(tabs);
				form.Show();

				Rectangle title = second.TitleRec;

				Assert.Equal(2, tabs.TabPages.Count);
				Assert.Same(second, tabs.TabPageFromPoint(new Point(title.X + title.Width / 2, title.Y + title.Height / 2)));
				Assert.Same(first, tabs.TabPageFromPoint(first.TitleRec.Location + new Size(2, 2)));
			}
		}
	}
}
