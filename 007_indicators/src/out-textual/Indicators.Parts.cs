using System;
using core.utils;
namespace Indicators
{
    partial class MovingAverageIndicator
    {
        /// <summary>
        /// Sets the period of the average and makes the window of the last true ranges.
        /// </summary>
        private void Configure(int period)
        {
            shift = period;
            values_reverser = (IDoubleArray)Helper.CreateArray(typeof(double), period, false);
        }

        /// <summary>
        /// True range of the bar: from the lower of its low and the previous close to the higher of its high and the previous close.
        /// </summary>
        private static double BARS(interfaces.IDataCacheAccessProvider source, int index)
        {
            double low, high;
            SeriesMath.LowHigh(source, index, out low, out high);
            double previousClose = SeriesMath.Close(source, index - 1);
            if (double.IsNaN(previousClose))
                return high - low;
            return Math.Max(high, previousClose) - Math.Min(low, previousClose);
        }
    }
}
