/*
 * Holds settings for an indicator that reads two series of one data provider by index, plus an
 * integer period and a double threshold. Choosing a different data provider resets both indices to
 * defaults that depend on how many series the provider has. Choosing the same provider again keeps
 * the current indices. Each value has an overloaded getter/setter pair, and Clone copies all of
 * them with a cloned provider.
 */
using interfaces;
using interfaces.settings;

using controls.settings;

namespace Indicators
{
    [utils.settings.ClassConverter("lta040", typeof(DataProviderSettings))]
    [SettingsAttribute("lta040", typeof(DataProviderSettings))]
    [TabPageAttribute("lta001", "lta001")]
    class DataProviderSettings : SingleSettings
    {
        protected override void setDataProviderNameCore(SeriesObject value)
        {
            IDataCacheAccessProvider oDataProvider, nDataProvider;
            // The old and new providers are compared by reference, so the indices are reset only
            // on a real switch of provider object.
            oDataProvider = getDataProviderName() != null ? (IDataCacheAccessProvider)((SeriesObject)getDataProviderName()).DataProvider : null;
            nDataProvider = value != null ? (IDataCacheAccessProvider)value.DataProvider : null;
            if (oDataProvider != nDataProvider)
            {
                // The nested ifs have no braces: the first else belongs to the SeriesCount test
                // and the second to the null test. Any added braces must keep that pairing.
                if (nDataProvider != null)
                if (nDataProvider.SeriesCount>3)
                    {
                        // Example: a new provider with SeriesCount 5 gives high 2 and low 3. One
                        // with 3 series gives 0 and 0. Clearing the provider gives -1 and -1.
                        firstSeriesIndex = 2;
                        secondSeriesIndex = 3;
                    }
                    else
                    {
                        firstSeriesIndex = 0;
                        secondSeriesIndex = 0;
                    }
                else
                {
                    firstSeriesIndex = -1;
                    secondSeriesIndex = -1;
                }
            }
            // This runs whether or not the indices were reset.
            base.setDataProviderNameCore(value);
        }

        private int firstSeriesIndex;
        private int secondSeriesIndex;
        private int period;
        private double threshold;

        public override object Clone()
        {
            DataProviderSettings r = new DataProviderSettings();
            r.firstSeriesIndex = this.firstSeriesIndex;
            r.secondSeriesIndex = this.secondSeriesIndex;
            r.period = this.period;
            r.threshold = this.threshold;

            // The provider is cloned rather than shared, so the copy can be edited without
            // touching this object's series selection.
            r.DataProvider = this.DataProvider != null ? (SeriesObject)this.DataProvider.Clone() : null;
            r.Signature = this.Signature;
            return r;
        }

        /// <summary>
        /// The same key carries 1 on the getter and 2 on the setter, which ties the overloaded pair
        /// together for persistence.
        /// </summary>
        [LocalizedDisplayName(10, "ind.period")]
        [LocalizedCategory(2, "lta001")]
        [utils.settings.XmlValueCoverter("ind.period", typeof(int), 1)]
        public int Period() { return period; }

        [utils.settings.XmlValueCoverter("ind.period", typeof(int), 2)]
        public void Period(int value) { period = value; }

        [LocalizedDisplayName(11, "ind.stopPercent")]
        [LocalizedCategory(2, "lta001")]
        [utils.settings.XmlValueCoverter("ind.stopPercent", typeof(double), 1)]
        public double StopPercent() { return threshold; }

        [utils.settings.XmlValueCoverter("ind.stopPercent", typeof(double), 2)]
        public void StopPercent(double value) { threshold = value; }

        /// <summary>
        /// HighSeries maps to firstSeriesIndex and LowSeries to secondSeriesIndex. These are the
        /// fields the provider switch resets.
        /// </summary>
        [LocalizedDisplayName(12, "ind.highSeries")]
        [LocalizedCategory(2, "lta001")]
        [utils.settings.XmlValueCoverter("ind.highSeries", typeof(int), 1)]
        public int HighSeries() { return firstSeriesIndex; }

        [utils.settings.XmlValueCoverter("ind.highSeries", typeof(int), 2)]
        public void HighSeries(int value) { firstSeriesIndex = value; }

        [LocalizedDisplayName(13, "ind.lowSeries")]
        [LocalizedCategory(2, "lta001")]
        [utils.settings.XmlValueCoverter("ind.lowSeries", typeof(int), 1)]
        public int LowSeries() { return secondSeriesIndex; }

        [utils.settings.XmlValueCoverter("ind.lowSeries", typeof(int), 2)]
        public void LowSeries(int value) { secondSeriesIndex = value; }
    }
}
