// Stands in for the Crownwood DotNetMagic library: a plain replacement written from this program's callers.
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Docking
{
	/// <summary>
	/// The contents of a DockingManager; removing a content hides it.
	/// </summary>
	public class ContentCollection : Collection<Content>
	{
		private readonly DockingManager manager;

		internal ContentCollection(DockingManager manager)
		{
			this.manager = manager;
		}

		/// <summary>Creates a content for control, not shown until the manager shows it.</summary>
		public Content Add(System.Windows.Forms.Control control, string title)
		{
			Content content = new Content(control, title);
			Add(content);
			return content;
		}

		protected override void RemoveItem(int index)
		{
			manager.HideContent(this[index]);
			base.RemoveItem(index);
		}

		protected override void SetItem(int index, Content item)
		{
			manager.HideContent(this[index]);
			base.SetItem(index, item);
		}

		protected override void ClearItems()
		{
			foreach (Content content in this)
				manager.HideContent(content);
			base.ClearItems();
		}
	}
}
