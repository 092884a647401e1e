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
	[utils.settings.ClassConverterAttribute("lta025",typeof(ThresholdSettings4))]	
	[controls.settings.SettingsAttribute("lta025",typeof(ThresholdSettings4))]
	[controls.settings.TabPageAttribute("lta001","lta001")]	
	internal class ThresholdSettings4:SingleSettings
	{				
        private double firstFactor;
        private double secondFactor;
        
        public ThresholdSettings4():base()
		{}
        
        public override object Clone()
		{
			ThresholdSettings4 temp=new ThresholdSettings4();		
			temp.DataProvider		= (DataProvider != null) ? ((SeriesObject)DataProvider.Clone()) : null;
			temp.Signature		    = this.Signature;
            temp.firstFactor=this.firstFactor;
            temp.secondFactor=this.secondFactor;

			return temp;
		}
	}
}
