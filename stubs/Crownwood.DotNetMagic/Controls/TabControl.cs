// Stands in for the Crownwood DotNetMagic library: a plain replacement written from this program's callers.
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

namespace Crownwood.DotNetMagic.Controls
{
	/// <summary>
	/// A WinForms tab control whose pages take the background of its visual style and which
	/// finds the page whose title is at a point.
	/// </summary>
	public class TabControl : System.Windows.Forms.TabControl
	{
		private VisualStyle style = GlobalStyle.Style;

		public VisualStyle Style
		{
			get { return style; }
			set
			{
				style = value;
				foreach (System.Windows.Forms.TabPage page in TabPages)
					ApplyStyle(page);
			}
		}

		/// <summary>The page whose title contains point (client coordinates), or null.</summary>
		public TabPage TabPageFromPoint(Point point)
		{
			for (int index = 0; index < TabCount; index++)
			{
				if (GetTabRect(index).Contains(point))
					return TabPages[index] as TabPage;
			}
			return null;
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			System.Windows.Forms.TabPage page = e.Control as System.Windows.Forms.TabPage;
			if (page != null)
				ApplyStyle(page);
		}

		private void ApplyStyle(System.Windows.Forms.TabPage page)
		{
			page.BackColor = StyleColors.Back(style);
			page.ForeColor = StyleColors.Text(style);
		}
	}
}
