using interfaces;

namespace Indicators
{
    partial class ValueSeriesIndicator
    {
        /// <summary>
        /// Length of the autocorrelation window.
        /// </summary>
        private int smallPause
        {
            get { return normalizePeriod; }
            set { normalizePeriod = value; }
        }

        /// <summary>
        /// Lag of the autocorrelation.
        /// </summary>
        private int bigPause
        {
            get { return lag; }
            set { lag = value; }
        }

        /// <summary>
        /// Value of the chosen input series at the bar.
        /// </summary>
        private double GetAppliedPrice(IDataCacheAccessProvider series, int index)
        {
            return SeriesMath.ov(series, SourceSeries[0].getSeriesIndex(), index);
        }
    }
}
