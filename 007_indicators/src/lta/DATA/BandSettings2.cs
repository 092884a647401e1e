using interfaces;
using interfaces.settings;
using utils.settings;
using controls.settings;

namespace Indicators{
	[Settings("lta008", typeof(BandSettings2))]
	[TabPage("lta001","lta001")]
	[ClassConverter("lta008", typeof(BandSettings2))]
	class BandSettings2 : SingleSerieSettings {
		public BandSettings2() {
		}
		public override object Clone() {
			BandSettings2 retv = new BandSettings2();
			retv.needVarCount = this.needVarCount;
			retv.needVarCountLess = this.needVarCountLess;
			retv.needCount = this.needCount;
			retv.needCountLess = this.needCountLess;
			((SingleSettings)retv).DataProvider = base.DataProvider != null ? (SeriesObject)base.DataProvider.Clone() : null;
			((SingleSettings)retv).Signature = base.Signature;
			return retv;
		}
		
		int needCountLess;
		int needCount;
		double needVarCountLess;
		double needVarCount;
	}
}
