// Stands in for the Crownwood DotNetMagic library: a plain replacement written from this program's callers.
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Docking
{
	/// <summary>
	/// A control placed by a DockingManager, with its titles and the place it was last shown in.
	/// </summary>
	public class Content
	{
		private readonly System.Windows.Forms.Control control;
		private string title;
		private string fullTitle;
		private Point displayLocation;
		private Size floatingSize;
		private WindowContent parentWindowContent;
		private bool visible;

		internal Content(System.Windows.Forms.Control control, string title)
		{
			this.control = control;
			this.title = title;
			this.fullTitle = title;
		}

		public System.Windows.Forms.Control Control
		{
			get { return control; }
		}

		/// <summary>Short title, shown on the content's tab.</summary>
		public string Title
		{
			get { return title; }
			set
			{
				title = value;
				if (visible)
					parentWindowContent.UpdateTitles(this);
			}
		}

		/// <summary>Long title, shown as the caption of the floating form.</summary>
		public string FullTitle
		{
			get { return fullTitle; }
			set
			{
				fullTitle = value;
				if (visible)
					parentWindowContent.UpdateTitles(this);
			}
		}

		/// <summary>Screen position of the floating form.</summary>
		public Point DisplayLocation
		{
			get { return displayLocation; }
			set { displayLocation = value; }
		}

		/// <summary>Size of the floating form (empty: the control's size).</summary>
		public Size FloatingSize
		{
			get { return floatingSize; }
			set { floatingSize = value; }
		}

		/// <summary>The window the content is, or was last, shown in; null before it was shown.</summary>
		public WindowContent ParentWindowContent
		{
			get { return parentWindowContent; }
		}

		public bool Visible
		{
			get { return visible; }
		}

		internal void Place(WindowContent window)
		{
			parentWindowContent = window;
			visible = window != null;
		}

		internal void Unplace()
		{
			visible = false;
		}
	}
}
