using System;
using interfaces;

namespace Indicators
{
  internal partial class PeriodSmoother
  {
    /// <summary>
    /// Standard deviation of the last RetroInterval values of the vector.
    /// </summary>
    private double GetSum (IDataVector values, int index)
    {
      int count = RetroInterval;
      if (count < 1 || index - count + 1 < 0)
        return double.NaN;
      double mean = 0;
      for (int i = index - count + 1; i <= index; i++)
        mean += values.GetValue (i);
      mean /= count;
      double sum = 0;
      for (int i = index - count + 1; i <= index; i++)
      {
        double d = values.GetValue (i) - mean;
        sum += d * d;
      }
      return Math.Sqrt (sum / count);
    }
  }
}
