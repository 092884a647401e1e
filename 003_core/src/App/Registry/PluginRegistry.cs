/*
 * Static state for the plugin registry, shared by every instance and by all parts of this partial
 * class. Plugins are held as a flat list, in two string-to-plugin maps, in a two-level string map
 * and in string-keyed lists. Beside them sit the known plugin types, four string keys fixed at
 * type load, and the workspace, data-cache access control and session settings the registry uses.
 */
using System;

using System.Collections.Generic;
using interfaces;
using core;
using core.connection;
using core.messages;
using core.data;
using utils;
using utils.settings;
using Order = core.data.Order;
using System.Xml.Serialization;

using App.Settings;

namespace App.Registry
{
    partial class PluginRegistry
    {
        /// <summary>
        /// The outer key picks a group and the inner key picks one plugin within that group.
        /// </summary>
        private static Dictionary<string, Dictionary<string, core.interfaces.IPlugin>> _pluginGroups = new Dictionary<string, Dictionary<string, core.interfaces.IPlugin>>();
        private static Dictionary<string, core.interfaces.IPlugin> _pluginsByName = new Dictionary<string, core.interfaces.IPlugin>();
        private static Dictionary<string, core.interfaces.IPlugin> _pluginsByKey = new Dictionary<string, core.interfaces.IPlugin>();
        private static Dictionary<string, List<core.interfaces.IPlugin>> _pluginLists = new Dictionary<string, List<core.interfaces.IPlugin>>();
        private static List<Type> _pluginTypes = new List<Type>();
        private static List<core.interfaces.IPlugin> _plugins = new List<core.interfaces.IPlugin>();
        private readonly static string _firstKey = StringTable.DecodeString143();
        private readonly static string _secondKey = StringTable.DecodeString144();
        private readonly static string _thirdKey = StringTable.DecodeString145();
        private readonly static string _fourthKey = StringTable.DecodeString146();
        private static IDataCacheAccessControl _dataCacheAccessControl;
        private static IWorkSpace _workSpace;
        private static SessionSettings _sessionSettings;
    }
}
