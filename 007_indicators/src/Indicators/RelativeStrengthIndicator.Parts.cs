namespace Indicators
{
    using interfaces;

    internal partial class RelativeStrengthIndicator
    {
        /// <summary>
        /// Welles Wilder's RSI at <c>index</c>. The first value (at <c>period</c>) takes the mean gain and loss
        /// of the period; later ones smooth the previous averages (<c>gain</c>, <c>loss</c>, updated).
        /// </summary>
        private double mi(IDataCacheAccessProvider provider, int seriesIndex, int index, int period, ref double gain, ref double loss)
        {
            if (period < 1 || index < period)
                return double.NaN;
            if (index == period || double.IsNaN(gain) || double.IsNaN(loss))
            {
                gain = 0.0;
                loss = 0.0;
                for (int i = index - period + 1; i <= index; i++)
                {
                    double change = provider.GetSeriesValue(i, seriesIndex) - provider.GetSeriesValue(i - 1, seriesIndex);
                    if (change > 0)
                        gain += change;
                    else
                        loss -= change;
                }
                gain /= period;
                loss /= period;
            }
            else
            {
                double change = provider.GetSeriesValue(index, seriesIndex) - provider.GetSeriesValue(index - 1, seriesIndex);
                gain = (gain * (period - 1) + (change > 0 ? change : 0.0)) / period;
                loss = (loss * (period - 1) + (change < 0 ? -change : 0.0)) / period;
            }
            if (double.IsNaN(gain) || double.IsNaN(loss))
                return double.NaN;
            if (loss == 0.0)
                return gain == 0.0 ? 50.0 : 100.0;
            return 100.0 - 100.0 / (1.0 + gain / loss);
        }
    }
}
