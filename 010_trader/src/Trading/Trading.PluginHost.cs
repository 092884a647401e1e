/*
 * Wraps one plugin object: the constructor keeps it as an IPlugin, then calls Initialize and Start
 * in that order.
 */
namespace Trading
{
	using System;
	using System.Collections.Generic;

	using core.interfaces;

	using utils.resources;

	partial class PluginHost
	{
		private object mControlPoint;
		private object mSettings;
		private object mWorkSpace;
		private object mActionIds;
		private object mEnabledIds;
		private IPlugin mPlugin;
		private ColumnSettingsMap mColumnSettings;
		private ObjectWrapper mWrapper;
		private ViewSettings mViewSettings;
		private Dictionary<String, ActionHandlerBase> mActionHandlers;
		private object mObject6;
		/// <summary>
		/// Field initializers run before the constructor body, so this dictionary already exists
		/// when Initialize is called.
		/// </summary>
		private Dictionary<String, BoolState> mMenuStates = new Dictionary<String, BoolState>();

		internal PluginHost(object plugin)
		{
			// If the object does not implement IPlugin, this cast throws InvalidCastException and
			// neither Initialize nor Start runs.
			mPlugin = (IPlugin)plugin;
			Initialize(plugin);
			Start();
		}
	}
}
