/*
 * Holds toolbar layout values (alignment, top, left, flags and an array of button snapshots) for
 * an attribute-driven settings serializer, with the class registered under the key tb. Each value
 * has a getter and a setter tagged with the same key and type; the getter carries 1 and the setter
 * 2 as the last attribute argument. Clone copies the numbers and clones each button snapshot, so
 * the copy shares no snapshot with the original.
 */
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
        /// <summary>
        /// Set only through SetButtons; it stays null on a new instance until then.
        /// </summary>
        private SettingsSnapshot[] toolBarButtons;



        #region Serialization helpers

        [utils.settings.XmlValueCoverter("tb1", typeof(int), 1)]
        public int GetAlignment()
        {
            return toolBarAlignment;
        }
        [utils.settings.XmlValueCoverter("tb1", typeof(int), 2)]
        public void SetAlignment(int value)
        {
            toolBarAlignment = value;
        }

        [utils.settings.XmlValueCoverter("tb2", typeof(int), 1)]
        public int GetTop()
        {
            return toolBarTop;
        }
        [utils.settings.XmlValueCoverter("tb2", typeof(int), 2)]
        public void SetTop(int value)
        {
            toolBarTop = value;
        }

        [utils.settings.XmlValueCoverter("tb3", typeof(int), 1)]
        public int GetLeft()
        {
            return toolBarLeft;
        }
        [utils.settings.XmlValueCoverter("tb3", typeof(int), 2)]
        public void SetLeft(int value)
        {
            toolBarLeft = value;
        }

        [utils.settings.XmlValueCoverter("tb4", typeof(int), 1)]
        public int GetFlags()
        {
            return flags;
        }
        [utils.settings.XmlValueCoverter("tb4", typeof(int), 2)]
        public void SetFlags(int value)
        {
            flags = value;
        }

        [utils.settings.ArrayConverter("tb5", typeof(SettingsSnapshot), 1)]
        public SettingsSnapshot[] GetButtons()
        {
            return toolBarButtons;
        }
        [utils.settings.ArrayConverter("tb5", typeof(SettingsSnapshot), 2)]
        public void SetButtons(SettingsSnapshot[] value)
        {
            toolBarButtons = value;
        }

        #endregion
        public object Clone()
        {
            LayoutSettings newSettings = new LayoutSettings();
            newSettings.flags = flags;
            newSettings.toolBarAlignment = toolBarAlignment;
            newSettings.toolBarTop = toolBarTop;
            newSettings.toolBarLeft = toolBarLeft;

            // Clone needs a non-null array with non-null elements, since it reads Length and calls
            // Clone on each; on a new instance with no buttons set it throws
            // NullReferenceException.
            newSettings.toolBarButtons = new SettingsSnapshot[this.toolBarButtons.Length];
            for (int i = 0; i < newSettings.toolBarButtons.Length; i++)
            {
                newSettings.toolBarButtons[i] = (SettingsSnapshot)this.toolBarButtons[i].Clone();
            }
            return newSettings;

        }
    }
}
