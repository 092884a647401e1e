/*
 * Holds a plugin host's state: the plugin, its workspace, session settings, cache access control,
 * and converters for icons and images. The constructor casts its argument to the plugin interface,
 * then runs Init.
 */
using interfaces;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace App.Charting
{
    internal partial class PluginHost
    {
        private Dictionary<string, object> _flags = new Dictionary<string, object>();
        private string[] _functionNames;
        private IWorkSpace _source;
        private core.SessionSettings _sessionSettings;
        private IDataCacheAccessControl _dcaControl;
        private object _applicationObject;
        private core.interfaces.IPlugin _plugin;
        private object _externalInterface;

        private TypeConverter _iconToImage = guicore.GuiCore.IconToImageTypeConverter;
        private TypeConverter _iconConverter = new IconConverter();
        private TypeConverter _imageConverter = new ImageConverter();
        internal PluginHost(object obj)
        {
            // A null argument passes this cast, while an object not implementing
            // core.interfaces.IPlugin throws InvalidCastException.
            _plugin = (core.interfaces.IPlugin)obj;



            Init();
        }
    }
}
