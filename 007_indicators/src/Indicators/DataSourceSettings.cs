/*
 * Holds the per-instance settings for two integer periods. Paired get/set methods under the same
 * key expose each period to the settings page and to XML conversion. Clone copies the data
 * provider, the signature and both periods into a new instance.
 */
using controls.settings;
using interfaces.settings;
using utils;
using utils.settings;

namespace Indicators
{
	/// <summary>
	/// Настройки для каждого экземпляра в отдельности.
	/// </summary>
	[ClassConverter("lta003", typeof(DataSourceSettings))]
	[TabPage("lta001", "lta001")]
	[Settings("lta003", typeof(DataSourceSettings))]
	class DataSourceSettings : SingleSettings
	{
		/// <summary>
		/// Stored by setDI and returned by getDI; the next field does the same for setADX and
		/// getADX.
		/// </summary>
		int BarsSlicedFSR1;
        int BarsSlicedFSR2;
        /// <summary>Создает эезкмепляр класса и производит его инициализацию.</summary>
        public DataSourceSettings()
        {
        }

        /// <summary>
		/// Создает дубликат.
		/// Перегружено.
		/// </summary>
		public override object Clone()
		{
			DataSourceSettings lSMASettings = new DataSourceSettings ();
			// The provider is duplicated through its own Clone, and a null provider stays null.
			lSMASettings.DataProvider = this.DataProvider == null ? null : (interfaces.SeriesObject)this.DataProvider.Clone ();
			lSMASettings.Signature = this.Signature;

			// Both periods must be copied here, because the new instance starts with zero in each.
			lSMASettings.BarsSlicedFSR1 = this.BarsSlicedFSR1;
			lSMASettings.BarsSlicedFSR2 = this.BarsSlicedFSR2;

			return lSMASettings;
		}

		/// <summary>
		/// The getter's attribute uses the same key as its setter; argument 1 tags the reading
		/// method and 2 the writing one.
		/// </summary>
		[LocalizedDisplayName(10, "ind.diPeriod")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.diPeriod", typeof(int), 1)]
		public int getDI() { return BarsSlicedFSR1; }

		[XmlValueCoverter("ind.diPeriod", typeof(int), 2)]
		public void setDI(int value) { BarsSlicedFSR1 = value; }

		[LocalizedDisplayName(11, "ind.adxPeriod")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.adxPeriod", typeof(int), 1)]
		public int getADX() { return BarsSlicedFSR2; }

		[XmlValueCoverter("ind.adxPeriod", typeof(int), 2)]
		public void setADX(int value) { BarsSlicedFSR2 = value; }
	}
}
