using System;
using System.Collections.Generic;

using interfaces;
using core.utils;

namespace Indicators
{
	internal partial class EnvelopeIndicator
	{
		internal EnvelopeIndicator(IDataCacheAccessControl control) : base(3, control)
		{
			period = 20;
			shift = 0;
			previousValue = double.NaN;
			_buffer = (IDoubleArray)Helper.CreateArray(typeof(double), period, false);
		}

		/// <summary>
		/// Period of the averages (not the time frame: see AbstractIndicator.Period).
		/// </summary>
		private new int Period
		{
			get { return period; }
			set { period = value; }
		}

		/// <summary>
		/// Moving average method of the averages.
		/// </summary>
		private int Shift
		{
			get { return shift; }
			set { shift = value; }
		}

		private double UpperPercent
		{
			get { return upperPercent; }
			set { upperPercent = value; }
		}

		private double LowerPercent
		{
			get { return lowerPercent; }
			set { lowerPercent = value; }
		}

		private string DisplaySuffix
		{
			get { return period.ToString(); }
		}

		/// <summary>
		/// Average range of the bars (high - low; 0 for data without bars) into the request's buffer;
		/// the work buffer keeps the last ranges for the next bars.
		/// </summary>
		private void DoReportCalcStepValue(object state)
		{
			EnvelopeRecalcArgs args = (EnvelopeRecalcArgs)state;
			try
			{
				IDataCacheAccessProvider data = args.DataProvider;
				int length = data.SeriesLength;
				List<double> ranges = new List<double>(length);
				for (int i = 0; i < length; i++)
				{
					double range = 0.0;
					if (data.DataType == DataType.OHLC)
					{
						double low, high;
						SeriesMath.LowHigh(data, i, out low, out high);
						range = high - low;
					}
					ranges.Add(range);
					args.WorkBuffer.Add(range);
				}
				List<double> steps = new List<double>(length);
				SeriesMath.ov(ranges, 0, length, period, shift, steps, null, null);
				args.Bufer = steps;
			}
			finally
			{
				args.Complete.Set();
			}
		}
	}
}
