using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using interfaces;
using core;
using utils.resources;

namespace App.Registry
{
    /// <summary>
    /// The plug-in registry: it creates every class that implements core.interfaces.IPlugin in the
    /// assemblies it is given, keeps them by Priority (the highest first, then in load order) and answers
    /// the ResourceConverter's questions by asking them in that order until one answers.
    /// </summary>
    partial class PluginRegistry
    {
        private static bool _initialized;

        internal static List<core.interfaces.IPlugin> Plugins
        {
            get { lock (_plugins) return new List<core.interfaces.IPlugin>(_plugins); }
        }

        /// <summary>
        /// Creates the plug-ins of an assembly (public or not); returns how many were added.
        /// </summary>
        internal static int LoadAssembly(Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types;
            }
            int count = 0;
            foreach (Type type in types)
            {
                if (type == null || type.IsAbstract || type.IsInterface || type.ContainsGenericParameters
                    || !typeof(core.interfaces.IPlugin).IsAssignableFrom(type)
                    || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null)
                    continue;
                lock (_plugins)
                {
                    if (_pluginTypes.Contains(type))
                        continue;
                    _pluginTypes.Add(type);
                }
                core.interfaces.IPlugin plugin = (core.interfaces.IPlugin)Activator.CreateInstance(type, true);
                if (Add(plugin))
                    count++;
            }
            return count;
        }

        /// <summary>
        /// Loads the plug-ins of every assembly of the folder (*.dll, *.exe).
        /// </summary>
        internal static void LoadFolder(string folder)
        {
            List<string> files = new List<string>(Directory.GetFiles(folder, "*.dll"));
            files.AddRange(Directory.GetFiles(folder, "*.exe"));
            foreach (string file in files)
            {
                Assembly assembly;
                try
                {
                    assembly = Assembly.LoadFrom(file);
                }
                catch (BadImageFormatException)
                {
                    continue;
                }
                catch (FileLoadException)
                {
                    continue;
                }
                LoadAssembly(assembly);
            }
        }

        /// <summary>
        /// Adds a plug-in in its place by Priority; a plug-in added after the start is started at once.
        /// </summary>
        internal static bool Add(core.interfaces.IPlugin plugin)
        {
            bool init;
            lock (_plugins)
            {
                if (_plugins.Contains(plugin))
                    return false;
                int index = 0;
                while (index < _plugins.Count && _plugins[index].Priority >= plugin.Priority)
                    index++;
                _plugins.Insert(index, plugin);
                _pluginsByName[plugin.GetType().FullName] = plugin;
                init = _initialized;
            }
            if (init)
                plugin.Init(_dataCacheAccessControl, _workSpace);
            return true;
        }

        /// <summary>
        /// Starts every plug-in with the data access point and the main window.
        /// </summary>
        internal static void Init(IDataCacheAccessControl controlPoint, IWorkSpace workSpace)
        {
            _dataCacheAccessControl = controlPoint;
            _workSpace = workSpace;
            _sessionSettings = controlPoint != null ? controlPoint.Settings : null;
            foreach (core.interfaces.IPlugin plugin in Plugins)
                plugin.Init(controlPoint, workSpace);
            _initialized = true;
        }

        internal static void Dispose()
        {
            foreach (core.interfaces.IPlugin plugin in Plugins)
                plugin.Dispose();
            lock (_plugins)
            {
                _plugins.Clear();
                _pluginTypes.Clear();
                _pluginsByName.Clear();
            }
            _initialized = false;
        }

        private static string Locale
        {
            get
            {
                if (_sessionSettings != null)
                    return _sessionSettings.Locale;
                return BaseApplication.App != null ? BaseApplication.App.Settings.Locale : "";
            }
        }

        #region answers to the ResourceConverter

        internal static string GetString(string stringId, object[] args)
        {
            string locale = Locale;
            foreach (core.interfaces.IPlugin plugin in Plugins)
            {
                string text = plugin.GetString(stringId, locale, args);
                if (text != null && text != stringId)
                    return Format(text, args);
            }
            return Format(stringId, args);
        }

        /// <summary>
        /// The text with the caller's arguments put in (most plug-ins hand back their text as it is).
        /// </summary>
        private static string Format(string text, object[] args)
        {
            return args != null && args.Length > 0 ? String.Format(text, args) : text;
        }

        internal static string[] GetLocales()
        {
            List<string> locales = new List<string>();
            foreach (core.interfaces.IPlugin plugin in Plugins)
            {
                string[] list = plugin.Locales;
                if (list != null)
                    foreach (string locale in list)
                        if (!locales.Contains(locale))
                            locales.Add(locale);
            }
            return locales.ToArray();
        }

