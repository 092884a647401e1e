/*
 * Holds two integer settings for a single-series indicator, registered under "lta061" on the
 * "lta001" tab page. MALIParam starts at 50 and is shown and stored under the "ind.period" key.
 * TIMEWParam starts at 1 and uses the "ind.maMethod" key. The aev and aew method pairs give access
 * to them, with the getter tagged 1 and the setter tagged 2.
 */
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

		/// <summary>
		/// Copies both parameters, the signature and the data provider into a fresh instance.
		/// </summary>
		public override object Clone() {
			PeriodSettings5 ret = new PeriodSettings5();
			ret.TIMEWParam = this.TIMEWParam;
			ret.MALIParam = this.MALIParam;
			// The provider is cloned only when it is present.
			ret.DataProvider = (this.DataProvider != null)? ((SeriesObject)this.DataProvider.Clone()) : null;
			ret.Signature = this.Signature;
			return ret;
		}

		[LocalizedDisplayName(10, "ind.period")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.period", typeof(int), 1)]
		public int aev() { return MALIParam; }

		[XmlValueCoverter("ind.period", typeof(int), 2)]
		public void aev(int value) { MALIParam = value; }

		[LocalizedDisplayName(11, "ind.maMethod")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.maMethod", typeof(int), 1)]
		public int aew() { return TIMEWParam; }

		[XmlValueCoverter("ind.maMethod", typeof(int), 2)]
		public void aew(int value) { TIMEWParam = value; }
	}
}
