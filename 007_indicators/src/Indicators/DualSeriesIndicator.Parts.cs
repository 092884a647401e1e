using System;
using interfaces;
using core.utils;

namespace Indicators
{
  internal partial class DualSeriesIndicator
  {
    /// <summary>
    /// Sets the period of the first average and makes the window of the last values.
    /// </summary>
    private void aiy(int period)
    {
      firstPeriod = period;
      valueSeries = (IDoubleArray)Helper.CreateArray(typeof(Double), period, false);
    }

    /// <summary>
    /// Balance of power of the bar: (close - open) / (high - low), 0 for a bar without range.
    /// </summary>
    private Double aiz(IDataCacheAccessProvider provider, int index)
    {
      Double low, high;
      SeriesMath.LowHigh(provider, index, out low, out high);
      Double range = high - low;
      if (Double.IsNaN(range))
        return Double.NaN;
      if (!(range > 0))
        return 0;
      return (SeriesMath.Close(provider, index) - SeriesMath.Open(provider, index)) / range;
    }
  }
}
