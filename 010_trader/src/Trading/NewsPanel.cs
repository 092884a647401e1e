/*
 * Shows incoming news as rows of a layout table in a panel that centers on screen and docks at the
 * bottom by default. The table is built in OnCreateMainControl, and each news object becomes a row
 * in LayoutPanel_OnCreateItemRequestEvent. Connecting to the core subscribes OnNewsAdd to the
 * control point, and disconnecting removes it again. A loaded cache replaces the panel's rows with
 * its news list. The context menu gets two extra commands whose enabled state follows how many
 * rows are selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using guicore;
using guicore.controls.element;
using guicore.controls.panels;

using core.data;
using interfaces;
using utils.resources;

using Crownwood.DotNetMagic.Docking;


namespace Trading
{
	//The News Panel
	internal partial class NewsPanel : ApplicationPanel
	{
		private LayoutTable m_layoutTable;

		public NewsPanel(IDataCacheAccessControl controlPoint, bool newPanelCreated)
			: base(controlPoint, newPanelCreated)
		{
			StartPosition = FormStartPosition.CenterScreen;
			dockState = State.DockBottom;
		}

		protected override void OnConnectToCore()
		{
			base.OnConnectToCore();
			ControlPoint.OnNewsAddEvent += new core.data.NewsDelegate(OnNewsAdd);
		}
		protected override void OnDisconnectFromCore()
		{
			base.OnDisconnectFromCore();
			// Removal works with a new delegate instance because delegates compare equal by target
			// and method, so this undoes the subscription made in OnConnectToCore.
			ControlPoint.OnNewsAddEvent -= new core.data.NewsDelegate(OnNewsAdd);
		}

		protected override void LayoutPanel_OnCreateItemRequestEvent(object sender, LayoutCreateItemArgs e)
		{
			News news = (News)e.DataObject;
			NewsItem item = new NewsItem(news, ControlPoint);
			LayoutRow row = new LayoutRow(item, ControlPoint);
			// Needs m_layoutTable to exist, so OnCreateMainControl must have run first; the row
			// gets one cell per column, each bound to that column's TableItemIndex.
			LayoutColumnCollection columns = m_layoutTable.Columns;
			for (int index = 0; index < columns.Count; index++)
				row.Add(new LayoutCell(item, columns[index].TableItemIndex));
			e.VisualObject = row;
		}

		protected override void OnLoadCache(BaseDataCache dataCache)
		{
			// Nothing happens until the panel exists and the cache reports Loaded; the cache's
			// items are removed before its NewsList is added, so a repeated load does not stack
			// the list twice.
			if (LayoutPanel != null && dataCache.Loaded)
			{
				LayoutPanel.RemoveItemList(dataCache);
				LayoutPanel.AddItemList(dataCache.NewsList);
			}
			base.OnLoadCache(dataCache);
		}

		protected override void OnCreateMainControl(IDataCacheAccessControl controlPoint)
		{
			m_layoutTable = new LayoutTable(NewsItem.Descriptor, controlPoint);
			m_layoutTable.OnCellDoubleClickEvent += new EventHandler<LayoutCellEventArgs>(OnNewsDoubleClick);
			m_layoutTable.Dock = DockStyle.Fill;
			m_layoutTable.AutoShrink = true;
			m_layoutTable.AddToEnd = false;
			LayoutControl = m_layoutTable;
		}

		public override string ToString()
		{
			return StringTable.GetText149();
		}

		protected override void CreateMenu(ContextMenuStrip contextMenuStrip)
		{
			base.CreateMenu(contextMenuStrip);
			// Every insert goes to the top, so the final order is the item tagged with text 160 at
			// 0, the item tagged with 146 at 1, then this separator, then the base menu.
			contextMenuStrip.Items.Insert(0, new ToolStripSeparator());

			ToolStripMenuItem menuItem = new ToolStripMenuItem();
			// The tag is also the resource key for the image and the id that
			// ContextMenuStrip_Opening looks up, so all three must stay the same string.
			menuItem.Tag = StringTable.GetText160();
			menuItem.Image = (Image)ResourceConverter.GetResource(StringTable.GetText160());
			menuItem.Click += new EventHandler(OnMenuItemClick);
			contextMenuStrip.Items.Insert(0, menuItem);

			menuItem = new ToolStripMenuItem();
			menuItem.Tag = StringTable.GetText146();
			menuItem.Image = (Image)ResourceConverter.GetResource(StringTable.GetText146());
			menuItem.Click += new EventHandler(OnMenuItemClick);
			contextMenuStrip.Items.Insert(1, menuItem);
		}

		protected override void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
		{
			base.ContextMenuStrip_Opening(sender, e);
			List<ITableItem> selectedItems = SelectedItems;

			// A null or empty selection disables both commands; this one needs at least one
			// selected row, while the one tagged with text 160 needs exactly one.
			ToolStripMenuItem menuItem = GuiCore.GetMenuCommandById(this.ContextMenuStrip.Items, StringTable.GetText146());
			if (menuItem != null)
				menuItem.Enabled = selectedItems != null && selectedItems.Count > 0;

			menuItem = GuiCore.GetMenuCommandById(this.ContextMenuStrip.Items, StringTable.GetText160());
			if (menuItem != null)
				menuItem.Enabled = selectedItems != null && selectedItems.Count == 1;
		}

		/// <summary>
		/// Returning null adds no entries to a "new" menu for this panel.
		/// </summary>
		public override ToolStripMenuItem[] CreateNewMenu()
		{
			return null;
		}
	}
}
