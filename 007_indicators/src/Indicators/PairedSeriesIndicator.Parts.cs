namespace Indicators
{
	using interfaces;

	internal partial class PairedSeriesIndicator
	{
		/// <summary>
		/// Looks at the <c>period</c> bars ending at <c>index</c>: the middle bar is an upper fractal
		/// (indexMax) when its high is above all the others' highs, a lower one (indexMin) when its low
		/// is below all the others' lows.
		/// </summary>
		private static void FindMaxMin(IDataCacheAccessProvider provider, int index, int period, ref int indexMax, ref int indexMin)
		{
			int first = index - period + 1;
			if (first < 0)
				return;
			int middle = index - period / 2;
			double middleLow, middleHigh;
			SeriesMath.LowHigh(provider, middle, out middleLow, out middleHigh);
			bool isMax = !double.IsNaN(middleHigh);
			bool isMin = !double.IsNaN(middleLow);
			for (int i = first; i <= index; i++)
			{
				if (i == middle)
					continue;
				double low, high;
				SeriesMath.LowHigh(provider, i, out low, out high);
				if (!(middleHigh > high))
					isMax = false;
				if (!(middleLow < low))
					isMin = false;
			}
			if (isMax)
				indexMax = middle;
			if (isMin)
				indexMin = middle;
		}
	}
}
