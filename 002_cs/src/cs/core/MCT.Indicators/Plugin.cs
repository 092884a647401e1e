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
			host = new PluginHost(this);
		}

		public string[] GetAvailableStrings(string locale)
		{
			return host.AvailableLocalizableValue(locale);
		}

		public string GetString(string stringId, string locale, params object[] args)
		{
			return host.AvailableLocalizableValue(stringId, locale, new object[0]);
		}

		public object GetResource(string stringId)
		{
			return host.GetValueResource(stringId);
		}

		public BoolState GetEnabled(string stringId)
		{
			return (BoolState)host.GetValueEnabled(stringId);
		}

		public string[] AvailableActions
		{
			get
			{
				return (string[])host.AvailableValueActions;
			}
		}

		public ActionResult DoAction(object sender, string actionId, EventArgs args)
		{
			return (ActionResult)host.ValueOverride(actionId, args);
		}

		public string PluginDescription
		{
			get
			{
				return (string)host.AvailableValueDescription;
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
				return (Type[])host.AvailableValueTypes;
			}
		}

		public void Dispose()
		{
			host.Finish();
		}

		private PluginHost host;
	}
}
