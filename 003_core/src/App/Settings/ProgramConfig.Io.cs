using System;
using System.IO;
using utils.settings;

namespace App.Settings
{
    /// <summary>
    /// Reads and writes program.ini (a SettingsSnapshot through the settings Serializer).
    /// An empty settings path stands for the program folder.
    /// </summary>
    internal partial class ProgramConfig
    {
        internal string FilePath
        {
            get
            {
                string folder = String.IsNullOrEmpty(_settingsPath) ? AppDomain.CurrentDomain.BaseDirectory : _settingsPath;
                return Path.Combine(folder, ConfigFileName);
            }
        }

        /// <summary>
        /// The saved settings, or null when there is no readable program.ini.
        /// </summary>
        internal SettingsSnapshot Load()
        {
            string path = FilePath;
            if (!File.Exists(path))
                return null;
            try
            {
                using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
                    return new Serializer().Deserialize(stream, typeof(SettingsSnapshot)) as SettingsSnapshot;
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message, ConfigFileName);
                return null;
            }
        }

        internal bool Save(SettingsSnapshot snapshot, ConfigFormat format)
        {
            string path = FilePath;
            string folder = Path.GetDirectoryName(path);
            if (!String.IsNullOrEmpty(folder) && !Directory.Exists(folder))
                Directory.CreateDirectory(folder);
            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
                return new Serializer().Serialize(stream, snapshot, format);
        }
    }
}
