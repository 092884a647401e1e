using System;
using States;
using utils.settings;

namespace App.Settings
{
    /// <summary>
    /// What program.ini keeps: the terminal settings, the connections, the main window's settings
    /// and the settings of the other settable parts.
    /// </summary>
    internal partial class SettingsSnapshot
    {
        internal void Put(TerminalSettings settings)
        {
            terminalSettings = settings;
        }

        internal void Put(ConnectionSettings settings)
        {
            connectionSettings = settings;
        }

        internal void Put(object[] additional)
        {
            values = additional;
        }

        internal void Put(ICloneable mainSettings)
        {
            extraSettings = mainSettings;
        }

        internal TerminalSettings GetTerminalSettings()
        {
            return terminalSettings;
        }

        internal ConnectionSettings GetConnectionSettings()
        {
            return connectionSettings;
        }

        internal object[] GetAdditional()
        {
            return values;
        }

        internal ICloneable GetMainSettings()
        {
            return extraSettings;
        }

        #region serialized values

        [ObjectConverter("t", 1)]
        public object getTerminalSettings()
        {
            return terminalSettings;
        }
        [ObjectConverter("t", 2)]
        public void setTerminalSettings(object value)
        {
            terminalSettings = value as TerminalSettings;
        }

        [ObjectConverter("c", 1)]
        public object getConnectionSettings()
        {
            return connectionSettings;
        }
        [ObjectConverter("c", 2)]
        public void setConnectionSettings(object value)
        {
            connectionSettings = value as ConnectionSettings;
        }

        [ObjectConverter("m", 1)]
        public object getMainSettings()
        {
            return extraSettings;
        }
        [ObjectConverter("m", 2)]
        public void setMainSettings(object value)
        {
            extraSettings = value as ICloneable;
        }

        [ObjectArrayConverter("a", 1)]
        public object[] getAdditional()
        {
            return values;
        }
        [ObjectArrayConverter("a", 2)]
        public void setAdditional(object[] value)
        {
            values = value;
        }

        #endregion
    }
}
