using System;
using System.Collections.Generic;
using core;
using core.interfaces;
using utils.resources;

namespace App.Encryption
{
    internal partial class PluginHost
    {
        private interfaces.IDataCacheAccessControl controlPoint;
        private SessionSettings settings;
        private interfaces.IWorkSpace workSpace;

        internal object LocaleList
        {
            get { return new string[] { "en" }; }
        }

        internal object ResourceKeys
        {
            get { return new string[0]; }
        }

        internal object EnabledKeys
        {
            get { return new string[0]; }
        }

        internal object ActionKeys
        {
            get
            {
                if (actionSet == null)
                    actionSet = new string[] { StringResources.DecodeConnectionAction(), StringResources.DecodeProtocolsAction(), StringResources.DecodeSettingsAction() };
                return actionSet;
            }
        }

        internal object PriorityValue
        {
            get { return (int)Priority.Medium; }
        }

        internal object Description
        {
            get { return StringResources.DecodeDescription(); }
        }

        internal object WorkSpaceObject
        {
            get { return workSpace; }
        }

        internal object SettingsObject
        {
            get { return settings; }
        }

        internal object ControlPointObject
        {
            get { return controlPoint; }
        }

        internal object SettingTypeList
        {
            get { return new Type[] { typeof(ConnectionOptions) }; }
        }

        // the plug-in's texts (the same in every locale): the names of the server's reports
        private Dictionary<string, string> Strings
        {
            get
            {
                if (stringSet == null)
                {
                    Dictionary<string, string> strings = new Dictionary<string, string>();
                    strings[StringResources.DecodeTradesReport()] = StringResources.DecodeTradesReportName();
                    stringSet = strings;
                }
                return (Dictionary<string, string>)stringSet;
            }
        }

        internal object GetAvailableStrings(string locale)
        {
            return new List<string>(Strings.Keys).ToArray();
        }

        internal object GetString(string stringId, string locale)
        {
            string text;
            return stringId != null && Strings.TryGetValue(stringId, out text) ? text : null;
        }

        // the plug-in has no resources and no enabled states of its own
        internal object FindResource(string stringId)
        {
            return null;
        }

        internal object FindEnabled(string stringId)
        {
            return BoolState.Undefined;
        }

        internal bool Init(interfaces.IDataCacheAccessControl controlPoint, SessionSettings settings, interfaces.IWorkSpace workSpace)
        {
            this.controlPoint = controlPoint;
            this.settings = settings;
            this.workSpace = workSpace;
            hostState = controlPoint;
            return true;
        }

        internal object DoAction(string actionId, EventArgs args)
        {
            if (actionId == StringResources.DecodeConnectionAction())
            {
                GetConnectionArgs connectionArgs = args as GetConnectionArgs;
                if (connectionArgs != null && IsProtocol(connectionArgs.ProtocolId))
                {
                    connectionArgs.Connection = new TradingSession(connectionArgs.ConnectionName, controlPoint);
                    return new ActionResult(true);
                }
            }
            else if (actionId == StringResources.DecodeProtocolsAction())
            {
                // every provider plug-in adds its protocol, so the action is left unprocessed for the next one
                GetAvailableConnectionArgs protocolArgs = args as GetAvailableConnectionArgs;
                if (protocolArgs != null && !protocolArgs.ProtocolList.Contains(primaryName)) protocolArgs.ProtocolList.Add(primaryName);
            }
            else if (actionId == StringResources.DecodeSettingsAction())
            {
                GetConnectionSettingsArgs settingsArgs = args as GetConnectionSettingsArgs;
                if (settingsArgs != null && IsProtocol(settingsArgs.ProtocolId))
                {
                    settingsArgs.DefaultSettings = new ConnectionOptions();
                    return new ActionResult(true);
                }
            }
            return ActionResult.Unprocessed;
        }

        private static bool IsProtocol(string protocolId)
        {
            return string.Equals(protocolId, primaryName, StringComparison.OrdinalIgnoreCase)
                || string.Equals(protocolId, secondaryName, StringComparison.OrdinalIgnoreCase);
        }

        internal void Release()
        {
            controlPoint = null;
            settings = null;
            workSpace = null;
            hostState = null;
        }
    }
}
