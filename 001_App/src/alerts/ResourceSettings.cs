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

        public override object Clone()
        {
            ResourceSettings obj = new ResourceSettings();
            obj.gh = (IBaseDataCacheSource)gh;
            obj.text = this.text;
            return obj;
        }

        #endregion

        public override string ToString()
        {
            return ResourceConverter.GetString(StringTable.SettingsCaption(), new object[0]);
        }
    }
}
