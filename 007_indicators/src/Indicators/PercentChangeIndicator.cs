/*
 * Plots the percent change of the source series over periodLength bars, computed as 100 * (current
 * - earlier) / earlier. OnLoadingAccomplished computes every bar and OnNewSeriesData recomputes
 * only the newest one. Both take the same lock as the Settings setter. The file also holds
 * SmoothingSettings, which exposes two integer fields through get/set method pairs and copies them
 * in Clone.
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
	internal class PercentChangeIndicator : AbstractIndicator
	{

		private int periodLength = 25;

		internal PercentChangeIndicator(IDataCacheAccessControl accessControl)
			: base(1, accessControl)
		{
			// An extra series is added beside the computed one, sized to
			// core.Const.MAX_SERIES_CAPACITY and starting with a last value of 0.
			IDoubleArray series = (IDoubleArray)Helper.CreateArray(typeof(double), core.Const.MAX_SERIES_CAPACITY, true);
			series.LastValue = 0;
			AddSeries(series);
		}

		public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
		{
			lock (this)
			{
				CheckDataProvider(sender, TextStore.ReadText2814x30());
				int index = sender.SeriesLength - 1;
				double earlier = SeriesMath.ov(SourceSeries[0], index - periodLength);
				double current = SeriesMath.ov(SourceSeries[0], index);
				// Only a positive earlier value is used as divisor; zero, negative or NaN earlier
				// values give NaN. With earlier 50 and current 55, the result is 100 * 5 / 50 =
				// 10.
				if (earlier > 0)
					SetData(index, 0, 100 * (current - earlier) / earlier);
				else
					SetData(index, 0, double.NaN);
			}
			base.OnNewSeriesData(sender, timePoint);
		}

		public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
		{
			lock (this)
			{
				CheckDataProvider(sender, TextStore.ReadText2542x42());
				int length = sender.SeriesLength;
				List<long> openTimes = new List<long>(length);
				List<long> closeTimes = new List<long>(length);
				List<double> values = new List<double>(length);
				// Applies the same formula as OnNewSeriesData to every index; for i below
				// periodLength, a negative index is passed to SeriesMath.ov.
				for (int i = 0; i < length; i++)
				{
					openTimes.Add(sender.GetBarOpenTime(i));
					closeTimes.Add(sender.GetBarCloseTime(i));
					double earlier = SeriesMath.ov(SourceSeries[0], i - periodLength);
					double current = SeriesMath.ov(SourceSeries[0], i);
					if (earlier > 0)
						values.Add(100 * (current - earlier) / earlier);
					else
						values.Add(double.NaN);
				}
				// The single computed series is wrapped in a list of lists for SetSeries.
				List<List<double>> series = new List<List<double>>();
				series.Add(values);
				SetSeries(series, openTimes, closeTimes);
			}
			base.OnLoadingAccomplished(sender);
		}

		public override bool CheckSettings(System.ICloneable settings)
		{
			return settings is LevelSettings2;
		}

		/// <summary>
		/// Settings travel as LevelSettings2 carrying period, provider and signature. The setter
		/// ignores other types and calls Recalculate after releasing the lock.
		/// </summary>
		public override System.ICloneable Settings { get { LevelSettings2 result = new LevelSettings2(); result.setDataProviderName((SeriesObject)SourceSeries[0].Clone()); result.setSignature(Signature); result.Period(periodLength); return result; } set { LevelSettings2 settings = value as LevelSettings2; if (settings != null) { lock (this) { periodLength = settings.Period(); SetDataProvider(0, settings.getDataProviderName()); Signature = settings.getSignature(); } Recalculate(); } } }

		public override string ToString()
		{
			return TextStore.Τ() + periodLength + GetSignature();
		}

		public override string Description { get { return TextStore.Σ(); } }

		public override string Name { get { return TextStore.Ρ(); } }

		public override bool PlaceInNewWindow { get { return true; } }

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

	[SettingsAttribute("dravevan052", typeof(SmoothingSettings))]
	[ClassConverterAttribute("dravevan052", typeof(SmoothingSettings))]
	[TabPageAttribute("dravevan001", "dravevan001")]
	internal class SmoothingSettings : SingleSettings
	{

		private int levelOffset;
		private int levelCount = 8;

		public override object Clone()
		{
			SmoothingSettings copy = new SmoothingSettings();
			// The provider is cloned rather than shared, and a null provider stays null.
			copy.DataProvider = DataProvider != null ? (SeriesObject)DataProvider.Clone() : null;
			copy.Signature = Signature;
			copy.levelOffset = levelOffset;
			copy.levelCount = levelCount;
			return copy;
		}

		/// <summary>
		/// GetShift and SetShift read and write levelCount, default 8, under the ind.period key.
		/// </summary>
		[LocalizedDisplayName(10, "ind.period")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.period", typeof(int), 1)]
		public int GetShift() { return levelCount; }

		[XmlValueCoverter("ind.period", typeof(int), 2)]
		public void SetShift(int value) { levelCount = value; }

		/// <summary>
		/// GetStep and SetStep read and write levelOffset, default 0, under the ind.maMethod key.
		/// </summary>
		[LocalizedDisplayName(11, "ind.maMethod")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.maMethod", typeof(int), 1)]
		public int GetStep() { return levelOffset; }

		[XmlValueCoverter("ind.maMethod", typeof(int), 2)]
		public void SetStep(int value) { levelOffset = value; }
	}
}
