// Stands in for the Crownwood DotNetMagic library: a plain replacement written from this program's callers.
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Docking
{
	/// <summary>
	/// The window a DockingManager shows contents in (a side of the host, or a floating form):
	/// one tab per content.
	/// </summary>
	public class WindowContent : Panel
	{
		private readonly State state;
		private readonly System.Windows.Forms.TabControl tabs;

		internal WindowContent(State state)
		{
			this.state = state;
			tabs = new System.Windows.Forms.TabControl();
			tabs.Dock = DockStyle.Fill;
			tabs.Alignment = TabAlignment.Bottom;
			Controls.Add(tabs);
		}

		public State State
		{
			get { return state; }
		}

		internal int ContentCount
		{
			get { return tabs.TabPages.Count; }
		}

		internal Content[] Contents
		{
			get
			{
				Content[] contents = new Content[tabs.TabPages.Count];
				for (int index = 0; index < contents.Length; index++)
					contents[index] = (Content)tabs.TabPages[index].Tag;
				return contents;
			}
		}

		internal void AddContent(Content content)
		{
			System.Windows.Forms.TabPage page = new System.Windows.Forms.TabPage(content.Title);
			page.Tag = content;
			page.ToolTipText = content.FullTitle;
			System.Windows.Forms.Control control = content.Control;
			Form form = control as Form;
			if (form != null && form.TopLevel)
			{
				form.TopLevel = false;
				form.FormBorderStyle = FormBorderStyle.None;
			}
			control.Dock = DockStyle.Fill;
			page.Controls.Add(control);
			tabs.TabPages.Add(page);
			tabs.SelectedTab = page;
			control.Show();
			UpdateTitles(content);
		}

		internal void RemoveContent(Content content)
		{
			System.Windows.Forms.TabPage page = PageOf(content);
			if (page == null)
				return;
			page.Controls.Remove(content.Control);
			tabs.TabPages.Remove(page);
			page.Dispose();
		}

		internal void UpdateTitles(Content content)
		{
			System.Windows.Forms.TabPage page = PageOf(content);
			if (page != null)
			{
				page.Text = content.Title;
				page.ToolTipText = content.FullTitle;
			}
			FloatingForm floating = Parent as FloatingForm;
			if (floating != null)
				floating.Text = content.FullTitle;
		}

		private System.Windows.Forms.TabPage PageOf(Content content)
		{
			foreach (System.Windows.Forms.TabPage page in tabs.TabPages)
			{
				if (page.Tag == content)
					return page;
			}
			return null;
		}
	}
}
