using System;
using System.Collections.Generic;
using interfaces;

namespace Indicators
{
	partial class IchimokuIndicator
	{
		/// <summary>
		/// Shifts of the five series: the two spans of the cloud lead by the base period, the lagging span lags by it.
		/// </summary>
		protected override int[] CreateShifts()
		{
			return new int[] { 0, 0, _fastMa, _fastMa, -_fastMa };
		}

		/// <summary>
		/// Middle of the highest high and the lowest low of the last <c>period</c> bars; NaN before enough bars.
		/// </summary>
		private static double GetMidPrice(IDataCacheAccessProvider dp, int index, int period)
		{
			if (period < 1 || index - period + 1 < 0 || index >= dp.SeriesLength)
				return double.NaN;
			double min, max;
			dp.GetMinMax(out min, out max, index - period + 1, period);
			return (max + min) / 2;
		}

		private void CalcMidPrices(object state, int period)
		{
			RecalcArgs args = (RecalcArgs)state;
			try
			{
				IDataCacheAccessProvider dp = args.DataProvider;
				int length = dp.SeriesLength;
				List<double> values = new List<double>(length);
				for (int i = 0; i < length; i++)
					values.Add(GetMidPrice(dp, i, period));
				args.Bufer = values;
			}
			finally
			{
				args.Complete.Set();
			}
		}

		/// <summary>Conversion line (tenkan-sen).</summary>
		private void CalcTenkan(object state)
		{
			CalcMidPrices(state, _period);
		}

		/// <summary>Base line (kijun-sen).</summary>
		private void CalcKijun(object state)
		{
			CalcMidPrices(state, _fastMa);
		}

		/// <summary>Second leading span (senkou span B).</summary>
		private void CalcSenkou(object state)
		{
			CalcMidPrices(state, _slowMa);
		}

		/// <summary>Lagging span (chikou span): the close.</summary>
		private void CalcClose(object state)
		{
			RecalcArgs args = (RecalcArgs)state;
			try
			{
				IDataCacheAccessProvider dp = args.DataProvider;
				int length = dp.SeriesLength;
				List<double> values = new List<double>(length);
				for (int i = 0; i < length; i++)
					values.Add(dp.DataType == DataType.Open ? dp.GetSeriesValue(i, 1) : dp.GetSeriesValue(i, (int)dp.DataType));
				args.Bufer = values;
			}
			finally
			{
				args.Complete.Set();
			}
		}
	}
}
