// Stands in for the Crownwood DotNetMagic library: a plain replacement written from this program's callers.
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Controls
{
	/// <summary>
	/// A page of a TabControl: its Title is the tab's text, its Control the control filling the page.
	/// </summary>
	public class TabPage : System.Windows.Forms.TabPage
	{
		private System.Windows.Forms.Control control;

		public TabPage()
		{
		}

		public TabPage(string title) : base(title)
		{
		}

		public string Title
		{
			get { return Text; }
			set { Text = value; }
		}

		/// <summary>Bounds of the page's tab in its TabControl, or empty outside one.</summary>
		public Rectangle TitleRec
		{
			get
			{
				System.Windows.Forms.TabControl owner = Parent as System.Windows.Forms.TabControl;
				if (owner == null)
					return Rectangle.Empty;
				int index = owner.TabPages.IndexOf(this);
				return index >= 0 ? owner.GetTabRect(index) : Rectangle.Empty;
			}
		}

		/// <summary>The control shown in the page; setting it replaces the previous one.</summary>
		public System.Windows.Forms.Control Control
		{
			get { return control; }
			set
			{
				if (control == value)
					return;
				if (control != null)
					Controls.Remove(control);
				control = value;
				if (control != null)
				{
					control.Dock = DockStyle.Fill;
					Controls.Add(control);
				}
			}
		}
	}
}
