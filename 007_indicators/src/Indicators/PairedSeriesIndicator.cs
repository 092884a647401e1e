/*
 * Marks chosen bars of one data provider in two output series. For each bar past the period
 * window, FindMaxMin is called with the previous bar's index and the period, and returns a max bar
 * index and a min bar index. The max bar's value goes into series 1 and the min bar's value into
 * series 0. OnLoadingAccomplished builds both series for the whole history in one pass, while
 * OnNextBar repeats the step for each new bar. The period is read and written through the Settings
 * property, whose setter starts a full Recalculate.
 */
namespace Indicators
{
	using System;
	using System.Drawing;
	using System.Collections.Generic;
	using core.components;
	using controls;
	using interfaces;
	using interfaces.settings;
	using utils;

	internal partial class PairedSeriesIndicator: AbstractIndicator
	{
		/// <summary>
		/// Window length passed to FindMaxMin. A bar index must also exceed it before any mark is
		/// made.
		/// </summary>
		int period = 5; // N window

		public override bool CheckSettings(ICloneable settings)
		{
			// Any other settings type is rejected; the Settings setter likewise ignores it.
			return (settings is LengthSettings);
		}

		public override ICloneable Settings
		{
			get
			{
				LengthSettings o_settings = new LengthSettings();
				o_settings.setDataProviderName(SourceSeries[0].Clone() as SeriesObject);
				o_settings.setSignature(Signature);
				o_settings.setV1(period);
				return o_settings;
			}

			set
			{
				// A value that is not LengthSettings leaves the state untouched and skips
				// Recalculate.
				LengthSettings o_settings = value as LengthSettings;
				if (o_settings != null)
				{
					lock (this)
					{
						SetDataProvider(0, o_settings.getDataProviderName());
						Signature = o_settings.getSignature();
						period = o_settings.getV1();
					}
					// Runs after the lock is released, once the provider, signature and period
					// have all been updated.
					Recalculate();
				}
			}
		}

		public override string ToString()
		{
			return TextStore.ReadText64x10() + period + GetSignature();
		}

		public override string Description
		{
			get
			{
				return TextStore.ReadText4276x58();
			}
		}

		public override string GetSeriesDescr(int indexSeries)
		{
			if (indexSeries == 0)
				return TextStore.ReadText3830x10();
			else if (indexSeries == 1)
				return TextStore.ReadText3654x12();
			else
				return "";
		} // GetSeriesDescr

		public override string GetSeriesName(int indexSeries)
		{
			if (indexSeries == 0)
				return TextStore.ReadText3830x10();
			else if (indexSeries == 1)
				return TextStore.ReadText3654x12();
			else
				return "";
		} // GetSeriesName

		public override string GetSeriesShortName(int indexSeries)
		{
			if (indexSeries == 0)
				return TextStore.ReadText3830x10();
			else if (indexSeries == 1)
				return TextStore.ReadText3654x12();
			else
				return "";
		} // GetSeriesShortName

		public override int GetSeriesWidth(int indexSeries)
		{
			return 3;
		} // GetSeriesWidth

		public override int GetSeriesStyle(int indexSeries)
		{
			return 7;
		} // GetSeriesStyle

		public override Color GetSeriesColor(int indexSeries)
		{
			// Series 0, which holds the min marks, is green; series 1 and any other index are red.
			if (indexSeries == 0)
				return Color.Green;
			else
				return Color.Red;
		} // GetSeriesColor

		public override string Name
		{
			get
			{
				return TextStore.ReadText3504x18();
			}
		}


		internal PairedSeriesIndicator(IDataCacheAccessControl parent) : base(2, parent) {}
		public override void OnNextBar(IDataCacheAccessProvider sender)
		{
			base.OnNextBar(sender);

			lock (this)
			{
				// Index of the newest bar. With period 5, nothing is marked until index 6, and the
				// search then starts at index 5.
				int index = SeriesLength - 1;
				if (index > period)
				{
					int indexMax = -1; // max index
					int indexMin = -1; // min index
					FindMaxMin(sender, index-1, period, ref indexMax, ref indexMin);
					// When the data type is not Close, the max bar takes value column 2 and the
					// min bar column 3. For Close, both take the column that the data type casts
					// to.
					if (indexMax != -1)
						if (sender.DataType != DataType.Close)
							SetData(indexMax, 1, sender.GetSeriesValue(indexMax, 2));
						else
							SetData(indexMax, 1, sender.GetSeriesValue(indexMax, (int)sender.DataType));
					if (indexMin != -1)
						if (sender.DataType != DataType.Close)
							SetData(indexMin, 0, sender.GetSeriesValue(indexMin, 3));
						else
							SetData(indexMin, 0, sender.GetSeriesValue(indexMin, (int)sender.DataType));
				} // if()
			}
		} // OnNextBar

		public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
		{
			lock (this)
			{
				// The values are read from the checked provider p, but the bar count comes from
				// sender.
				IDataCacheAccessProvider p = CheckDataProvider(sender, TextStore.ReadText2542x42()) as IDataCacheAccessProvider;

				int count = sender.SeriesLength;
				List<long> openTimes  = new List<long>(count);
				List<long> closeTimes = new List<long>(count);
				List<double> vals0 = new List<double>(count);
				List<double> vals1 = new List<double>(count);
				for (int index = 0; index < count; index++)
				{
					openTimes.Add(p.GetBarOpenTime(index));
					closeTimes.Add(p.GetBarCloseTime(index));
					// Every bar starts as NaN. Marks are written at the found indices rather than
					// at index, so a later iteration can fill or overwrite an earlier bar's slot.
					vals0.Add(double.NaN);
					vals1.Add(double.NaN);
					if (index > period)
					{
						int indexMax = -1; // max index
						int indexMin = -1; // min index
						FindMaxMin(p, index-1, period, ref indexMax, ref indexMin);
						if (p.DataType != DataType.Close)
						{
							if(indexMax != -1)
								vals1[indexMax] = p.GetSeriesValue(indexMax, 2);
							if(indexMin != -1)
								vals0[indexMin] = p.GetSeriesValue(indexMin, 3);
						} else {
							if (indexMax != -1)
								vals1[indexMax] = p.GetSeriesValue(indexMax, (int)p.DataType);
							if (indexMin != -1)
								vals0[indexMin] = p.GetSeriesValue(indexMin, (int)p.DataType);
						}
					} // if()
				} // for(index)
				List<List<double>> dataSeries = new List<List<double>>();
				dataSeries.Add(vals0);
				dataSeries.Add(vals1);
				// Replaces both series in one call, vals0 as series 0 and vals1 as series 1,
				// together with the bar times.
				SetSeries(dataSeries, openTimes, closeTimes);
			} // lock
			// Base handling runs only after the lock is released and the new series are in place.
			base.OnLoadingAccomplished(sender);
		} // OnLoadingAccomplished
	} // class PairedSeriesIndicator
} // namespace
