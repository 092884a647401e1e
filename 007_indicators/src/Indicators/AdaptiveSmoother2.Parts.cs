using System;
using interfaces;

namespace Indicators
{
	using utils = core.utils;

	internal partial class AdaptiveSmoother2
	{
		/// <summary>
		/// A window of the last <c>length</c> values, filled with zeros: [0] is the oldest, [length - 1] the newest.
		/// </summary>
		private static utils.IDoubleArray CreateDoubleArray(int length)
		{
			utils.IDoubleArray array = (utils.IDoubleArray)utils.Helper.CreateArray(typeof(double), length, false);
			for (int i = 0; i < length; i++)
				array.Add(0.0);
			return array;
		}

		/// <summary>
		/// Smoothed price: (4 p[i] + 3 p[i-1] + 2 p[i-2] + p[i-3]) / 10.
		/// </summary>
		private static double ReadSourceValue(IDataCacheAccessProvider data, int seriesIndex, int index)
		{
			return (4 * data.GetSeriesValue(index, seriesIndex) + 3 * data.GetSeriesValue(index - 1, seriesIndex)
				+ 2 * data.GetSeriesValue(index - 2, seriesIndex) + data.GetSeriesValue(index - 3, seriesIndex)) / 10.0;
		}

		/// <summary>
		/// Hilbert transform of a 7-value window (newest last), scaled by the measured period.
		/// </summary>
		private static double getDataArray(utils.IDoubleArray window, double period)
		{
			int n = window.Count - 1;
			if (double.IsNaN(period))
				period = 0;
			return (0.0962 * window[n] + 0.5769 * window[n - 2] - 0.5769 * window[n - 4] - 0.0962 * window[n - 6]) * (0.075 * period + 0.54);
		}

		/// <summary>
		/// Dominant cycle period from the imaginary and real parts of the phase change, limited to
		/// 0.67 .. 1.5 times the previous period and to 6 .. 50 bars, then smoothed.
		/// </summary>
		private static double getDataArray(double imaginary, double real, double previousPeriod)
		{
			if (double.IsNaN(previousPeriod))
				previousPeriod = 0;
			double period = previousPeriod;
			if (imaginary != 0.0 && real != 0.0)
				period = 2 * Math.PI / Math.Atan(imaginary / real);
			if (previousPeriod > 0)
			{
				if (period > 1.5 * previousPeriod)
					period = 1.5 * previousPeriod;
				if (period < 0.67 * previousPeriod)
					period = 0.67 * previousPeriod;
			}
			if (period < 6)
				period = 6;
			if (period > 50)
				period = 50;
			return 0.2 * period + 0.8 * previousPeriod;
		}
	}
}
