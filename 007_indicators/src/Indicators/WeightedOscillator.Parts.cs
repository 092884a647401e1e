using System;
using interfaces;

namespace Indicators
{
    internal partial class WeightedOscillator
    {
        /// <summary>
        /// Lower level of the oscillator.
        /// </summary>
        private double ate
        {
            get { return lowerValue; }
            set { lowerValue = value; }
        }

        /// <summary>
        /// Highs and lows of the bar and of the bar before it.
        /// </summary>
        private static void afr(IDataCacheAccessProvider provider, int index, out double high, out double previousHigh, out double low, out double previousLow)
        {
            SeriesMath.LowHigh(provider, index, out low, out high);
            SeriesMath.LowHigh(provider, index - 1, out previousLow, out previousHigh);
        }

        /// <summary>
        /// Accessors of the oscillator's period and levels.
        /// </summary>
        private static class IndicatorAccessors
        {
            internal static int era(WeightedOscillator o) { return o.period; }
            internal static void eti(WeightedOscillator o, int value) { o.period = value; }
            internal static double erb(WeightedOscillator o) { return o.upperValue; }
            internal static void etm(WeightedOscillator o, double value) { o.upperValue = value; }
            internal static int erl(WeightedOscillator o) { return o.period; }
            internal static int esl(WeightedOscillator o) { return o.period; }
            internal static int esn(WeightedOscillator o) { return o.period; }
            internal static int esr(WeightedOscillator o) { return o.period; }
            internal static int ess(WeightedOscillator o) { return o.period; }
            internal static int est(WeightedOscillator o) { return o.period; }
        }
    }
}
