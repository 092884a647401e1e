using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using App.Forms;
using App.Panels;
using controls.settings;
using core;
using core.connection;
using guicore.controls.element;
using guicore.controls.panels;
using guicore.hotkeys;
using guicore.interfaces;
using interfaces;
using utils.resources;
using utils.settings;

namespace App.Actions
{
	/// <summary>
	/// Menu commands of the built-in plug-ins: the commands of one menu group, added to AskMenuArgs
	/// </summary>
	internal static class MenuCommands
	{
		/// <summary>Action the main window asks the menus with</summary>
		internal const string AskMenu = "get_menu";
		/// <summary>Action the main window asks the toolbars with</summary>
		internal const string AskToolbar = "get_toolbar";

		internal static void Add(AskMenuArgs args, MenuGroup group, IPluginOwner owner, string[] commands, int firstSortId)
		{
			if (args == null || args.MenuGroup != group)
			{
				return;
			}
			for (int i = 0; i < commands.Length; i++)
			{
				if (commands[i] == null)
				{
					args.Items.Add(new UICommandSeparator(firstSortId + i));
					continue;
				}
				args.Items.Add(new UICommand(commands[i], null, owner.Plugin, commands[i], firstSortId + i));
			}
		}
	}

	/// <summary>
	/// A helper that knows its plug-in
	/// </summary>
	internal interface IPluginOwner
	{
		core.interfaces.IPlugin Plugin { get; }
	}

	internal partial class PanelBase : IPluginOwner
	{
		core.interfaces.IPlugin IPluginOwner.Plugin
		{
			get { return Owner; }
		}

		/// <summary>
		/// The window dialogs are shown over
		/// </summary>
		protected IWin32Window DialogOwner
		{
			get { return NetTrader; }
		}

		protected string Locale
		{
			get { return Owner.Settings != null ? Owner.Settings.Locale : EnglishStrings.Locale; }
		}

		protected static ActionResult Done
		{
			get { return new ActionResult(true); }
		}
	}

	/// <summary>
	/// The File and Settings menus (ActionsProvider): log in, disconnect, exit; connection settings, preferences, hot keys
	/// </summary>
	partial class ModuleWrapper
	{
		internal const string Login = Configuration.MainForm.LoginAction;
		internal const string DisconnectAll = "file.disconnectAll";
		internal const string Exit = "file.exit";
		internal const string Connections = "settings.connections";
		internal const string Preferences = "settings.preferences";
		internal const string HotKeys = "settings.hotkeys";
		private const string PreferencesTitle = "settings.preferences.title";

		internal void wj()
		{
			state = new string[] { Login, DisconnectAll, Exit, Connections, Preferences, HotKeys, MenuCommands.AskMenu };
		}

		/// <summary>The actions (string[])</summary>
		internal object ehi
		{
			get
			{
				if (state == null)
				{
					wj();
				}
				return state;
			}
		}

		internal object bhp(string actionId, EventArgs args)
		{
			BaseApplication application = BaseApplication.App;
			switch (actionId)
			{
				case MenuCommands.AskMenu:
					MenuCommands.Add(args as AskMenuArgs, MenuGroup.File, this, new string[] { Login, DisconnectAll, null, Exit }, 100);
					MenuCommands.Add(args as AskMenuArgs, MenuGroup.Settings, this, new string[] { Connections, Preferences, HotKeys }, 100);
					return ActionResult.Unprocessed;
				case Login:
					if (application == null)
					{
						return ActionResult.Unprocessed;
					}
					using (LoginForm form = new LoginForm(application.ConnectionList, application.Settings, Owner.WorkSpace))
					{
						form.ShowDialog(DialogOwner);
					}
					return Done;
				case DisconnectAll:
					if (application == null)
					{
						return ActionResult.Unprocessed;
					}
					application.ConnectionList.DisconnectAll();
					return Done;
				case Exit:
					if (NetTrader == null)
					{
						return ActionResult.Unprocessed;
					}
					NetTrader.Close();
					return Done;
				case Connections:
					if (application == null)
					{
						return ActionResult.Unprocessed;
					}
					using (ConnectionSettingsForm form = new ConnectionSettingsForm(application.Settings, Owner.WorkSpace))
					{
						form.Connections = application.ConnectionList;
						form.ShowDialog(DialogOwner);
					}
					return Done;
				case Preferences:
					if (application == null)
					{
						return ActionResult.Unprocessed;
					}
					ShowPreferences(application.Settings);
					return Done;
				case HotKeys:
					HotKeysManager.Instance.ShowSettingsScreen(Locale);
					return Done;
			}
			return ActionResult.Unprocessed;
		}

