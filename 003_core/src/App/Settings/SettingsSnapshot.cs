/*
 * Holds terminal, connection and extra settings plus an object array, and produces a new snapshot
 * through ICloneable.Clone.
 */
using System;
using States;
using utils.settings;

namespace App.Settings
{
    [ClassConverter("bap", typeof(SettingsSnapshot))]
    internal partial class SettingsSnapshot : ICloneable
    {
        private TerminalSettings terminalSettings;
        private ConnectionSettings connectionSettings;
        private ICloneable extraSettings;
        private object[] values;

        public SettingsSnapshot()
        {
        }

        public object Clone()
        {
            // Each non-null settings object is replaced by the result of its own Clone, cast back
            // to its field type, and a null field stays null in the copy.
            SettingsSnapshot copy = new SettingsSnapshot();
            if (terminalSettings != null)
                copy.terminalSettings = (TerminalSettings)terminalSettings.Clone();
            if (connectionSettings != null)
                copy.connectionSettings = (ConnectionSettings)connectionSettings.Clone();
            if (extraSettings != null)
                copy.extraSettings = (ICloneable)extraSettings.Clone();
            return copy;
        }
    }
}
