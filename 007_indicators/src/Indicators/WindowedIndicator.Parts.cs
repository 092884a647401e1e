using interfaces;

namespace Indicators{
    partial class WindowedIndicator
    {
        private int param1
        {
            get { return windowLength; }
            set { windowLength = value; }
        }

        /// <summary>
        /// Vertical horizontal filter of the series over the window ending at the bar.
        /// </summary>
        private static double CalculateValue(IDataCacheAccessProvider provider, int seriesIndex, int index, int length)
        {
            return SeriesMath.VerticalHorizontalFilter(provider, seriesIndex, index, length);
        }
    }
}