		/// <summary>
		/// The settings editor on the terminal settings and the settings of the plug-ins; what is applied is set back
		/// </summary>
		private void ShowPreferences(SessionSettings settings)
		{
			List<ISettable> owners = new List<ISettable>();
			List<ICloneable> list = new List<ICloneable>();
			list.Add(settings.Settings);
			owners.Add(null);
			foreach (ISettable settable in settings.SettingsList)
			{
				if (settable is HotKeysManager)
				{
					continue;
				}
				ICloneable value = settable.Settings;
				if (value != null)
				{
					list.Add(value);
					owners.Add(settable);
				}
			}
			using (PropertiesEditorScr editor = new PropertiesEditorScr(ResourceConverter.GetString(PreferencesTitle), list))
			{
				if (NetTrader != null)
				{
					editor.Style = NetTrader.Style;
				}
				EventHandler<ApplyEventArgs> apply = delegate(object sender, ApplyEventArgs e)
				{
					NotifyPanels(true);
					Apply(settings, owners, list, e.Settings);
					NotifyPanels(false);
				};
				editor.ApplyEvent += apply;
				if (editor.ShowDialog(DialogOwner) == DialogResult.OK)
				{
					NotifyPanels(true);
					for (int i = 0; i < editor.SettingsList.Count && i < owners.Count; i++)
					{
						SetBack(settings, owners[i], editor.SettingsList[i]);
					}
					NotifyPanels(false);
				}
				editor.ApplyEvent -= apply;
			}
		}

		/// <summary>
		/// The panels of every workspace hear of the settings before and after they change (linking, style, columns)
		/// </summary>
		private void NotifyPanels(bool before)
		{
			if (NetTrader == null)
			{
				return;
			}
			foreach (Configuration.DockingWorkspace workSpace in NetTrader.WorkSpaces)
			{
				foreach (ApplicationPanel panel in workSpace.Forms)
				{
					if (before)
					{
						panel.OnBeforeSettingsChanged();
					}
					else
					{
						panel.OnSettingsChanged();
					}
				}
			}
		}

