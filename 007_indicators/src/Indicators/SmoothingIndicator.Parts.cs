using System;
using interfaces;

namespace Indicators
{
	internal partial class SmoothingIndicator
	{
		/// <summary>
		/// Value of the source series number <c>sourceIndex</c> at the bar; NaN outside it.
		/// </summary>
		private double GetSourceData(int sourceIndex, int index)
		{
			return SeriesMath.ov(this.SourceSeries[sourceIndex], index);
		}

		/// <summary>
		/// True range of the bar against the previous value of the source.
		/// </summary>
		private double CalcValue(IDataCacheAccessProvider data, int index, double previous)
		{
			double low, high;
			SeriesMath.LowHigh(data, index, out low, out high);
			if (double.IsNaN(previous))
				return high - low;
			return Math.Max(high, previous) - Math.Min(low, previous);
		}
	}
}
