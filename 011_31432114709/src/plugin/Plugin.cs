/*
 * Serves as the public plug-in entry point the program creates, forwarding every member to an
 * App.PluginHost built in the constructor. The host receives this object, so the menu command it
 * adds names this plug-in as its target. Dispose cancels the host's running downloads.
 */
using System;
using System.Windows.Forms;
using core;
using interfaces;
using utils;
using utils.resources;
namespace plugin
{
	public class Plugin: core.interfaces.IPlugin, IDisposable
	{
		private App.PluginHost host;
		/// <summary>
		/// Default constructor.
		/// </summary>
		public Plugin()
		{
			// The host registers itself with the application's settings during construction.
			host = new App.PluginHost(this);
		}
		public string[] Locales
		{
			get
			{
				return host.Locales;
			}
		}
		public string[] GetAvailableStrings(string locale)
		{
			return host.GetAvailableStrings(locale);
		}
		public string GetString(string stringId, string locale, params object[] args)
		{
			// The format arguments are not passed on, so any returned text is unformatted.
			return host.GetString(stringId, locale);
		}
		public string[] AvailableResources
		{
			get
			{
				return host.AvailableResources;
			}
		}
		public object GetResource(string stringId)
		{
			return host.GetResource(stringId);
		}
		public string[] AvailableEnabled
		{
			get
			{
				return host.AvailableEnabled;
			}
		}
		public BoolState GetEnabled(string stringId)
		{
			return host.GetEnabled(stringId);
		}
		public string[] AvailableActions
		{
			get
			{
				return host.AvailableActions;
			}
		}
		public ActionResult DoAction(object sender, string actionId, EventArgs args)
		{
			// The sender is dropped; the host acts only on the action id and its arguments.
			return host.DoAction(actionId, args);
		}
		public int Priority
		{
			get
			{
				return host.Priority;
			}
		}
		public string PluginDescription
		{
			get
			{
				return host.PluginDescription;
			}
		}
		public interfaces.IWorkSpace WorkSpace
		{
			get
			{
				return host.WorkSpace;
			}
		}
		public SessionSettings Settings
		{
			get
			{
				return host.Settings;
			}
		}
		public IDataCacheAccessControl ControlPoint
		{
			get
			{
				return host.ControlPoint;
			}
		}
		public bool Init(IDataCacheAccessControl controlPoint, interfaces.IWorkSpace workSpace)
		{
			// Init stores the control point and workspace and may start a quiet update check.
			return host.Init(controlPoint, workSpace);
		}
		public Type[] SettingTypes
		{
			get
			{
				return host.SettingTypes;
			}
		}
		public void Dispose()
		{
			host.Dispose();
		}
	}
}
