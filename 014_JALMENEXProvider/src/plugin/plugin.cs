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
            host = new PluginHost();
        }

        public string[] Locales
        {
            get {return (string[])host.LocaleList;}
        }
        public string[] GetAvailableStrings( string locale) 
        {return (string[])host.GetAvailableStrings(locale);}
        public string GetString( string stringId, string locale, params object[] args) 
        {return (string)host.GetString(stringId, locale);}
        public string[] AvailableResources
        {
            get {return (string[])host.ResourceKeys;}
        }
        public object GetResource(string stringId)
        {
            return host.FindResource(stringId);
        }
        public string[] AvailableEnabled
        {
            get {return (string[])host.EnabledKeys;}
        }
        public BoolState GetEnabled(string stringId)
        {return (BoolState)host.FindEnabled(stringId);}
        public string[] AvailableActions
        {
            get {return (string[])host.ActionKeys;}
        }
        public ActionResult DoAction(object sender,  string actionId, EventArgs args)
        {
            return (ActionResult)host.DoAction(actionId, args);
        }

        public int Priority
        {get{return (int)host.PriorityValue;}}

        public string PluginDescription
        {get{return (string)host.Description;}}

        public interfaces.IWorkSpace WorkSpace
        {get{return (interfaces.IWorkSpace)host.WorkSpaceObject;}}

        public SessionSettings Settings
        {
            get { return (SessionSettings)host.SettingsObject; }
        }

        public interfaces.IDataCacheAccessControl ControlPoint
        {
            get { return (interfaces.IDataCacheAccessControl)host.ControlPointObject; }
        }

        public bool Init(interfaces.IDataCacheAccessControl controlPoint, interfaces.IWorkSpace workSpace)
        {
            return host.Init(controlPoint, (controlPoint != null ? controlPoint.Settings : null), workSpace);
        }

        public Type[] SettingTypes
        {
            get { return (Type[])host.SettingTypeList; }
        }

        public void Dispose()
        {
            host.Release();
        }
        #endregion

        private PluginHost host;
    }
}
