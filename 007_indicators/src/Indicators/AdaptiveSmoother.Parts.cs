using System;
using interfaces;

namespace Indicators
{
  internal partial class AdaptiveSmoother
  {
    /// <summary>
    /// Smoothing factor of the fractal adaptive average at <c>index</c>: from the fractal dimension
    /// of the last <c>length</c> values (two halves against the whole), between 0.01 and 1.
    /// </summary>
    private double GetLo (IDataCacheAccessProvider dp, int seriesIndex, int index, int length)
    {
      int half = length / 2;
      double n1 = GetRange (dp, seriesIndex, index - length + 1, half) / half;
      double n2 = GetRange (dp, seriesIndex, index - half + 1, half) / half;
      double n3 = GetRange (dp, seriesIndex, index - length + 1, length) / length;
      if (double.IsNaN (n1 + n2 + n3) || n1 + n2 <= 0 || n3 <= 0)
        return 0.01;
      double dimension = (Math.Log (n1 + n2) - Math.Log (n3)) / ln2;
      double lo = Math.Exp (-4.6 * (dimension - 1));
      if (lo < 0.01)
        lo = 0.01;
      if (lo > 1)
        lo = 1;
      return lo;
    }

    private static double GetRange (IDataCacheAccessProvider dp, int seriesIndex, int from, int count)
    {
      if (from < 0)
        return double.NaN;
      double min, max;
      core.utils.Helper.GetMinMax (dp, seriesIndex, out min, out max, from, count);
      return max - min;
    }
  }
}
