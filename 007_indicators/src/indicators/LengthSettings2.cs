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

		[LocalizedDisplayName(10, "ind.period")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.period", typeof(int), 1)]
		public int afe() { return TIMEWParam; }

		[XmlValueCoverter("ind.period", typeof(int), 2)]
		public void afe(int value) { TIMEWParam = value; }

		[LocalizedDisplayName(11, "ind.maMethod")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.maMethod", typeof(int), 1)]
		public int aff() { return MALIParam; }

		[XmlValueCoverter("ind.maMethod", typeof(int), 2)]
		public void aff(int value) { MALIParam = value; }
	}
}
