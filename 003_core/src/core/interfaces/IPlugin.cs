using System;
using interfaces;
using utils.resources;

namespace core.interfaces
{
	/// <summary>
	/// A plug-in: it answers strings, resources, enabled-states and actions of the program's bus
	/// (utils.resources.ResourceConverter), by Priority, and is started with the data access point and the main window.
	/// </summary>
	public interface IPlugin : IDisposable
	{
		string[] Locales { get; }
		string[] GetAvailableStrings(string locale);
		string GetString(string stringId, string locale, params object[] args);

		string[] AvailableResources { get; }
		object GetResource(string stringId);

		string[] AvailableEnabled { get; }
		BoolState GetEnabled(string stringId);

		string[] AvailableActions { get; }
		ActionResult DoAction(object sender, string actionId, EventArgs args);

		int Priority { get; }
		string PluginDescription { get; }
		IWorkSpace WorkSpace { get; }
		SessionSettings Settings { get; }
		IDataCacheAccessControl ControlPoint { get; }
		Type[] SettingTypes { get; }

		bool Init(IDataCacheAccessControl controlPoint, IWorkSpace workSpace);
	}
}
