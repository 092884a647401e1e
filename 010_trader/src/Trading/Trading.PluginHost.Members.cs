namespace Trading
{
	using System;
	using System.Collections.Generic;

	using core;
	using core.interfaces;

	using interfaces;

	using utils.resources;

	/// <summary>
	/// The plug-in's answers to the plug-in bus: strings, resources, enabled states, actions and settings types
	/// </summary>
	partial class PluginHost : IDisposable
	{
		/// <summary>
		/// Creates the action handlers and registers the action ids each one answers
		/// </summary>
		private void Initialize(object plugin)
		{
			mColumnSettings = new ColumnSettingsMap(this);
			mWrapper = new ObjectWrapper(this);
			mViewSettings = new ViewSettings(this);
			mActionHandlers = new Dictionary<String, ActionHandlerBase>();
			foreach (ActionHandlerBase handler in new ActionHandlerBase[] { mColumnSettings, mWrapper, mViewSettings })
			{
				foreach (string actionId in handler.ActionIds)
				{
					mActionHandlers[actionId] = handler;
				}
			}
		}

		/// <summary>
		/// Sets the commands of the positions menu that are shown, and the lists the plug-in publishes
		/// </summary>
		private void Start()
		{
			string[] shown = new string[]
			{
				StringTable.GetText017(), StringTable.GetText014(), StringTable.GetText016(), StringTable.GetText018(),
				StringTable.GetText019(), StringTable.GetText020(), StringTable.GetText021(), StringTable.GetText022(),
				StringTable.GetText023(), StringTable.GetText024()
			};
			foreach (string id in shown)
			{
				mMenuStates[id] = BoolState.Show;
			}
			// instrument of an order cell is picked from the list only
			mMenuStates[StringTable.GetText329()] = BoolState.True;
			// the terminal nets positions itself (Settings > Netting settings)
			mMenuStates[StringTable.GetText213()] = BoolState.Hidden;

			List<string> actions = new List<string>(mActionHandlers.Keys);
			actions.Add(ColumnSettingsMap.GetMenuActionId);
			mActionIds = actions.ToArray();
			mEnabledIds = new List<string>(mMenuStates.Keys).ToArray();
		}

		internal bool Init(object controlPoint, object settings, object workSpace)
		{
			mControlPoint = controlPoint;
			mSettings = settings;
			mWorkSpace = workSpace;
			return controlPoint != null;
		}

		internal IDataCacheAccessControl ControlPoint
		{
			get { return (IDataCacheAccessControl)mControlPoint; }
		}

		internal SessionSettings Settings
		{
			get { return (SessionSettings)mSettings; }
		}

		internal IWorkSpace WorkSpace
		{
			get { return (IWorkSpace)mWorkSpace; }
		}

		internal IPlugin Plugin
		{
			get { return mPlugin; }
		}

		internal string[] Locales
		{
			get { return new string[] { "en" }; }
		}

		internal string[] GetAvailableStrings(string locale)
		{
			return new List<string>(StringTable.Labels.Keys).ToArray();
		}

		/// <summary>
		/// Label of an id of this plug-in, formatted with the arguments; null for ids the plug-in does not know
		/// </summary>
		internal string GetString(string stringId, string locale, params object[] args)
		{
			string text;
			if (stringId != null && stringId.StartsWith(StringTable.GetText197()))
			{
				// title of a ticket panel: the report id follows the prefix
				return StringTable.Labels[StringTable.GetText196()] + " #" + stringId.Substring(StringTable.GetText197().Length);
			}
			if (stringId == null || !StringTable.Labels.TryGetValue(stringId, out text))
			{
				return null;
			}
			if (args != null && args.Length > 0)
			{
				return string.Format(text, args);
			}
			return text;
		}

		internal string[] AvailableResources
		{
			get { return mColumnSettings.ResourceIds; }
		}

		internal object GetResource(string stringId)
		{
			return mColumnSettings.GetResource(stringId);
		}

		internal string[] AvailableEnabled
		{
			get { return (string[])mEnabledIds; }
		}

		internal BoolState GetEnabled(string stringId)
		{
			BoolState state;
			if (stringId != null && mMenuStates.TryGetValue(stringId, out state))
			{
				return state;
			}
			return BoolState.Undefined;
		}

		internal string[] AvailableActions
		{
			get { return (string[])mActionIds; }
		}

		internal ActionResult DoAction(object sender, string actionId, EventArgs args)
		{
			if (actionId == ColumnSettingsMap.GetMenuActionId)
			{
				// every plug-in adds its commands, so the request goes on to the next
				mColumnSettings.FillMenu(args);
				return ActionResult.Unprocessed;
			}
			ActionHandlerBase handler;
			if (actionId != null && mActionHandlers != null && mActionHandlers.TryGetValue(actionId, out handler))
			{
				return handler.Execute(sender, actionId, args);
			}
			return ActionResult.Unprocessed;
		}

		internal int Priority
		{
			get { return 10; }
		}

		internal string PluginDescription
		{
			get { return "Trading: quote board, order entry, orders, positions, balances, account, news, chat, events"; }
		}

		internal Type[] SettingTypes
		{
			get
			{
				return new Type[]
				{
					typeof(OptionsSettings), typeof(FontSettings), typeof(ChartPanelSettings), typeof(StyleSettings),
					typeof(ColorSettings), typeof(ColorSettings2), typeof(PanelToggleSettings), typeof(ItemListSettings),
					typeof(ItemListSettings2), typeof(InstrumentOrderSettings), typeof(PairSettings), typeof(QppsSettings),
					typeof(PositionSettings), typeof(PositionSettings2), typeof(LayoutSettings)
				};
			}
		}

		public void Dispose()
		{
			if (mActionHandlers != null)
			{
				mActionHandlers.Clear();
			}
			mMenuStates.Clear();
			mControlPoint = null;
			mSettings = null;
			mWorkSpace = null;
		}
	}
}
