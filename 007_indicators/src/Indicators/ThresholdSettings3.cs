/*
 * Holds the same four values as a property-based settings class: two integers and two
 * floating-point factors, plus the inherited provider and signature. Each value is exposed as an
 * overloaded getter/setter method pair rather than a property. The converter attributes on the
 * methods mark the getter 1 and the setter 2.
 */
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
		/// <summary>
		/// Copies all four fields and the signature. The data provider gets its own Clone() unless
		/// it is null, so edits to the copy's provider leave this instance's provider untouched.
		/// </summary>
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
		
		/// <summary>
		/// needCountLess backs WindowSize, needCount backs MaMethod, needVarCountLess backs
		/// FactorA, and needVarCount backs FactorB.
		/// </summary>
		int needCountLess;
		int needCount;
		private double needVarCountLess;
		private double needVarCount;

		/// <summary>
		/// Only the getter carries the display name and category attributes. The setter overload
		/// below shares its key through its converter attribute alone.
		/// </summary>
		[LocalizedDisplayName(10, "ind.period")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.period", typeof(int), 1)]
		public int WindowSize() { return needCountLess; }

		[XmlValueCoverter("ind.period", typeof(int), 2)]
		public void WindowSize(int value) { needCountLess = value; }

		[LocalizedDisplayName(11, "ind.maMethod")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.maMethod", typeof(int), 1)]
		public int MaMethod() { return needCount; }

		[XmlValueCoverter("ind.maMethod", typeof(int), 2)]
		public void MaMethod(int value) { needCount = value; }

		/// <summary>
		/// The two double factors use display indexes 12 and 13, after the integer settings at 10
		/// and 11.
		/// </summary>
		[LocalizedDisplayName(12, "ind.upperFactor")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.upperFactor", typeof(double), 1)]
		public double FactorA() { return needVarCountLess; }

		[XmlValueCoverter("ind.upperFactor", typeof(double), 2)]
		public void FactorA(double value) { needVarCountLess = value; }

		[LocalizedDisplayName(13, "ind.lowerFactor")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.lowerFactor", typeof(double), 1)]
		public double FactorB() { return needVarCount; }

		[XmlValueCoverter("ind.lowerFactor", typeof(double), 2)]
		public void FactorB(double value) { needVarCount = value; }
	}
}
