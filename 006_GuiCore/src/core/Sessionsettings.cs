using System;
using System.Windows.Forms;

using utils.settings;

namespace Configuration
{
    [ClassConverter("tb", typeof(LayoutSettings))]
    internal class LayoutSettings : System.ICloneable
    {

        private int toolBarAlignment;
        private int toolBarTop;
        private int toolBarLeft;
        private int flags;
        private SettingsSnapshot[] toolBarButtons;



        public object Clone()
        {
            LayoutSettings newSettings = new LayoutSettings();
            newSettings.flags = flags;
            newSettings.toolBarAlignment = toolBarAlignment;
            newSettings.toolBarTop = toolBarTop;
            newSettings.toolBarLeft = toolBarLeft;

            newSettings.toolBarButtons = new SettingsSnapshot[this.toolBarButtons.Length];
            for (int i = 0; i < newSettings.toolBarButtons.Length; i++)
            {
                newSettings.toolBarButtons[i] = (SettingsSnapshot)this.toolBarButtons[i].Clone();
            }
            return newSettings;

        }
    }
}
