// Stands in for the Crownwood DotNetMagic library: a plain replacement written from this program's callers.
using System.Collections.ObjectModel;

namespace Crownwood.DotNetMagic.Controls
{
	/// <summary>
	/// The panels of a StatusBarControl, left to right.
	/// </summary>
	public class StatusPanelCollection : Collection<StatusPanel>
	{
		private readonly StatusBarControl statusBar;

		internal StatusPanelCollection(StatusBarControl statusBar)
		{
			this.statusBar = statusBar;
		}

		public void AddRange(StatusPanel[] panels)
		{
			foreach (StatusPanel panel in panels)
				Add(panel);
		}

		protected override void InsertItem(int index, StatusPanel item)
		{
			base.InsertItem(index, item);
			statusBar.Controls.Add(item);
			statusBar.PerformLayout();
		}

		protected override void SetItem(int index, StatusPanel item)
		{
			statusBar.Controls.Remove(this[index]);
			base.SetItem(index, item);
			statusBar.Controls.Add(item);
			statusBar.PerformLayout();
		}

		protected override void RemoveItem(int index)
		{
			statusBar.Controls.Remove(this[index]);
			base.RemoveItem(index);
			statusBar.PerformLayout();
		}

		protected override void ClearItems()
		{
			foreach (StatusPanel panel in this)
				statusBar.Controls.Remove(panel);
			base.ClearItems();
			statusBar.PerformLayout();
		}
	}
}
