/*
 * Partial settings class that names the config file and starts with an empty settings path.
 */
using System;

namespace App.Settings
{		
    internal partial class ProgramConfig
    {
        internal const string ConfigFileName = "program.ini";
        private string _settingsPath;

        internal ProgramConfig()
        {
            _settingsPath = String.Empty;
        }
    }
}
