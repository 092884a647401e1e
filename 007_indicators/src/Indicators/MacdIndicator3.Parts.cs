using System.Collections.Generic;

using interfaces;

namespace Indicators
{
	partial class MacdIndicator3
	{
		/// <summary>
		/// Fast exponential average of the source series into the request's buffer.
		/// </summary>
		private void MA6PreCalc(object state)
		{
			RecalcArgs args = (RecalcArgs)state;
			try
			{
				IDataCacheAccessProvider provider = args.DataProvider;
				List<double> values = new List<double>(provider.SeriesLength);
				SeriesMath.MovingAverage(provider, args.SeriesIndex, 0, provider.SeriesLength, FastPeriod, values, null, null);
				args.Bufer = values;
			}
			finally
			{
				args.Complete.Set();
			}
		}
	}
}
