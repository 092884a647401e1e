/*
 * Holds one lookback period, default 10, along with the provider and signature inherited from
 * SingleSerieSettings, registered under "lta021". DifferenceIndicator2 reads and writes its period
 * through this type.
 */
using utils.settings;
using interfaces.settings;
using interfaces;
using controls.settings;
using Indicators;


namespace Indicators {
	[utils.settings.ClassConverterAttribute("lta021",typeof(PeriodSettings))]	
	[controls.settings.SettingsAttribute("lta021",typeof(PeriodSettings))]	
	[controls.settings.TabPageAttribute("lta001","lta001")]	
	
    internal class PeriodSettings:SingleSerieSettings
    {   
        private int period=10;

        public PeriodSettings():base(){}

        public int Period
        {
            get { return period; }
            set { period = value; }
        }

		public override object Clone()
		{
			PeriodSettings temp=new PeriodSettings();
            // The clone gets its own provider copy, or null if there is none.
            temp.DataProvider		= (DataProvider!=null) ? ((SeriesObject)DataProvider.Clone()) : null;
            temp.Signature		    = this.Signature;
            temp.period=this.period;
            
            return temp;
        }

    }
}
