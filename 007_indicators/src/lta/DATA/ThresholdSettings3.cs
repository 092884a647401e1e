using interfaces;
using interfaces.settings;
using utils.settings;
using controls.settings;

namespace Indicators{
	[Settings("lta039", typeof(ThresholdSettings3))]
	[TabPage("lta001","lta001")]
	[ClassConverter("lta039", typeof(ThresholdSettings3))]
	class ThresholdSettings3 : SingleSettings {
		public ThresholdSettings3() {
		}
		public override object Clone() {
			ThresholdSettings3 retv = new ThresholdSettings3();
			retv.needCountLess = this.needCountLess;
			retv.needCount = this.needCount;
			retv.needVarCountLess = this.needVarCountLess;
			retv.needVarCount = this.needVarCount;
			retv.DataProvider = base.DataProvider != null ? (SeriesObject)base.DataProvider.Clone() : null;
			retv.Signature = base.Signature;
			return retv;
		}
		
		int needCountLess;
		int needCount;
		private double needVarCountLess;
		private double needVarCount;
	}
}