		private static void Apply(SessionSettings settings, List<ISettable> owners, List<ICloneable> list, ICloneable edited)
		{
			if (edited == null)
			{
				return;
			}
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i] != null && list[i].GetType() == edited.GetType())
				{
					SetBack(settings, owners[i], edited);
					return;
				}
			}
		}

		private static void SetBack(SessionSettings settings, ISettable owner, ICloneable edited)
		{
			if (edited == null)
			{
				return;
			}
			if (owner == null)
			{
				settings.Settings = edited;
			}
			else if (owner.CheckSettings(edited))
			{
				owner.Settings = edited;
			}
		}
	}

	/// <summary>
	/// The Help menu's About commands (ActionHandler)
	/// </summary>
	internal partial class ItemView
	{
		internal const string About = "help.about";
		internal const string Copyright = "help.copyright";

		internal void BuildInformationTable()
		{
			initialTemplate = new string[] { About, Copyright, MenuCommands.AskMenu };
		}

		/// <summary>The actions (string[])</summary>
		internal object Actions
		{
			get
			{
				if (initialTemplate == null)
				{
					BuildInformationTable();
				}
				return initialTemplate;
			}
		}

		internal object ExecuteAction(string actionId, EventArgs args)
		{
			switch (actionId)
			{
				case MenuCommands.AskMenu:
					MenuCommands.Add(args as AskMenuArgs, MenuGroup.Help, this, new string[] { null, About, Copyright }, 900);
					return ActionResult.Unprocessed;
				case About:
					using (AboutForm form = new AboutForm(Owner.WorkSpace))
					{
						form.ShowDialog(DialogOwner);
					}
					return Done;
				case Copyright:
					using (AboutDialog dialog = new AboutDialog())
					{
						dialog.ShowDialog(DialogOwner);
					}
					return Done;
			}
			return ActionResult.Unprocessed;
		}
	}

	/// <summary>
	/// The help (ResourceAdapter): "help.show" with GetHelpArgs, the core's "request_help", and the Help menu item
	/// </summary>
	internal partial class IconResourceProvider
	{
		internal const string ShowHelp = "help.show";
		internal const string RequestHelp = "request_help";
		private const string HelpFileId = "Help.FileName";
		private const string HelpNotFound = "help.notFound";

		internal void wj()
		{
			tag = new string[] { ShowHelp, RequestHelp, MenuCommands.AskMenu };
		}

		/// <summary>The resources (string[])</summary>
		internal object ehw
		{
			get { return resourceKeys; }
		}

		/// <summary>The actions (string[])</summary>
		internal object ehx
		{
			get
			{
				if (tag == null)
				{
					wj();
				}
				return tag;
			}
		}

		internal object bpo(string stringId)
		{
			object resource;
			if (stringId != null && resources.TryGetValue(stringId, out resource))
			{
				return resource;
			}
			return null;
		}

		internal object bpo(object sender, string actionId, EventArgs args)
		{
			switch (actionId)
			{
				case MenuCommands.AskMenu:
					AskMenuArgs menu = args as AskMenuArgs;
					if (menu != null && menu.MenuGroup == MenuGroup.Help)
					{
						menu.Items.Add(new UICommand(ShowHelp, new GetHelpArgs(ResourceConverter.GetString(HelpFileId)), Owner, ShowHelp, 10));
					}
					return ActionResult.Unprocessed;
				case ShowHelp:
					GetHelpArgs help = args as GetHelpArgs;
					Show(help != null ? help.Control : sender as Control, help != null ? help.FileName : null, help != null ? help.TopicIndex : null);
					return Done;
				case RequestHelp:
					Show(sender as Control, null, null);
					return Done;
			}
			return ActionResult.Unprocessed;
		}

		/// <summary>
		/// Opens the help file (the program folder's) at the topic; a missing file is said in a message
		/// </summary>
		private void Show(Control control, string fileName, string topic)
		{
			if (string.IsNullOrEmpty(fileName))
			{
				fileName = ResourceConverter.GetString(HelpFileId);
			}
			string path = Path.IsPathRooted(fileName) ? fileName : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
			if (!File.Exists(path))
			{
				AdvancedMessageBox.ShowMessage(ResourceConverter.GetString(HelpNotFound, new object[] { path }),
					ResourceConverter.GetString(ShowHelp), MessageBoxButtons.OK, MessageBoxIcon.Information,
					NetTrader != null ? NetTrader.Style : Crownwood.DotNetMagic.Common.VisualStyle.IDE2005);
				return;
			}
			Control parent = control ?? NetTrader;
			if (string.IsNullOrEmpty(topic))
			{
				Help.ShowHelp(parent, path);
			}
			else
			{
				// the help page at the topic's section: its address with the topic as the anchor
				Help.ShowHelp(parent, new Uri(path).AbsoluteUri + "#" + Uri.EscapeDataString(topic));
			}
		}
	}

	/// <summary>
	/// Panels (ResourceModule): "show_panel" for any panel id, and GuiCore's own panel, the local clocks
	/// </summary>
	internal partial class PluginBinding
	{
		internal const string ShowPanelAction = "show_panel";
		internal const string GetPanelAction = Configuration.DockingWorkspace.GetPanelAction;
		/// <summary>Panel id of the local clocks (ColumnTablePanel.ToString())</summary>
		internal const string LocalClocks = "Локальные часы";

		internal void Load()
		{
			state = new string[] { ShowPanelAction, GetPanelAction, MenuCommands.AskMenu };
		}

		/// <summary>The resources (string[]): none of its own</summary>
		internal object ResourceNames
		{
			get { return new string[0]; }
		}

		/// <summary>The actions (string[])</summary>
		internal object ActionNames
		{
			get
			{
				if (state == null)
				{
					Load();
				}
				return state;
			}
		}

		internal object Resolve(string stringId)
		{
			return null;
		}

		internal object Resolve(string actionId, EventArgs args)
		{
			switch (actionId)
			{
				case MenuCommands.AskMenu:
					AskMenuArgs menu = args as AskMenuArgs;
					if (menu != null && menu.MenuGroup == MenuGroup.View)
					{
						menu.Items.Add(new UICommand(ShowPanelAction, new ShowPanelArgs(LocalClocks), null, LocalClocks, 500));
					}
					return ActionResult.Unprocessed;
				case GetPanelAction:
					GetPanelArgs get = args as GetPanelArgs;
					if (get != null && get.PanelId == LocalClocks && Owner.ControlPoint != null)
					{
						get.Panel = new ColumnTablePanel(Owner.ControlPoint, false);
						return Done;
					}
					return ActionResult.Unprocessed;
				case ShowPanelAction:
					ShowPanelArgs show = args as ShowPanelArgs;
					if (show == null || NetTrader == null)
					{
						return ActionResult.Unprocessed;
					}
					ApplicationPanel panel = NetTrader.GetPanel(show.PanelId) as ApplicationPanel;
					if (panel != null)
					{
						panel.Show();
						panel.BringToFront();
						panel.Activate();
					}
					else
					{
						panel = NetTrader.ShowPanel(show.PanelId, ApplicationPanelInitFlags.None) as ApplicationPanel;
					}
					show.Panel = panel;
					return panel != null ? Done : ActionResult.Unprocessed;
			}
			return ActionResult.Unprocessed;
		}
	}

	/// <summary>
	/// The workspaces (PluginAdapter): the Window menu's new / close / save, their labels, and the names the core asks for
	/// </summary>
	internal partial class ControlActionSet
	{
		internal const string NewWorkSpace = "workspace.new";
		internal const string CloseWorkSpace = "workspace.close";
		internal const string SaveWorkSpaces = "workspace.save";
		/// <summary>The core asks the saved workspace names with it (SettingsArgs)</summary>
		internal const string GetWorkSpaces = "get_workspaces";

		internal void Reset()
		{
			FFirstAction = new string[] { EnglishStrings.Locale };
			FSecondAction = EnglishStrings.CreateWorkSpaceTexts();
			FThirdAction = new string[] { NewWorkSpace, CloseWorkSpace, SaveWorkSpaces, GetWorkSpaces, MenuCommands.AskMenu };
		}

		private Dictionary<string, string> Texts
		{
			get
			{
				if (FSecondAction == null)
				{
					Reset();
				}
				return (Dictionary<string, string>)FSecondAction;
			}
		}

		/// <summary>The locales (string[])</summary>
		internal object locales
		{
			get
			{
				if (FFirstAction == null)
				{
					Reset();
				}
				return FFirstAction;
			}
		}

		/// <summary>The string ids (string[])</summary>
		internal object fields
		{
			get
			{
				string[] keys = new string[Texts.Count];
				Texts.Keys.CopyTo(keys, 0);
				return keys;
			}
		}

		/// <summary>The label of a workspace command, null for other ids</summary>
		internal object GetText(string stringId)
		{
			string text;
			return stringId != null && Texts.TryGetValue(stringId, out text) ? text : null;
		}

		/// <summary>The actions (string[])</summary>
		internal object actions
		{
			get
			{
				if (FThirdAction == null)
				{
					Reset();
				}
				return FThirdAction;
			}
		}

		internal object DoAction(string actionId, EventArgs args)
		{
			Configuration.MainForm mainForm = NetTrader;
			switch (actionId)
			{
				case MenuCommands.AskMenu:
					MenuCommands.Add(args as AskMenuArgs, MenuGroup.Window, this, new string[] { NewWorkSpace, CloseWorkSpace, SaveWorkSpaces }, 100);
					return ActionResult.Unprocessed;
				case GetWorkSpaces:
					core.interfaces.SettingsArgs names = args as core.interfaces.SettingsArgs;
					if (names == null || mainForm == null)
					{
						return ActionResult.Unprocessed;
					}
					foreach (Configuration.DockingWorkspace workSpace in mainForm.WorkSpaces)
					{
						if (!names.Names.Contains(workSpace.TextName))
						{
							names.Names.Add(workSpace.TextName);
						}
					}
					return Done;
				case NewWorkSpace:
					if (mainForm == null)
					{
						return ActionResult.Unprocessed;
					}
					mainForm.CreateWorkSpace(ResourceConverter.GetString(Configuration.DockingWorkspace.LayoutKey) + StringTable.LoadText110() + (mainForm.WorkSpaces.Count + 1), null);
					return Done;
				case CloseWorkSpace:
					if (mainForm == null || mainForm.CurrentWorkSpace == null)
					{
						return ActionResult.Unprocessed;
					}
					mainForm.CloseWorkSpace(mainForm.CurrentWorkSpace);
					return Done;
				case SaveWorkSpaces:
					if (mainForm == null)
					{
						return ActionResult.Unprocessed;
					}
					mainForm.SaveLayout();
					return Done;
			}
			return ActionResult.Unprocessed;
		}
	}

	/// <summary>
	/// The nine actions on the active panel (ResourcesAndActionsProvider): their icons, the standard toolbar's buttons,
	/// and the running of each on the panel when it allows it (ApplicationPanel.EnabledAction)
	/// </summary>
	internal partial class ControlActionMap
	{
		/// <summary>The action ids in the toolbar's order</summary>
		internal static string[] PanelActions
		{
			get
			{
				return new string[] { StringTable.LoadText348(), StringTable.LoadText349(), StringTable.LoadText350(), StringTable.LoadText351(),
					StringTable.LoadText352(), StringTable.LoadText353(), StringTable.LoadText354(), StringTable.LoadText355(), StringTable.LoadText356() };
			}
		}

		internal void wj()
		{
			string[] keys = new string[FAvailableAction.Count];
			FAvailableAction.Keys.CopyTo(keys, 0);
			FTradeUniform = keys;
			List<string> actions = new List<string>(PanelActions);
			actions.Add(MenuCommands.AskToolbar);
			FCourseOptim = actions.ToArray();
		}

		/// <summary>The resources (string[]): the icons of the actions</summary>
		internal object egt
		{
			get
			{
				if (FTradeUniform == null)
				{
					wj();
				}
				return FTradeUniform;
			}
		}

		/// <summary>The actions (string[])</summary>
		internal object egu
		{
			get
			{
				if (FCourseOptim == null)
				{
					wj();
				}
				return FCourseOptim;
			}
		}

		/// <summary>The icon of an action, null for other ids</summary>
		internal object axp(string stringId)
		{
			object icon;
			return stringId != null && FAvailableAction.TryGetValue(stringId, out icon) ? icon : null;
		}

		internal object axp(string actionId, EventArgs args)
		{
			if (actionId == MenuCommands.AskToolbar)
			{
				AskToolBarArgs toolbar = args as AskToolBarArgs;
				if (toolbar != null && toolbar.ToolGroup == ToolbarGroup.MainToolbar)
				{
					string[] panelActions = PanelActions;
					for (int i = 0; i < panelActions.Length; i++)
					{
						if (i == 2 || i == 4 || i == 6)
						{
							toolbar.Items.Add(new UICommandSeparator(100 + i * 10 - 1));
						}
						toolbar.Items.Add(new UICommand(panelActions[i], null, Owner, panelActions[i], FAvailableAction[panelActions[i]], 100 + i * 10));
					}
				}
				return ActionResult.Unprocessed;
			}
			if (Array.IndexOf(PanelActions, actionId) < 0 || NetTrader == null)
			{
				return ActionResult.Unprocessed;
			}
			ApplicationPanel panel = NetTrader.ActivePanel;
			if (panel == null || !panel.EnabledAction(actionId))
			{
				return ActionResult.Unprocessed;
			}
			Run(panel, actionId);
			return Done;
		}

		private static void Run(ApplicationPanel panel, string actionId)
		{
			object sender = panel;
			EventArgs e = EventArgs.Empty;
			if (actionId == StringTable.LoadText348())
				panel.OnExportMenuPrint(sender, e);
			else if (actionId == StringTable.LoadText349())
				panel.OnExportMenuPrintPreview(sender, e);
			else if (actionId == StringTable.LoadText350())
				panel.OnExportMenuExcel(sender, e);
			else if (actionId == StringTable.LoadText351())
				panel.OnExportMenuClipboard(sender, e);
			else if (actionId == StringTable.LoadText352())
				panel.OnFilterMenuFind(sender, e);
			else if (actionId == StringTable.LoadText353())
				panel.OnFilterMenuSet(sender, e);
			else if (actionId == StringTable.LoadText354())
				panel.OnExportMenuMakeShot(sender, e);
			else if (actionId == StringTable.LoadText355())
				panel.OnExportMenuMakeShotEmail(sender, e);
			else if (actionId == StringTable.LoadText356())
				panel.OnViewMenuSettings(sender, e);
		}
	}

	/// <summary>
	/// The service of the main window (ToolbarActionHost): the panel actions' buttons follow the active panel,
	/// and "status_text" shows a text in the status bar
	/// </summary>
	internal partial class ProviderWrapper
	{
		internal const string StatusText = guicore.ResId.StatusText;
		/// <summary>How often the toolbar buttons are brought up to date, ms</summary>
		private const int UpdateInterval = 500;

		internal void Start()
		{
			if (state != null)
			{
				return;
			}
			Timer timer = new Timer();
			timer.Interval = UpdateInterval;
			timer.Tick += new EventHandler(timer_Tick);
			timer.Start();
			state = timer;
		}

		/// <summary>The actions (string[])</summary>
		internal object ServiceControlActions
		{
			get { return new string[] { StatusText }; }
		}

		internal object DoAction(string actionId, EventArgs args)
		{
			if (actionId == StatusText && NetTrader != null)
			{
				SelectedObjectArgs text = args as SelectedObjectArgs;
				NetTrader.ShowStatusText(text != null && text.SelectedObject != null ? text.SelectedObject.ToString() : "");
				return Done;
			}
			return ActionResult.Unprocessed;
		}

		/// <summary>
		/// A button of a panel action is enabled when the active panel allows the action
		/// </summary>
		private void timer_Tick(object sender, EventArgs e)
		{
			Configuration.MainForm mainForm = NetTrader;
			if (mainForm == null || mainForm.IsDisposed)
			{
				return;
			}
			ToolStrip toolbar = mainForm.GetToobar(ToolbarGroup.MainToolbar);
			if (toolbar == null)
			{
				return;
			}
			ApplicationPanel panel = mainForm.ActivePanel;
			string[] panelActions = ControlActionMap.PanelActions;
			foreach (ToolStripItem item in toolbar.Items)
			{
				UICommand command = item.Tag as UICommand;
				if (command != null && Array.IndexOf(panelActions, command.CommandId) >= 0)
				{
					bool enabled = panel != null && panel.EnabledAction(command.CommandId);
					if (item.Enabled != enabled)
					{
						item.Enabled = enabled;
					}
				}
			}
		}
	}
}
