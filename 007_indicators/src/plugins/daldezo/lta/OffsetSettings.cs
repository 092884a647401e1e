using utils.settings;
using interfaces.settings;
using interfaces;
using interfaces.plugins.system;
using controls.settings;
using controls.settings.editors;
using core.utils;
using core.components;
using Indicators;

namespace Indicators {	
    [utils.settings.ClassConverterAttribute("lta043",typeof(OffsetSettings))]
    [controls.settings.SettingsAttribute("lta043",typeof(OffsetSettings))]
    [controls.settings.TabPageAttribute("lta001","lta001")]	
    internal class OffsetSettings:SingleSettings
    {
        private int firstOffset=0;
        private int secondOffset=0;

        public OffsetSettings():base(){}
        public override object Clone()
        {
            OffsetSettings temp=new OffsetSettings();
            temp.secondOffset=this.secondOffset;
            temp.firstOffset=this.firstOffset;
            temp.DataProvider		= (DataProvider != null) ? ((SeriesObject)DataProvider.Clone()) : null;
            temp.Signature		    = this.Signature;
            return temp;
        }
    }


}
