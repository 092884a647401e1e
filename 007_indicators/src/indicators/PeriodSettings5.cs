using System;
using controls.settings;						//TabPage
using settings	= controls.settings;			//Settings
using interfaces;
using interfaces.settings;						//SingleSerieSettings
using utils.settings;							//ClassConverter

namespace Indicators{
	[
	SettingsAttribute(
		"lta061",
		typeof(PeriodSettings5)
	),
	ClassConverter("lta061",typeof(PeriodSettings5)),
	TabPageAttribute(
		"lta001",
		"lta001"
	)
	] 
	internal class PeriodSettings5 : SingleSerieSettings {
		private Int32	MALIParam = 50;
		private Int32	TIMEWParam = 1;
		
		public PeriodSettings5(){
		}

		public override object Clone() {
			PeriodSettings5 ret = new PeriodSettings5();
			ret.TIMEWParam = this.TIMEWParam;
			ret.MALIParam = this.MALIParam;
			ret.DataProvider = (this.DataProvider != null)? ((SeriesObject)this.DataProvider.Clone()) : null;
			ret.Signature = this.Signature;
			return ret;
		}
	}
}
