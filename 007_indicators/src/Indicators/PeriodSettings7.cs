/*
 * Holds per-instance settings for a single integer period. Two overloads of Period read and write
 * it, tagged for the settings page and XML conversion. Clone copies the data provider, the
 * signature and the period into a new instance.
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
	[TabPage("lta001", "lta001")]
    [Settings("lta020", typeof(PeriodSettings7))]
    [ClassConverter("lta020", typeof(PeriodSettings7))]
	class PeriodSettings7 : SingleSettings
	{
		int period;
        /// <summary>Создает эезкмепляр класса и производит его инициализацию.</summary>
        public PeriodSettings7()
        {
        }

        /// <summary>
		/// Создает дубликат.
		/// Перегружено.
		/// </summary>
		public override object Clone()
		{
			PeriodSettings7 lSMASettings = new PeriodSettings7 ();
			// The provider is duplicated through its own Clone, and a null provider stays null.
			lSMASettings.DataProvider = this.DataProvider == null ? null : (interfaces.SeriesObject)this.DataProvider.Clone ();
			lSMASettings.Signature = this.Signature;
			lSMASettings.period = this.period;
			return lSMASettings;
		}

		/// <summary>
		/// Both overloads use the same key; argument 1 tags the reading overload and 2 the writing
		/// one.
		/// </summary>
		[LocalizedDisplayName(10, "ind.period")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.period", typeof(int), 1)]
		public int Period() { return period; }

		[XmlValueCoverter("ind.period", typeof(int), 2)]
		public void Period(int value) { period = value; }
	}
}
