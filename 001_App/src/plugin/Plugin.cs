/*
 * Implements IPlugin by forwarding each member to a single DataCacheController created in the
 * constructor. The plugin keeps no state of its own beyond that controller, so localisation,
 * resources, enabled states, actions, settings types, initialisation and disposal all take their
 * results from it. A host that calls Init passes the access control and workspace straight
 * through.
 */
using System;
using System.Text;
using interfaces;
using core;
using core.interfaces;
using utils.resources;

namespace plugin
{
	public class Plugin : IPlugin, IDisposable
	{
		/// <summary>
		/// Created once in the constructor and never replaced, so every call on this plugin reaches
		/// the same controller instance.
		/// </summary>
		App.Converters.DataCacheController alertObj;

		public Plugin()
		{
			alertObj = new App.Converters.DataCacheController();
		}

		public string[] Locales
		{
			get { return alertObj.Locales; }
		}

		public string[] GetAvailableStrings(string locale)
		{
			return alertObj.GetAvailableStrings(locale);
		}

		public string GetString(string stringId, string locale, params object[] args)
		{
			return alertObj.GetString(stringId, locale);
		}

		public string[] AvailableResources
		{
			get { return alertObj.AvailableResources; }
		}

		public object GetResource(string stringId)
		{
			return alertObj.GetResource(stringId);
		}

		public string[] AvailableEnabled
		{
			get { return alertObj.AvailableEnabled; }
		}

		public BoolState GetEnabled(string stringId)
		{
			return alertObj.GetEnabled(stringId);
		}

		public string[] AvailableActions
		{
			get { return alertObj.AvailableActions; }
		}

		public ActionResult DoAction(object sender, string actionId, EventArgs args)
		{
			// The sender argument is not passed on; the controller receives only the action id and
			// the event arguments.
			return alertObj.DoAction(actionId, args);
		}

		public int Priority
		{
			get { return alertObj.Priority; }
		}

		public string PluginDescription
		{
			get { return alertObj.PluginDescription; }
		}

		public IWorkSpace WorkSpace
		{
			get { return alertObj.CurrentWorkSpace; }
		}

		public SessionSettings Settings
		{
			get { return alertObj.Settings; }
		}

		public IDataCacheAccessControl ControlPoint
		{
			get { return alertObj.ControlPoint; }
		}

		public bool Init(IDataCacheAccessControl controlPoint, IWorkSpace workSpace)
		{
			return alertObj.Init(controlPoint, workSpace);
		}

		public Type[] SettingTypes
		{
			get { return alertObj.SettingTypes; }
		}

		/// <summary>
		/// Disposes the shared controller, which all the other members also use.
		/// </summary>
		public void Dispose()
		{
			alertObj.Dispose();
		}
	}
}
