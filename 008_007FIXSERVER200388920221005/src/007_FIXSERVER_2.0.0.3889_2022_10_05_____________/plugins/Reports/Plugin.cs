using System;
using System.Text;
using System.Windows.Forms;
using core.interfaces;
using guicore;
using guicore.interfaces;
using interfaces;
using utils;
using utils.resources;

namespace plugin
{
	public class Plugin : IPlugin, IDisposable
	{
		public string[] Locales
		{
			get { return iplugin.Locales; }
		}

		public string[] GetAvailableStrings(string locale)
		{
			return iplugin.GetAvailableStrings(locale);
		}

		public string GetString(string stringId, string locale, params object[] args)
		{
			return iplugin.GetString(stringId, locale, args);
		}

		public string[] AvailableResources
		{
			get { return iplugin.AvailableResources; }
		}

		public object GetResource(string stringId)
		{
			return iplugin.GetResource(stringId);
		}

		public string[] AvailableEnabled
		{
			get { return iplugin.AvailableEnabled; }
		}

		public utils.resources.BoolState GetEnabled(string stringId)
		{
			return iplugin.GetEnabled(stringId);
		}

		public string[] AvailableActions
		{
			get { return iplugin.AvailableActions; }
		}

		public ActionResult DoAction(object sender, string actionId, EventArgs args)
		{
			return iplugin.DoAction(actionId, args);
		}

		public int Priority
		{
			get { return iplugin.Priority; }
		}

		public string PluginDescription
		{
			get { return iplugin.PluginDescription; }
		}

		public IWorkSpace WorkSpace
		{
			get { return iplugin.WorkSpace; }
		}

		public core.SessionSettings Settings
		{
			get { return iplugin.Settings; }
		}

		public IDataCacheAccessControl ControlPoint
		{
			get { return iplugin.ControlPoint; }
		}

		public bool Init(IDataCacheAccessControl controlPoint, IWorkSpace workSpace)
		{
			return iplugin.Init(controlPoint, workSpace);
		}

		public Type[] SettingTypes
		{
			get { return iplugin.SettingTypes; }
		}

		public void Dispose()
		{
			iplugin.Dispose();
		}

		public Plugin()
		{
			iplugin = new ReportEvents.PluginHost(this);
		}

		private ReportEvents.PluginHost iplugin;
	}
}
