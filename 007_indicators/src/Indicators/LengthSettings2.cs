/*
 * Holds two integer settings for a single-series indicator: a period that starts at 50 and a
 * method value that starts at 0. The class attributes register it under the "lta019" key and place
 * it on the "lta001" tab page. Each value has a getter and a setter method that share one
 * XmlValueCoverter key; the getter is tagged 1 and the setter 2.
 */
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
		private Int32	period = 50;
		private Int32	maMethod;
		public LengthSettings2(){
		}

		/// <summary>
		/// Builds a copy with both numbers, the signature and a cloned data provider.
		/// </summary>
		public override object Clone() {
			LengthSettings2 ret = new LengthSettings2();
			ret.maMethod = this.maMethod;
			ret.period = this.period;
			// A null provider is passed on as null rather than calling Clone on it.
			ret.DataProvider = (this.DataProvider != null)? ((SeriesObject)this.DataProvider.Clone()) : null;
			ret.Signature = this.Signature;
			return ret;
		}

		[LocalizedDisplayName(10, "ind.period")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.period", typeof(int), 1)]
		public int Period() { return period; }

		[XmlValueCoverter("ind.period", typeof(int), 2)]
		public void Period(int value) { period = value; }

		[LocalizedDisplayName(11, "ind.maMethod")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.maMethod", typeof(int), 1)]
		public int MaMethod() { return maMethod; }

		[XmlValueCoverter("ind.maMethod", typeof(int), 2)]
		public void MaMethod(int value) { maMethod = value; }
	}
}
