using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using core.connection;
using utils.resources;

namespace App.Layout
{
	/// <summary>
	/// The context menu, the update timer, the per-connection panels and the status text of the main status bar
	/// </summary>
	internal partial class MainStatusBar
	{
		/// <summary>Label ids of the context menu items (Name of each item), one per switchable panel</summary>
		internal const string MainConnectionItemId = "StatusBar.MainConnection";
		internal const string NewsItemId = "StatusBar.News";
		internal const string CacheItemId = "StatusBar.Cache";
		internal const string SummaryItemId = "StatusBar.Summary";
		internal const string RateItemId = "StatusBar.Rate";
		internal const string ServerTimeItemId = "StatusBar.ServerTime";
		internal const string HideItemId = "StatusBar.Hide";

		/// <summary>Tick period of the panels, ms</summary>
		private const int UpdateInterval = 1000;

		/// <summary>How long a text sent by "status_text" stays, ms</summary>
		private const int StatusTextTime = 10000;

		/// <summary>One panel per connection of the list, by connection</summary>
		private Dictionary<Connection, ConnectionStatusPanel> connectionPanels = new Dictionary<Connection, ConnectionStatusPanel>();

		private DateTime statusTextTill = DateTime.MinValue;
		private string statusText = "";

		/// <summary>
		/// Builds the context menu: one check item per panel (its Tag), a separator and "Hide status bar"
		/// </summary>
		private void CreateContextMenu()
		{
			contextMenu = new controls.element.MultyClickContextMenuStrip();
			AddPanelItem(MainConnectionItemId, mainConnectionPanel);
			AddPanelItem(NewsItemId, newsTickerPanel);
			AddPanelItem(CacheItemId, cachePanel);
			AddPanelItem(SummaryItemId, summaryPanel);
			AddPanelItem(RateItemId, connectionPanel);
			AddPanelItem(ServerTimeItemId, serverTimePanel);

			menuSeparator = new ToolStripSeparator();
			contextMenu.Items.Add(menuSeparator);

			menuItem = new ToolStripMenuItem();
			menuItem.Name = HideItemId;
			menuItem.Text = HideItemId;
			menuItem.Click += new EventHandler(hideItem_Click);
			contextMenu.Items.Add(menuItem);

			contextMenu.Opening += new System.ComponentModel.CancelEventHandler(contextMenu_Opening);
			ContextMenuStrip = contextMenu;
			foreach (StatusPanel panel in StatusPanels)
			{
				if (panel.ContextMenuStrip == null)
				{
					panel.ContextMenuStrip = contextMenu;
				}
			}
		}

		private void AddPanelItem(string id, StatusPanel panel)
		{
			ToolStripMenuItem item = new ToolStripMenuItem();
			item.Name = id;
			item.Text = id;
			item.Tag = panel;
			item.CheckOnClick = true;
			item.CheckedChanged += new EventHandler(panelItem_CheckedChanged);
			contextMenu.Items.Add(item);
		}

		private void contextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			foreach (ToolStripItem item in contextMenu.Items)
			{
				ToolStripMenuItem menu = item as ToolStripMenuItem;
				if (menu != null && menu.Tag is StatusPanel)
				{
					menu.Checked = ((StatusPanel)menu.Tag).Visible;
				}
			}
		}

		private void panelItem_CheckedChanged(object sender, EventArgs e)
		{
			ToolStripMenuItem item = (ToolStripMenuItem)sender;
			StatusPanel panel = item.Tag as StatusPanel;
			if (panel != null && panel.Visible != item.Checked)
			{
				panel.Visible = item.Checked;
				PerformLayout();
			}
		}

		private void hideItem_Click(object sender, EventArgs e)
		{
			Visible = false;
		}

