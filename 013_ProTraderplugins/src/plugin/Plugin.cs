/*
 * Exposes the host's plug-in interface by forwarding each property and method to one PluginCore
 * instance, which holds the state. The constructor creates that instance, so every member can be
 * called right after construction. Init and Dispose likewise only pass the host's calls on.
 */
using System;
using utils.resources;

namespace plugin
{
    public class Plugin : core.interfaces.IPlugin, IDisposable
    {
        /// <summary>
        /// Set only in the constructor and never replaced, so its lifetime matches this object's.
        /// </summary>
        private Indicators.PluginCore pluginCore = null;

        public Plugin()
        {
            pluginCore = new Indicators.PluginCore();
        }

        public string[] Locales
        {
            get { return pluginCore.Locales; }
        }

        public string[] GetAvailableStrings(string locale)
        {
            return pluginCore.GetAvailableStrings(locale);
        }

        public string GetString(string stringId, string locale, params object[] args)
        {
            return pluginCore.GetString(stringId, locale);
        }

        public string[] AvailableResources
        {
            get { return pluginCore.AvailableResources; }
        }

        public object GetResource(string stringId)
        {
            return pluginCore.GetResource(stringId);
        }

        public string[] AvailableEnabled
        {
            get { return pluginCore.AvailableEnabled; }
        }

        public BoolState GetEnabled(string stringId)
        {
            return pluginCore.GetEnabled(stringId);
        }

        public string[] AvailableActions
        {
            get { return pluginCore.AvailableActions; }
        }

        public ActionResult DoAction(object sender, string actionId, EventArgs args)
        {
            // The actionId and args are passed on; the sender is not.
            return pluginCore.DoAction(actionId, args);
        }

        public int Priority
        {
            get { return pluginCore.Priority; }
        }

        public string PluginDescription
        {
            get { return pluginCore.PluginDescription; }
        }

        public interfaces.IWorkSpace WorkSpace
        {
            get { return pluginCore.WorkSpace; }
        }

        public core.SessionSettings Settings
        {
            get { return pluginCore.Settings; }
        }

        public interfaces.IDataCacheAccessControl ControlPoint
        {
            get { return pluginCore.ControlPoint; }
        }

        public bool Init(interfaces.IDataCacheAccessControl controlPoint, interfaces.IWorkSpace workSpace)
        {
            // The result of PluginCore.Init is returned to the host unchanged.
            return pluginCore.Init(controlPoint, workSpace);
        }

        public System.Type[] SettingTypes
        {
            get { return pluginCore.SettingTypes; }
        }

        public void Dispose()
        {
            // Disposal is delegated without a guard, so a second Dispose call also reaches
            // PluginCore.Dispose.
            pluginCore.Dispose();
        }
    }
}
