/*
 * Entry point the host program loads as a plugin. Every IPlugin member is forwarded to a
 * PluginHost created with a reference to this plugin, which supplies locales, localised strings,
 * resources, enabled states, actions, setting types, session settings and the workspace. Init
 * hands the control point and workspace to that host, and Dispose calls the host's Finish.
 */
namespace plugin
{
	using System;
	using App.Charting;
	using core.interfaces;
	using interfaces;
	using utils.resources;

	public class Plugin : IPlugin, IDisposable
	{
		public Plugin()
		{
			// The host is created in the constructor, so every member below can forward to it.
			host = new PluginHost(this);
		}

		public string[] Locales
		{
			get
			{
				return host.AvailableLocales;
			}
		}

		public string[] GetAvailableStrings(string locale)
		{
			return host.AvailableLocalizableValue(locale);
		}

		public string GetString(string stringId, string locale, params object[] args)
		{
			return host.AvailableLocalizableValue(stringId, locale, args);
		}

		public string[] AvailableResources
		{
			get
			{
				return host.AvailableValueResources;
			}
		}

		public object GetResource(string stringId)
		{
			return host.GetValueResource(stringId);
		}

		public string[] AvailableEnabled
		{
			get
			{
				return host.AvailableValueEnabled;
			}
		}

		public BoolState GetEnabled(string stringId)
		{
			return host.GetValueEnabled(stringId);
		}

		public string[] AvailableActions
		{
			get
			{
				return host.AvailableValueActions;
			}
		}

		public ActionResult DoAction(object sender, string actionId, EventArgs args)
		{
			// The sender is not passed on; only the action id and the arguments reach the host.
			return host.ValueOverride(actionId, args);
		}

		public string PluginDescription
		{
			get
			{
				return host.AvailableValueDescription;
			}
		}

		public int Priority
		{
			get
			{
				return host.Priority;
			}
		}

		public IWorkSpace WorkSpace
		{
			get
			{
				return host.Source;
			}
		}

		public core.SessionSettings Settings
		{
			get
			{
				return host.SessionSettings;
			}
		}

		public IDataCacheAccessControl ControlPoint
		{
			get
			{
				return host.ControlPoint;
			}
		}

		public bool Init(IDataCacheAccessControl controlPoint, IWorkSpace workSpace)
		{
			return host.Init(controlPoint, workSpace);
		}

		public Type[] SettingTypes
		{
			get
			{
				return host.AvailableValueTypes;
			}
		}

		public void Dispose()
		{
			host.Finish();
		}

		private PluginHost host;
	}
}
