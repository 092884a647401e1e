using core.utils;

namespace Indicators {
    internal partial class MacdIndicator
    {
        /// <summary>
        /// Sets the period of the three averages and makes their windows.
        /// </summary>
        private void SetPeriod(int period)
        {
            fast_period_ = period;
            fast_ema_ = (IDoubleArray)Helper.CreateArray(typeof(double), period + 1, false);
            slow_ema_ = (IDoubleArray)Helper.CreateArray(typeof(double), period + 1, false);
            macd_ = (IDoubleArray)Helper.CreateArray(typeof(double), period + 1, false);
        }
    }
}
