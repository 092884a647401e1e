using interfaces;

namespace Indicators
{
    sealed partial class WeightedAverageIndicator
    {
        /// <summary>
        /// Vertical horizontal filter of the series over the period ending at the bar.
        /// </summary>
        private static double CalcVUHF(IDataCacheAccessProvider series, int seriesIndex, int index, int period)
        {
            return SeriesMath.VerticalHorizontalFilter(series, seriesIndex, index, period);
        }
    }
}
