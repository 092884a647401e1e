using System;

namespace utils.resources
{
	public delegate void RequestHelpDelegate(object sender);
	public delegate string GetStringDelegate(string stringId, object[] args);
	public delegate string[] GetLocalesDelegate();
	public delegate object GetResourceDelegate(string stringId);
	public delegate BoolState GetEnabledDelegate(string stringId);
	public delegate ActionResult DoActionDelegate(object sender, string stringId, EventArgs args);
	public delegate ActionResult LoadPluginDelegate(object pluginObject);
	public delegate Type[] GetTypesDelegate();
}
