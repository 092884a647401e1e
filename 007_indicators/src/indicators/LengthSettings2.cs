using System;
using controls.settings;						//TabPage
using settings	= controls.settings;			//Settings
using interfaces;
using interfaces.settings;						//SingleSerieSettings
using utils.settings;							//ClassConverter

namespace Indicators{
	[ClassConverter("lta019",typeof(LengthSettings2)),
	SettingsAttribute(
		"lta019",
		typeof(LengthSettings2)
	),
	TabPageAttribute(
		"lta001",
		"lta001"
	)
	]
	internal class LengthSettings2 : SingleSerieSettings {
		private Int32	TIMEWParam = 50;
		private Int32	MALIParam;
		public LengthSettings2(){
		}

		public override object Clone() {
			LengthSettings2 ret = new LengthSettings2();
			ret.MALIParam = this.MALIParam;
			ret.TIMEWParam = this.TIMEWParam;
			ret.DataProvider = (this.DataProvider != null)? ((SeriesObject)this.DataProvider.Clone()) : null;
			ret.Signature = this.Signature;
			return ret;
		}
	}
}
