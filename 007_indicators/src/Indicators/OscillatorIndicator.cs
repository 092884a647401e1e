/*
 * Builds a ratio oscillator from intraday bars. For each bar, the difference of source columns 2
 * and 3 is passed through SeriesMath.ov with emaPeriod and maMethod, and that result is passed
 * through again. The first result is then divided by the second, and the quotient goes through
 * SeriesMath.ov with sumPeriod to give the plotted value. OnLoadingAccomplished computes the whole
 * series and refills three tail buffers, while OnNextBar and OnNewSeriesData keep only the newest
 * bar current. Data that is not intraday yields NaN throughout.
 */
using System.Collections.Generic;
using System.Drawing;
using utils.settings;
using controls.settings;
using interfaces;
using interfaces.settings;
using core.components;
using core.utils;

namespace Indicators
{
	internal class OscillatorIndicator : AbstractIndicator
	{

		private int longPeriod = 25;
		private int shortPeriod = 9;
		/// <summary>
		/// Method code handed to every SeriesMath.ov call that also takes emaPeriod; it is read and
		/// replaced only through Settings.
		/// </summary>
		private int maMethod = 1;
		/// <summary>
		/// Window for the final SeriesMath.ov stage and the capacity of tertiaryBuffer.
		/// </summary>
		private int sumPeriod;
		/// <summary>
		/// Window for both emaPeriod stages and the capacity of primaryBuffer and secondaryBuffer,
		/// which keep only that many recent values.
		/// </summary>
		private int emaPeriod;

		internal OscillatorIndicator(IDataCacheAccessControl accessControl)
			: base(2, accessControl)
		{
			sumPeriod = 25;
			emaPeriod = 9;
		}

		public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
		{
			lock (this)
			{
				IDataCacheAccessProvider provider = (IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2814x30());
				int index = sender.SeriesLength - 1;
				if (provider.DataType == DataType.Intraday)
				{
					// Only the newest bar is recomputed here; the buffers supply the history the
					// SeriesMath.ov calls need, so the full series is not reread.
					double value = provider.GetSeriesValue(index, 2) - provider.GetSeriesValue(index, 3);
					primaryBuffer.LastValue = value;
					// The previous buffer entry is read first so it can be passed in as the prior
					// value for the newest bar.
					double previousPrimary = SeriesMath.ov(primaryBuffer, primaryBuffer.Count - 2);
					value = SeriesMath.ov(primaryBuffer, primaryBuffer.Count - 1, emaPeriod, maMethod, previousPrimary);
					secondaryBuffer.LastValue = value;
					double previousSecondary = SeriesMath.ov(secondaryBuffer, secondaryBuffer.Count - 2);
					double divisor = SeriesMath.ov(secondaryBuffer, secondaryBuffer.Count - 1, emaPeriod, maMethod, previousSecondary);
					// Written as two comparisons so that both zero and NaN divisors fall to the
					// else branch; a divisor of 0 gives NaN, not infinity.
					if (divisor > 0 || divisor < 0)
						value /= divisor;
					else
						value = double.NaN;
					tertiaryBuffer.LastValue = value;
					value = SeriesMath.ov(tertiaryBuffer, tertiaryBuffer.Count - 1, sumPeriod);
					SetData(index, value);
				}
				else
					SetData(index, double.NaN);
			}
			base.OnNewSeriesData(sender, timePoint);
		}

		public override void OnNextBar(IDataCacheAccessProvider sender)
		{
			// Keeps the three buffers in step with the bar count: each new bar starts as NaN until
			// OnNewSeriesData stores its values through LastValue.
			primaryBuffer.Add(double.NaN);
			secondaryBuffer.Add(double.NaN);
			tertiaryBuffer.Add(double.NaN);
			base.OnNextBar(sender);
		}