		/// <summary>
		/// Adds the panels of the connections and starts the update timer
		/// </summary>
		private void StartUpdates()
		{
			UpdateConnectionPanels();
			updateTimer = new Timer();
			updateTimer.Interval = UpdateInterval;
			updateTimer.Tick += new EventHandler(updateTimer_Tick);
			updateTimer.Start();
		}

		/// <summary>
		/// Stops the update timer and lets the connection panels go
		/// </summary>
		private void StopUpdates()
		{
			if (updateTimer != null)
			{
				updateTimer.Stop();
				updateTimer.Tick -= new EventHandler(updateTimer_Tick);
				updateTimer.Dispose();
				updateTimer = null;
			}
			foreach (ConnectionStatusPanel panel in connectionPanels.Values)
			{
				tickablePanels.Remove(panel);
				panel.Dispose();
			}
			connectionPanels.Clear();
		}

		/// <summary>
		/// Localizes the menu items: the Name of an item is the id of its label
		/// </summary>
		private void LocalizeMenuItems(ToolStripItemCollection items, string locale)
		{
			foreach (ToolStripItem item in items)
			{
				if (item is ToolStripSeparator || string.IsNullOrEmpty(item.Name))
				{
					continue;
				}
				item.Text = ResourceConverter.GetString(item.Name, locale);
				ToolStripMenuItem menu = item as ToolStripMenuItem;
				if (menu != null && menu.DropDownItems.Count > 0)
				{
					LocalizeMenuItems(menu.DropDownItems, locale);
				}
			}
		}

		private void updateTimer_Tick(object sender, EventArgs e)
		{
			UpdateConnectionPanels();
			foreach (ITickable panel in tickablePanels.ToArray())
			{
				try
				{
					panel.Tick();
				}
				catch (Exception)
				{
					// a panel reading a cache being torn down: it shows the state on the next tick
				}
			}
			if (statusTextTill != DateTime.MinValue && DateTime.Now > statusTextTill)
			{
				statusTextTill = DateTime.MinValue;
				statusText = "";
				spacerPanel.Text = "";
				spacerPanel.Visible = false;
			}
		}

		/// <summary>
		/// Keeps one ConnectionStatusPanel per connection of the list (after the rate panel)
		/// </summary>
		private void UpdateConnectionPanels()
		{
			if (connections == null)
			{
				return;
			}
			List<Connection> present = new List<Connection>();
			foreach (Connection connection in connections)
			{
				present.Add(connection);
				if (!connectionPanels.ContainsKey(connection))
				{
					ConnectionStatusPanel panel = new ConnectionStatusPanel(connection, connections.SessionSettings, workSpace, this);
					connectionPanels.Add(connection, panel);
					StatusPanels.Insert(Math.Max(0, StatusPanels.IndexOf(connectionPanel)), panel);
					tickablePanels.Add(panel);
					if (workSpace != null && workSpace.Locale != null)
					{
						panel.Localize(workSpace.Locale);
					}
				}
			}
			foreach (Connection connection in new List<Connection>(connectionPanels.Keys))
			{
				if (!present.Contains(connection))
				{
					ConnectionStatusPanel panel = connectionPanels[connection];
					connectionPanels.Remove(connection);
					tickablePanels.Remove(panel);
					StatusPanels.Remove(panel);
					panel.Dispose();
				}
			}
		}

		/// <summary>
		/// Shows a text in the status bar for a while (the "status_text" action of the alerts); any thread
		/// </summary>
		internal void ShowText(string text)
		{
			if (IsDisposed)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new Action<string>(ShowText), text);
				return;
			}
			statusText = text ?? "";
			spacerPanel.Text = statusText;
			spacerPanel.Visible = !string.IsNullOrEmpty(text);
			statusTextTill = DateTime.Now.AddMilliseconds(StatusTextTime);
			PerformLayout();
			Invalidate(true);
		}

		/// <summary>
		/// The text shown by ShowText, "" when none
		/// </summary>
		internal string StatusText
		{
			get { return statusText; }
		}
	}
}
