using System;
using interfaces;

namespace Indicators {
    internal partial class AdaptiveSmoothingIndicator {
        /// <summary>
        /// Next value of the parabolic stop and reverse after the bar with the values <c>a</c>, <c>b</c>
        /// (its low and high, in any order). <c>count</c> is the number of bars of the trend, negative
        /// in a falling trend; the extremes and the acceleration factor follow the trend.
        /// </summary>
        private Double aek(IDataCacheAccessProvider w, Double sar, Double a, Double b, ref Double factor, ref Double extremeHigh, ref Double extremeLow, ref Int32 count) {
            Double high = Math.Max(a, b);
            Double low = Math.Min(a, b);
            if (Double.IsNaN(high) || Double.IsNaN(low))
                return sar;
            if (factor <= 0.0)
                factor = slowSmoothing;

            if (count >= 0) {
                if (Double.IsNaN(extremeHigh) || high > extremeHigh) {
                    if (!Double.IsNaN(extremeHigh))
                        factor = Math.Min(factor + slowSmoothing, fastSmoothing);
                    extremeHigh = high;
                }
                Double next = sar + factor * (extremeHigh - sar);
                if (low < next) {
                    next = extremeHigh;
                    extremeLow = low;
                    factor = slowSmoothing;
                    count = -1;
                } else {
                    count++;
                }
                return next;
            } else {
                if (Double.IsNaN(extremeLow) || low < extremeLow) {
                    if (!Double.IsNaN(extremeLow))
                        factor = Math.Min(factor + slowSmoothing, fastSmoothing);
                    extremeLow = low;
                }
                Double next = sar + factor * (extremeLow - sar);
                if (high > next) {
                    next = extremeLow;
                    extremeHigh = high;
                    factor = slowSmoothing;
                    count = 1;
                } else {
                    count--;
                }
                return next;
            }
        }
    }
}
