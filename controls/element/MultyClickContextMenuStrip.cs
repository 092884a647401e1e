using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace controls.element
{
	/// <summary>
	/// A context menu that stays open when one of its check items is clicked, so several of them can be
	/// checked or unchecked in turn; a click on a command item, outside the menu or Escape closes it.
	/// Check items are those checked (or checking on click) when the menu opened.
	/// </summary>
	public class MultyClickContextMenuStrip : ContextMenuStrip
	{
		private List<ToolStripItem> checkItems = new List<ToolStripItem>();

		protected override void OnOpened(EventArgs e)
		{
			checkItems.Clear();
			foreach (ToolStripItem item in Items)
			{
				ToolStripMenuItem menuItem = item as ToolStripMenuItem;
				if (menuItem != null && (menuItem.Checked || menuItem.CheckOnClick))
				{
					checkItems.Add(menuItem);
				}
			}
			base.OnOpened(e);
		}

		protected override void OnClosing(ToolStripDropDownClosingEventArgs e)
		{
			if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked)
			{
				ToolStripItem item = GetItemAt(PointToClient(Cursor.Position));
				if (item != null && checkItems.Contains(item))
				{
					e.Cancel = true;
				}
			}
			base.OnClosing(e);
		}
	}
}
