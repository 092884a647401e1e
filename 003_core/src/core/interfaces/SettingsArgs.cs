/*
 * Event arguments holding two lists, names and cloneable settings objects, each created empty per
 * instance; the base receives a null callback.
 */
using System;
using System.Collections.Generic;
using utils;
using interfaces;

namespace core.interfaces
{
    public class SettingsArgs : ParamEventArgs
    {
        private List<string> names = new List<string>();
        public List<string> Names
        {
            get { return names; }
        }

        private List<ICloneable> settingsList = new List<ICloneable>();
        public List<ICloneable> SettingsList
        {
            get { return settingsList; }
        }
        public SettingsArgs() : base(null)
        {
        }
    }
}
