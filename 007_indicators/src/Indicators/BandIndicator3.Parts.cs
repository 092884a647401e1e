using interfaces;

namespace Indicators
{
    internal partial class BandIndicator3
    {
        /// <summary>
        /// Simple averages of the high series and of the low series over <c>length</c> bars; NaN before enough bars.
        /// </summary>
        private static void Calculate(IDataCacheAccessProvider bars, int highSeries, int lowSeries, int index, int length, out double low, out double high)
        {
            high = SeriesMath.ow(bars, highSeries, index, length);
            low = SeriesMath.ow(bars, lowSeries, index, length);
        }
    }
}
