using System;
using interfaces;

namespace Indicators
{
    internal partial class BandIndicator
    {
        /// <summary>
        /// Mean absolute deviation of the last <c>period</c> values of the series from <c>average</c>.
        /// </summary>
        private double ade(IDataCacheAccessProvider dataProvider, int seriesIndex, int index, int period, double average)
        {
            if (period < 1 || index - period + 1 < 0)
                return double.NaN;
            double sum = 0;
            for (int i = index - period + 1; i <= index; i++)
                sum += Math.Abs(dataProvider.GetSeriesValue(i, seriesIndex) - average);
            return sum / period;
        }
    }
}
