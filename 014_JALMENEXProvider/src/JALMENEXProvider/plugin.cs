using System;
using core;
using core.connection;
using core.data;
using core.interfaces;
using core.messages;
using utils;
using utils.net;
using utils.resources;
using App.Encryption;

namespace plugin
{
    public class Plugin : IPlugin, IDisposable
    {

        #region  public interface
        public Plugin()
        {
            resourcesObject = new PluginHost();
        }

        public string[] Locales
        {
            get {return (string[])resourcesObject.LocaleList;}
        }
        public string[] GetAvailableStrings( string locale) 
        {return (string[])resourcesObject.GetAvailableStrings(locale);}
        public string GetString( string stringId, string locale, params object[] args) 
        {return (string)resourcesObject.GetString(stringId, locale);}
        public string[] AvailableResources
        {
            get {return (string[])resourcesObject.ResourceKeys;}
        }
        public object GetResource(string stringId)
        {
            return resourcesObject.FindResource(stringId);
        }
        public string[] AvailableEnabled
        {
            get {return (string[])resourcesObject.EnabledKeys;}
        }
        public BoolState GetEnabled(string stringId)
        {return (BoolState)resourcesObject.FindEnabled(stringId);}
        public string[] AvailableActions
        {
            get {return (string[])resourcesObject.ActionKeys;}
        }
        public ActionResult DoAction(object sender,  string actionId, EventArgs args)
        {
            return (ActionResult)resourcesObject.DoAction(actionId, args);
        }

        public int Priority
        {get{return (int)resourcesObject.PriorityValue;}}

        public string PluginDescription
        {get{return (string)resourcesObject.Description;}}

        public interfaces.IWorkSpace WorkSpace
        {get{return (interfaces.IWorkSpace)resourcesObject.WorkSpaceObject;}}

        public SessionSettings Settings
        {
            get { return (SessionSettings)resourcesObject.SettingsObject; }
        }

        public interfaces.IDataCacheAccessControl ControlPoint
        {
            get { return (interfaces.IDataCacheAccessControl)resourcesObject.ControlPointObject; }
        }

        public bool Init(interfaces.IDataCacheAccessControl controlPoint, interfaces.IWorkSpace workSpace)
        {
            return resourcesObject.Init(controlPoint, (controlPoint != null ? controlPoint.Settings : null), workSpace);
        }

        public Type[] SettingTypes
        {
            get { return (Type[])resourcesObject.SettingTypeList; }
        }

        public void Dispose()
        {
            resourcesObject.Release();
        }
        #endregion

        private PluginHost resourcesObject;
    }
}
