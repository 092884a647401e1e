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
	[utils.settings.ClassConverterAttribute("lta029",typeof(MultiPeriodSettings2))]	
	[controls.settings.SettingsAttribute("lta029",typeof(MultiPeriodSettings2))]	
	[controls.settings.TabPageAttribute("lta001","lta001")]
	internal class MultiPeriodSettings2:SingleSettings
	{
		private int firstPeriod;
        private int secondPeriod;
        private int thirdPeriod;
        private int fourthPeriod;
        private int fifthPeriod;
        private int sixthPeriod;
		
		public MultiPeriodSettings2():base()
		{}
		public override object Clone()
		{
			MultiPeriodSettings2 temp=new MultiPeriodSettings2();		
            temp.DataProvider		= (DataProvider != null) ? ((SeriesObject)DataProvider.Clone()) : null;
            temp.Signature		    = this.Signature;
            temp.firstPeriod=this.firstPeriod;
            temp.secondPeriod=this.secondPeriod;
            temp.thirdPeriod=this.thirdPeriod;
            temp.fourthPeriod=this.fourthPeriod;
            temp.fifthPeriod=this.fifthPeriod;
            temp.sixthPeriod=this.sixthPeriod;

			return temp;
		}
	}
}