		public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
		{
			// Same lock as OnNewSeriesData, so an incremental update cannot run while the buffers
			// are being rebuilt.
			lock (this)
			{
				IDataCacheAccessProvider provider = (IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2542x42());
				SourceSeries[0].getSeriesIndex();
				int length = sender.SeriesLength;
				List<long> openTimes = new List<long>(length);
				List<long> closeTimes = new List<long>(length);
				List<double> values = new List<double>(length);
				List<double> smoothed = new List<double>(length);
				IDoubleArray newPrimary = (IDoubleArray)Helper.CreateArray(typeof(double), emaPeriod, false);
				IDoubleArray newSecondary = (IDoubleArray)Helper.CreateArray(typeof(double), emaPeriod, false);
				IDoubleArray newTertiary = (IDoubleArray)Helper.CreateArray(typeof(double), sumPeriod, false);
				if (provider.DataType == DataType.Intraday)
				{
					for (int i = 0; i < length; i++)
					{
						openTimes.Add(provider.GetBarOpenTime(i));
						closeTimes.Add(provider.GetBarCloseTime(i));
						values.Add(provider.GetSeriesValue(i, 2) - provider.GetSeriesValue(i, 3));
					}
					// smoothed receives the first stage for every bar; values is reused afterwards
					// as scratch output.
					SeriesMath.ov(values, 0, length, emaPeriod, maMethod, smoothed, null, null);
					// Only the last emaPeriod bars are copied into the buffers, with the start
					// clamped at zero: 100 bars with emaPeriod 9 copy indexes 91 to 99, while 5
					// bars copy all 5.
					int start = length - emaPeriod;
					for (int i = (start < 0) ? 0 : start; i < length; i++)
					{
						newPrimary.Add(values[i]);
						newSecondary.Add(smoothed[i]);
					}
					values.Clear();
					SeriesMath.ov(smoothed, 0, length, emaPeriod, maMethod, values, null, null);
					// smoothed is overwritten in place with the ratio of first to second stage, so
					// from here on it holds quotients, not the first stage.
					for (int i = 0; i < length; i++)
					{
						double dividend = smoothed[i];
						double divisor = values[i];
						newSecondary.Add(dividend);
						if (divisor > 0 || divisor < 0)
							smoothed[i] = dividend / divisor;
						else
							smoothed[i] = double.NaN;
					}
					values.Clear();
					// After this call, values holds the final series handed to SetSeries.
					SeriesMath.ov(smoothed, 0, length, sumPeriod, values, null, null);
					start = length - sumPeriod;
					for (int i = (start < 0) ? 0 : start; i < length; i++)
						newTertiary.Add(smoothed[i]);
				}
				else
					for (int i = 0; i < length; i++)
					{
						openTimes.Add(provider.GetBarOpenTime(i));
						closeTimes.Add(provider.GetBarCloseTime(i));
						values.Add(double.NaN);
						newPrimary.Add(double.NaN);
						newSecondary.Add(double.NaN);
						newTertiary.Add(double.NaN);
					}
				SetSeries(values, openTimes, closeTimes);
				// The new buffers replace the old ones only after all computation has finished, so
				// OnNewSeriesData never sees a partly filled set.
				primaryBuffer = newPrimary;
				secondaryBuffer = newSecondary;
				tertiaryBuffer = newTertiary;
			}
			base.OnLoadingAccomplished(sender);
		}

		private IDoubleArray primaryBuffer;
		private IDoubleArray secondaryBuffer;
		private IDoubleArray tertiaryBuffer;

		public override bool CheckSettings(System.ICloneable settings)
		{
			return settings is OscillatorSettings;
		}

		/// <summary>
		/// The getter builds a fresh OscillatorSettings snapshot with a cloned provider. The setter
		/// ignores any other type, applies the fields under the lock and then calls Recalculate
		/// outside it.
		/// </summary>
		public override System.ICloneable Settings { get { OscillatorSettings result = new OscillatorSettings(); result.setDataProviderName((SeriesObject)SourceSeries[0].Clone()); result.setSignature(Signature); result.SumPeriod(sumPeriod); result.EmaPeriod(emaPeriod); result.MaMethod(maMethod); return result; } set { OscillatorSettings settings = value as OscillatorSettings; if (settings != null) { lock (this) { SetDataProvider(0, settings.getDataProviderName()); Signature = settings.getSignature(); sumPeriod = settings.SumPeriod(); emaPeriod = settings.EmaPeriod(); maMethod = settings.MaMethod(); } Recalculate(); } } }

		public override string ToString()
		{
			return TextStore.Χ() + sumPeriod + GetSignature();
		}

		public override string Description { get { return TextStore.Φ(); } }

		public override string Name { get { return TextStore.Υ(); } }

		public override bool PlaceInNewWindow { get { return true; } }

		/// <summary>
		/// Series 0 keeps the base color and style; any other index is drawn in dim gray with style
		/// 1.
		/// </summary>
		public override Color GetSeriesColor(int indexSeries)
		{
			if (indexSeries == 0)
				return base.GetSeriesColor(indexSeries);
			return Color.DimGray;
		}

		public override int GetSeriesStyle(int indexSeries)
		{
			if (indexSeries == 0)
				return base.GetSeriesStyle(indexSeries);
			return 1;
		}
	}
}
