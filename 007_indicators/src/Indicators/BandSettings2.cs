/*
 * Holds two integer and two floating-point indicator settings, alongside the data provider and
 * signature kept by the SingleSerieSettings base. Each value is exposed as a property whose
 * display name, category and getter/setter converter attributes share one resource key. Clone
 * produces an independent copy for editing.
 */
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
		/// <summary>
		/// Copies all four backing fields and the signature. The data provider is given its own
		/// Clone() rather than the same reference, and a null provider stays null. Any field added
		/// later must be copied here too, or clones will silently reset it to its default.
		/// </summary>
		public override object Clone() {
			BandSettings2 retv = new BandSettings2();
			retv.needVarCount = this.needVarCount;
			retv.needVarCountLess = this.needVarCountLess;
			retv.needCount = this.needCount;
			retv.needCountLess = this.needCountLess;
			retv.DataProvider = base.DataProvider != null ? (SeriesObject)base.DataProvider.Clone() : null;
			retv.Signature = base.Signature;
			return retv;
		}
		
		/// <summary>
		/// Backing fields: needCountLess backs af_omd_up, needCount backs af_omd_down,
		/// needVarCountLess backs kup, and needVarCount backs kdown.
		/// </summary>
		int needCountLess;
		int needCount;
		double needVarCountLess;
		double needVarCount;

		/// <summary>
		/// The display indexes 10 to 13 order the four properties. On each property the getter's
		/// converter is tagged 1 and the setter's is tagged 2, under the same key as its display
		/// name.
		/// </summary>
		[LocalizedDisplayName(10, "ind.period")]
		[LocalizedCategory(2, "lta001")]
		public int af_omd_up
		{
			[XmlValueCoverter("ind.period", typeof(int), 1)]
			get { return needCountLess; }
			[XmlValueCoverter("ind.period", typeof(int), 2)]
			set { needCountLess = value; }
		}

		[LocalizedDisplayName(11, "ind.maMethod")]
		[LocalizedCategory(2, "lta001")]
		public int af_omd_down
		{
			[XmlValueCoverter("ind.maMethod", typeof(int), 1)]
			get { return needCount; }
			[XmlValueCoverter("ind.maMethod", typeof(int), 2)]
			set { needCount = value; }
		}

		[LocalizedDisplayName(12, "ind.upperMultiplier")]
		[LocalizedCategory(2, "lta001")]
		public double kup
		{
			[XmlValueCoverter("ind.upperMultiplier", typeof(double), 1)]
			get { return needVarCountLess; }
			[XmlValueCoverter("ind.upperMultiplier", typeof(double), 2)]
			set { needVarCountLess = value; }
		}

		[LocalizedDisplayName(13, "ind.lowerMultiplier")]
		[LocalizedCategory(2, "lta001")]
		public double kdown
		{
			[XmlValueCoverter("ind.lowerMultiplier", typeof(double), 1)]
			get { return needVarCount; }
			[XmlValueCoverter("ind.lowerMultiplier", typeof(double), 2)]
			set { needVarCount = value; }
		}
	}
}
