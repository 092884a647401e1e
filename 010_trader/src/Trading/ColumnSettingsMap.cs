namespace Trading
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;

	using guicore.controls.panels;
	using guicore.interfaces;

	using interfaces;

	using utils.resources;

	/// <summary>
	/// Panels of the plug-in: their icons, their commands in the main menu, and the actions that create and show them
	/// </summary>
	partial class ColumnSettingsMap
	{
		/// <summary>
		/// Action that asks every plug-in for its menu commands (AskMenuArgs)
		/// </summary>
		internal const string GetMenuActionId = "get_menu";

		private static string[] PanelIds
		{
			get
			{
				return new string[]
				{
					StringTable.GetText001(), StringTable.GetText166(), StringTable.GetText127(), StringTable.GetText011(),
					StringTable.GetText175(), StringTable.GetText319(), StringTable.GetText326(), StringTable.GetText067(),
					StringTable.GetText305(), StringTable.GetText149(), StringTable.GetText165(), StringTable.GetText325(),
					StringTable.GetText324(), StringTable.GetText120()
				};
			}
		}

		/// <summary>
		/// Action that asks the owner of a panel id to create the panel (GetPanelArgs)
		/// </summary>
		internal const string GetPanelActionId = "get_panel";

		/// <summary>
		/// Action of the main window that shows a panel (ShowPanelArgs); it asks the panel's owner through get_panel
		/// </summary>
		internal const string ShowPanelActionId = "show_panel";

		internal override string[] ActionIds
		{
			get
			{
				return new string[] { GetPanelActionId, StringTable.GetText497(), StringTable.GetText163(), StringTable.GetText196() };
			}
		}

		internal string[] ResourceIds
		{
			get { return toolStripNames; }
		}

		internal object GetResource(string id)
		{
			object resource;
			if (id != null && toolStripObjectDictionary.TryGetValue(id, out resource))
			{
				return resource;
			}
			return null;
		}

		/// <summary>
		/// Image of the icon stored under an id
		/// </summary>
		internal Image GetIcon(string id)
		{
			object resource = GetResource(id);
			Icon icon = resource as Icon;
			if (icon != null)
			{
				return (Image)iconTypeConverter.ConvertFrom(icon);
			}
			return resource as Image;
		}

		/// <summary>
		/// Creates the panel with the id
		/// </summary>
		internal static ApplicationPanel CreatePanel(string panelId, IDataCacheAccessControl cp, bool newPanelCreated)
		{
			if (panelId == StringTable.GetText001()) return new InstrumentListPanel(cp, newPanelCreated);
			if (panelId == StringTable.GetText166()) return new InstrumentPanel(cp, newPanelCreated);
			if (panelId == StringTable.GetText127()) return new InstrumentPanel3(cp, newPanelCreated);
			if (panelId == StringTable.GetText011()) return new PositionsPanel2(cp, newPanelCreated);
			if (panelId == StringTable.GetText175()) return new OrderPanel(cp, newPanelCreated);
			if (panelId == StringTable.GetText319()) return new BalancesPanel(cp, newPanelCreated);
			if (panelId == StringTable.GetText326()) return new ExpositionPanel(cp, newPanelCreated);
			if (panelId == StringTable.GetText067()) return new AccountSummaryPanel(cp, newPanelCreated);
			if (panelId == StringTable.GetText305()) return new EventHistoryPanel(cp, newPanelCreated);
			if (panelId == StringTable.GetText149()) return new NewsPanel(cp, newPanelCreated);
			if (panelId == StringTable.GetText165()) return new ChatPanel(cp, newPanelCreated);
			if (panelId == StringTable.GetText325()) return new InstrumentPanel2(cp, newPanelCreated);
			if (panelId == StringTable.GetText324()) return new InstrumentLookupPanel(cp, newPanelCreated);
			if (panelId == StringTable.GetText120()) return new WebBrowserPanel(cp, newPanelCreated);
			return null;
		}

		/// <summary>
		/// Shows a panel in the workspace
		/// </summary>
		internal static void ShowPanel(ApplicationPanel panel, IWorkSpace workSpace)
		{
			if (workSpace != null)
			{
				workSpace.AddPanel(panel, ApplicationPanelInitFlags.None);
			}
			else
			{
				panel.Show();
			}
		}

		internal override ActionResult Execute(object sender, string actionId, EventArgs eventArgs)
		{
			IDataCacheAccessControl cp = Host.ControlPoint;
			if (cp == null)
			{
				return ActionResult.Unprocessed;
			}
			if (actionId == StringTable.GetText497())
			{
				NewOrderArgs orderArgs = eventArgs as NewOrderArgs;
				InstrumentPanel orderPanel = new InstrumentPanel(cp, true);
				ShowPanel(orderPanel, Host.WorkSpace);
				if (orderArgs != null)
				{
					if (orderArgs.Account != null)
					{
						orderPanel.Account = orderArgs.Account;
					}
					if (orderArgs.Instrument != null)
					{
						orderPanel.changeSymbol(orderArgs.Instrument.ToString(), false);
					}
				}
				return Done;
			}
			if (actionId == StringTable.GetText163())
			{
				OpenQuoteHistoryArgs historyArgs = eventArgs as OpenQuoteHistoryArgs;
				InstrumentPanel2 historyPanel = new InstrumentPanel2(cp, true);
				ShowPanel(historyPanel, Host.WorkSpace);
				if (historyArgs != null && historyArgs.Instrument != null)
				{
					historyPanel.changeSymbol(historyArgs.Symbol, false);
				}
				return Done;
			}
			if (actionId == StringTable.GetText196())
			{
				ShowTicketArgs ticketArgs = eventArgs as ShowTicketArgs;
				if (ticketArgs == null || ticketArgs.Ticket == null)
				{
					return ActionResult.Unprocessed;
				}
				ReportPanel.ShowTicket(ticketArgs.Ticket, Host.WorkSpace, cp);
				return Done;
			}
			GetPanelArgs getArgs = eventArgs as GetPanelArgs;
			if (actionId == GetPanelActionId && getArgs != null)
			{
				ApplicationPanel panel = CreatePanel(getArgs.PanelId, cp, getArgs.NewPanelCreated);
				if (panel == null)
				{
					return ActionResult.Unprocessed;
				}
				getArgs.Panel = panel;
				return Done;
			}
			return ActionResult.Unprocessed;
		}

		/// <summary>
		/// Adds the commands of the main menu: the panels (View), the news search (Tools) and the netting settings (Settings)
		/// </summary>
		internal void FillMenu(EventArgs args)
		{
			AskMenuArgs menuArgs = args as AskMenuArgs;
			if (menuArgs == null)
			{
				return;
			}
			int sortId = 1000;
			if (menuArgs.MenuGroup == MenuGroup.MainMenu)
			{
				foreach (string panelId in PanelIds)
				{
					menuArgs.Items.Add(new UICommand(ShowPanelActionId, new ShowPanelArgs(panelId), Host.Plugin, panelId, GetIcon(panelId), sortId++));
				}
			}
			else if (menuArgs.MenuGroup == MenuGroup.Tools)
			{
				menuArgs.Items.Add(new UICommand(StringTable.GetText222(), new TableItemArgs(null, null), Host.Plugin, StringTable.GetText222(), sortId));
			}
			else if (menuArgs.MenuGroup == MenuGroup.Settings)
			{
				menuArgs.Items.Add(new UICommand(StringTable.GetText214(), new TableItemArgs(null, null), Host.Plugin, StringTable.GetText214(), sortId));
			}
		}
	}
}
