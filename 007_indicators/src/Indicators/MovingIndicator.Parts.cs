using core.utils;
using interfaces;

namespace Indicators
{
	internal partial class MovingIndicator
	{
		/// <summary>
		/// Relative vigor index at the bar: the sum over the period of the symmetrically weighted
		/// close - open moves against the sum of the weighted bar ranges.
		/// </summary>
		private double CalculateValue(IDataCacheAccessProvider provider, int index)
		{
			if (index - period - 2 < 0)
				return double.NaN;
			double moves = 0.0, ranges = 0.0;
			for (int i = index - period + 1; i <= index; i++)
			{
				moves += Weighted(provider, i, true);
				ranges += Weighted(provider, i, false);
			}
			if (!(ranges > 0.0))
				return double.NaN;
			return moves / ranges;
		}

		private static double Weighted(IDataCacheAccessProvider provider, int index, bool move)
		{
			return (Value(provider, index, move) + 2 * Value(provider, index - 1, move)
				+ 2 * Value(provider, index - 2, move) + Value(provider, index - 3, move)) / 6.0;
		}

		private static double Value(IDataCacheAccessProvider provider, int index, bool move)
		{
			if (move)
				return SeriesMath.Close(provider, index) - SeriesMath.Open(provider, index);
			double low, high;
			SeriesMath.LowHigh(provider, index, out low, out high);
			return high - low;
		}

		/// <summary>
		/// Signal line: the symmetrically weighted average of the last four values of the vector.
		/// </summary>
		private static double CalculateAverage(DoubleDataVector values)
		{
			int last = values.Count - 1;
			if (last < 3)
				return double.NaN;
			return (values.GetValue(last) + 2 * values.GetValue(last - 1) + 2 * values.GetValue(last - 2) + values.GetValue(last - 3)) / 6.0;
		}
	}
}
