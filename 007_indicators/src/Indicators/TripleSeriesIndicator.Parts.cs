using System.Collections.Generic;
using interfaces;

namespace Indicators
{
	internal partial class TripleSeriesIndicator
	{
		/// <summary>
		/// Shifts of the jaw, the teeth and the lips.
		/// </summary>
		protected override int[] CreateShifts()
		{
			return new int[] { 8, 5, 3 };
		}

		/// <summary>Jaw: the first average into the request's buffer.</summary>
		private void hm(object state)
		{
			Average((RecalcArgs)state, Period1, Method1);
		}

		/// <summary>Teeth: the second average into the request's buffer.</summary>
		private void hn(object state)
		{
			Average((RecalcArgs)state, Period2, Method2);
		}

		private static void Average(RecalcArgs args, int period, int method)
		{
			try
			{
				IDataCacheAccessProvider provider = args.DataProvider;
				List<double> values = new List<double>(provider.SeriesLength);
				SeriesMath.ov(provider, args.SeriesIndex, 0, provider.SeriesLength, period, method, values, null, null);
				args.Bufer = values;
			}
			finally
			{
				args.Complete.Set();
			}
		}
	}
}
