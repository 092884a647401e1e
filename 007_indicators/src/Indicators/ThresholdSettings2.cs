/*
 * Holds two double settings for a single-series indicator, registered under "lta060" on the
 * "lta001" tab page. MALIParam starts at 0.5 and is shown and stored under the "ind.fastLimit"
 * key. TIMEWParam starts at 0.05 and uses "ind.slowLimit". The AmaAuKey and AmaKey method pairs
 * read and write them, with the getter tagged 1 and the setter tagged 2.
 */
using System;
using controls.settings;
using settings	= controls.settings;
using interfaces;
using interfaces.settings;	//SingleSerieSettings
using utils.settings;		//ClassConverter

namespace Indicators{
	[
	SettingsAttribute(
		"lta060",
		typeof(ThresholdSettings2)
	),
	TabPageAttribute(
		"lta001",
		"lta001"
	),
	ClassConverter("lta060",typeof(ThresholdSettings2)),
	]
	internal class ThresholdSettings2 : SingleSerieSettings {
		private Double	MALIParam = 0.5;
		private Double	TIMEWParam = 0.05;
		
		public ThresholdSettings2(){
		}

		/// <summary>
		/// Copies both limits, the signature and the provider into a new instance.
		/// </summary>
		public override object Clone() {
			ThresholdSettings2 ret = new ThresholdSettings2();
			ret.MALIParam = this.MALIParam;
			ret.TIMEWParam = this.TIMEWParam;
			// A null provider stays null, and a present one is cloned.
			ret.DataProvider = (this.DataProvider != null)? ((SeriesObject)this.DataProvider.Clone()) : null;
			ret.Signature = this.Signature;
			return ret;
		}

		[LocalizedDisplayName(10, "ind.fastLimit")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.fastLimit", typeof(double), 1)]
		public double AmaAuKey() { return MALIParam; }

		[XmlValueCoverter("ind.fastLimit", typeof(double), 2)]
		public void AmaAuKey(double value) { MALIParam = value; }

		[LocalizedDisplayName(11, "ind.slowLimit")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.slowLimit", typeof(double), 1)]
		public double AmaKey() { return TIMEWParam; }

		[XmlValueCoverter("ind.slowLimit", typeof(double), 2)]
		public void AmaKey(double value) { TIMEWParam = value; }
	}
}