        internal static object GetResource(string stringId)
        {
            foreach (core.interfaces.IPlugin plugin in Plugins)
            {
                object resource = plugin.GetResource(stringId);
                if (resource != null)
                    return resource;
            }
            return null;
        }

        internal static BoolState GetEnabled(string stringId)
        {
            foreach (core.interfaces.IPlugin plugin in Plugins)
            {
                BoolState state = plugin.GetEnabled(stringId);
                if (state != BoolState.Undefined)
                    return state;
            }
            return BoolState.Undefined;
        }

        internal static ActionResult DoAction(object sender, string actionId, EventArgs args)
        {
            foreach (core.interfaces.IPlugin plugin in Plugins)
            {
                ActionResult result = plugin.DoAction(sender, actionId, args);
                if (result != null && result.Processed)
                    return result;
            }
            return ActionResult.Unprocessed;
        }

        internal static Type[] GetSettingTypes()
        {
            List<Type> types = new List<Type>();
            foreach (core.interfaces.IPlugin plugin in Plugins)
            {
                Type[] list = plugin.SettingTypes;
                if (list != null)
                    foreach (Type type in list)
                        if (type != null && !types.Contains(type))
                            types.Add(type);
            }
            return types.ToArray();
        }

        internal static ActionResult LoadPlugin(object pluginObject)
        {
            core.interfaces.IPlugin plugin = pluginObject as core.interfaces.IPlugin;
            if (plugin != null && Add(plugin))
                return new ActionResult(true);
            Assembly assembly = pluginObject as Assembly;
            if (assembly != null && LoadAssembly(assembly) > 0)
                return new ActionResult(true);
            return ActionResult.Unprocessed;
        }

        internal static void RequestHelp(object sender)
        {
            DoAction(sender, HelpActionId, EventArgs.Empty);
        }

        /// <summary>Action id a help request is sent as.</summary>
        internal const string HelpActionId = "request_help";

        #endregion
    }

    /// <summary>
    /// The start and end of the plug-in bus, as core.Core calls them.
    /// </summary>
    internal static class ReservedHelper
    {
        /// <summary>
        /// Joins the ResourceConverter's questions to the plug-in registry.
        /// </summary>
        internal static void Initialize()
        {
            ResourceConverter.OnGetString += PluginRegistry.GetString;
            ResourceConverter.OnGetLocales += PluginRegistry.GetLocales;
            ResourceConverter.OnGetResource += PluginRegistry.GetResource;
            ResourceConverter.OnGetEnabled += PluginRegistry.GetEnabled;
            ResourceConverter.OnDoAction += PluginRegistry.DoAction;
            ResourceConverter.OnGetSettingsTypes += PluginRegistry.GetSettingTypes;
            ResourceConverter.OnLoadPlugin += PluginRegistry.LoadPlugin;
            ResourceConverter.OnRequestHelp += PluginRegistry.RequestHelp;
        }

        /// <summary>
        /// The core's own plug-ins.
        /// </summary>
        internal static void LoadCore()
        {
            PluginRegistry.LoadAssembly(typeof(ReservedHelper).Assembly);
        }

        /// <summary>
        /// The plug-ins of the program folder; then the settings serialiser learns their settings types.
        /// </summary>
        internal static void LoadPlugins()
        {
            PluginRegistry.LoadFolder(AppDomain.CurrentDomain.BaseDirectory);
            utils.settings.Serializer.InitTypeTables();
        }

        internal static void Initialize(object controlPoint, object workSpace)
        {
            PluginRegistry.Init(controlPoint as IDataCacheAccessControl, workSpace as IWorkSpace);
        }

        internal static void Shutdown()
        {
            PluginRegistry.Dispose();
            ResourceConverter.OnGetString -= PluginRegistry.GetString;
            ResourceConverter.OnGetLocales -= PluginRegistry.GetLocales;
            ResourceConverter.OnGetResource -= PluginRegistry.GetResource;
            ResourceConverter.OnGetEnabled -= PluginRegistry.GetEnabled;
            ResourceConverter.OnDoAction -= PluginRegistry.DoAction;
            ResourceConverter.OnGetSettingsTypes -= PluginRegistry.GetSettingTypes;
            ResourceConverter.OnLoadPlugin -= PluginRegistry.LoadPlugin;
            ResourceConverter.OnRequestHelp -= PluginRegistry.RequestHelp;
        }
    }
}
