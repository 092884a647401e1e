/*
 * Implements IPlugin as a host that mostly answers with empty defaults while holding the context
 * passed to Init. The constructor creates a ProviderHolder bound to this instance, and
 * SettingTypes is read from that holder. Init stores the control point and workspace and copies
 * the control point's Settings, after which WorkSpace, Settings and ControlPoint return those
 * stored values. String, resource, enable and action queries return null, the given id, Undefined
 * or Unprocessed, so callers get no content from this host.
 */
using System;
using core;
using core.interfaces;
using interfaces;
using utils.resources;

namespace Plugins
{
    internal class PluginHost : IPlugin, IDisposable
    {
        private ProviderHolder providerHolder;
        private IWorkSpace workSpace;
        private SessionSettings settings;
        private IDataCacheAccessControl dataCacheAccess;

        internal PluginHost()
        {
            // The holder receives this host at construction, so SettingTypes reads from it even
            // before Init has been called.
            providerHolder = new ProviderHolder(this);
        }

        public Type[] SettingTypes
        {
            get { return (Type[])providerHolder.SettingTypes; }
        }

        public string[] Locales
        {
            get { return null; }
        }

        public string[] GetAvailableStrings(string locale)
        {
            return null;
        }

        public string GetString(string stringId, string locale, params object[] args)
        {
            // Returns the id itself and ignores locale and args, so no lookup or formatting is
            // applied.
            return stringId;
        }

        public string[] AvailableResources
        {
            get { return null; }
        }

        public object GetResource(string stringId)
        {
            return null;
        }

        public string[] AvailableEnabled
        {
            get { return null; }
        }

        public BoolState GetEnabled(string stringId)
        {
            return BoolState.Undefined;
        }

        public string[] AvailableActions
        {
            get { return null; }
        }

        public ActionResult DoAction(object sender, string actionId, EventArgs args)
        {
            return ActionResult.Unprocessed;
        }

        public int Priority
        {
            get { return 0; }
        }

        public string PluginDescription
        {
            get { return ""; }
        }

        public IWorkSpace WorkSpace
        {
            get { return workSpace; }
        }

        public SessionSettings Settings
        {
            get { return settings; }
        }

        public IDataCacheAccessControl ControlPoint
        {
            get { return dataCacheAccess; }
        }

        public bool Init(IDataCacheAccessControl controlPoint, IWorkSpace workSpace)
        {
            dataCacheAccess = controlPoint;
            // With a null control point, settings keeps its earlier value (null on a fresh host),
            // and Init still returns true.
            if (dataCacheAccess != null)
                settings = dataCacheAccess.Settings;
            this.workSpace = workSpace;
            return true;
        }

        public void Dispose()
        {
        }
    }
}
