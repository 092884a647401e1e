/*
 * Stores an optional message as the settings of an alert action and, when executed, shows that
 * message in the workspace's message box. If the stored text is empty, it shows the message passed
 * in by the caller instead. getMessage and setMessage read and write the text, and Clone copies
 * it.
 */
using controls.settings;
using interfaces;
using utils;
using System.Resources;
using core.data;
using utils.resources;
using System.Windows.Forms;
using utils.settings;

namespace App.Converters
{
    [ClassConverterAttribute("aaco", typeof(ResourceSettings))]
    [SettingsAttribute("aaco",typeof(ResourceSettings))]
    class ResourceSettings:SettingsBase
    {
        private string text="";
        #region Cloning

        internal ResourceSettings(IBaseDataCacheSource obj):base(obj)
        {
        }

        public ResourceSettings()
            :base(null)
        {
        }

        /// <summary>
        /// The copy is built with the parameterless constructor, so it has a null data cache
        /// source; only ActionOwner and the text are carried over.
        /// </summary>
        public override object Clone()
        {
            ResourceSettings obj = new ResourceSettings();
            obj.ActionOwner = ActionOwner;
            obj.text = this.text;
            return obj;
        }

        #endregion

        public override string ToString()
        {
            return ResourceConverter.GetString(StringTable.SettingsCaption(), new object[0]);
        }

        /// <summary>
        /// Registered under the same key as setMessage below; the two registrations differ only in
        /// the last argument (1 here, 2 there).
        /// </summary>
        [LocalizedDisplayName(1, "aaco_1")]
        [XmlValueCoverter("aaco_1", typeof(string), 1)]
        public string getMessage()
        {
            return text;
        }
        [XmlValueCoverter("aaco_1", typeof(string), 2)]
        public void setMessage(string value)
        {
            text = value;
        }

        /// <summary>
        /// Shows the message (the alert's own if none is set) in a message box of the main window.
        /// </summary>
        internal override void Execute(IWorkSpace workSpace, IDataCacheAccessControl controlPoint, Instrument instrument, string message)
        {
            // A null workspace shows nothing and raises no error.
            if (workSpace != null)
            {
                // Null or empty text falls back to the caller's message; for example, with text ""
                // and message "Level reached", the box shows "Level reached".
                workSpace.ShowMessage(string.IsNullOrEmpty(text) ? message : text, ResourceConverter.GetString(StringTable.TextAt256Len10()), MessageBoxIcon.Information);
            }
        }
    }
}
