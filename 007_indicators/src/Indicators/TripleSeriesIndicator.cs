/*
 * Computes three smoothed lines from one source series, each with its own method, period and
 * shift, defaulting to periods 13, 8 and 5. Settings go to and from NineValueSettings, which names
 * series 0, 1 and 2 jaw, teeth and lips; applying them triggers a recalculation. OnNewSeriesData
 * updates only the newest point of each line, using that line's previous shifted value.
 * OnLoadingAccomplished rebuilds whole lines: two go to the worker methods hm and hn, the third is
 * computed on the calling thread, and both workers are awaited before SetSeries. Both handlers and
 * the settings setter hold the instance lock.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using interfaces;
using interfaces.settings;
using core.components;
using utils;

namespace Indicators
{
	internal partial class TripleSeriesIndicator : ExtendedAbstractIndicator
	{
		internal int Method1;
		internal int Period1 = 13;

		internal int Method2;
		internal int Period2 = 8;

		internal int Method3;
		internal int Period3 = 5;

		/// <summary>
		/// Accepts only NineValueSettings, the same type the Settings setter applies.
		/// </summary>
		public override bool CheckSettings(ICloneable settings)
		{
			return settings is NineValueSettings;
		}

		public override ICloneable Settings
		{
			get
			{
				// Shifts are read from the base class by series index, not from fields of this
				// class.
				NineValueSettings m = new NineValueSettings();
				m.setDataProviderName((SeriesObject) SourceSeries[0].Clone());
				m.setSignature(Signature);
				m.JawMethod(Method1);
				m.JawPeriod(Period1);
				m.JawShift(GetShift(0));

				m.TeethMethod(Method2);
				m.TeethPeriod(Period2);
				m.TeethShift(GetShift(1));

				m.LipsMethod(Method3);
				m.LipsPeriod(Period3);
				m.LipsShift(GetShift(2));
				return m;
			}
			set
			{
				// Null or any other type is ignored without recalculating.
				var settings = value as NineValueSettings;
				if (settings != null)
				{
					lock (this)
					{
						SetDataProvider(0, settings.getDataProviderName());
						Signature = settings.getSignature();
						Method1 = settings.JawMethod();
						Period1 = settings.JawPeriod();
						SetShift(0, settings.JawShift());

						Method2 = settings.TeethMethod();
						Period2 = settings.TeethPeriod();
						SetShift(1, settings.TeethShift());

						Method3 = settings.LipsMethod();
						Period3 = settings.LipsPeriod();
						SetShift(2, settings.LipsShift());
					}
					// Runs after the lock is released, once all nine values are in place.
					Recalculate();
				}
			}
		}
		
		public override string ToString()
		{
			// Lists Period1, Period2 and Period3 in order, joined by the same separator text,
			// followed by the signature.
			return TextStore.Д() + Period1 + TextStore.ReadText4448x2() + Period2 + TextStore.ReadText4448x2() + Period3 + GetSignature();
		}

		public override string Description
		{
			get { return TextStore.Г(); }
		}

		public override string GetSeriesDescr(int indexSeries)
		{
			if (indexSeries == 0)
			{
				return TextStore.В();
			}
			if (indexSeries == 2)
			{
				return TextStore.А();
			}
			// Index 1 is checked last; any index other than 0, 1 or 2 yields an empty string.
			return indexSeries == 1 ? TextStore.Б() : "";
		}

		public override string GetSeriesName(int indexSeries)
		{
			if (indexSeries == 0)
			{
				return TextStore.В();
			}
			if (indexSeries == 2)
			{
				return TextStore.А();
			}
			return indexSeries == 1 ? TextStore.Б() : "";
		}

		public override string GetSeriesShortName(int indexSeries)
		{
			if (indexSeries == 0)
			{
				return TextStore.Џ();
			}
			if (indexSeries == 2)
			{
				return TextStore.А();
			}
			return indexSeries == 1 ? TextStore.Б() : "";
		}

		public override int GetSeriesStyle(int indexSeries)
		{
			if (indexSeries == 0)
			{
				return 0;
			}
			if (indexSeries == 2)
			{
				return 0;
			}
			if (indexSeries == 1)
			{
				return 0;
			}
			// Unlike the name lookups, an unknown index throws instead of returning a default.
			throw new ArgumentException(TextStore.Ќ() + indexSeries + TextStore.Ў());
		}

		public override string Name
		{
			get { return TextStore.Ћ(); }
		}

		public override Color GetSeriesColor(int indexSeries)
		{
			if (indexSeries == 0)
			{
				return Color.Blue;
			}
			if (indexSeries == 2)
			{
				return Color.Green;
			}
			// Indices outside 0 to 2 fall back to the base colour.
			return indexSeries == 1 ? Color.Red : base.GetSeriesColor(indexSeries);
		}

		/// <summary>
		/// Tells the base class to keep three output series.
		/// </summary>
		internal TripleSeriesIndicator(IDataCacheAccessControl control) : base(3, control)
		{
		}

		public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
		{
			lock (this)
			{
				CheckDataProvider(sender, TextStore.ReadText2814x30());

				int num = SeriesLength - 1;
				SeriesObject seriesObject = SourceSeries[0];
				// The previous value passed to ov is taken one point back and moved by the series
				// shift; with 100 points and zero shift, num is 99 and num2 is 98.
				int num2 = num - 1 + GetShift(0);
				double value = GetSeriesValue(num2, 0);
				double data = SeriesMath.ov(seriesObject, num, Period1, Method1, value);
				SetData(num, 0, data);

				int num3 = num - 1 + GetShift(1);
				double value2 = GetSeriesValue(num3, 1);
				double data2 = SeriesMath.ov(seriesObject, num, Period2, Method2, value2);
				SetData(num, 1, data2);

				int num4 = num - 1 + GetShift(2);
				double value3 = GetSeriesValue(num4, 2);
				double data3 = SeriesMath.ov(seriesObject, num, Period3, Method3, value3);
				SetData(num, 2, data3);
			}
			// The base handler is called after the lock is released.
			base.OnNewSeriesData(sender, timePoint);
		}

		public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
		{
			lock (this)
			{
				IDataCacheAccessProvider dataCacheAccessProvider = (IDataCacheAccessProvider) CheckDataProvider(sender, TextStore.ReadText2542x42());

				int seriesLength = ((IDataCacheAccessProvider) sender).SeriesLength;

				// These lists are filled by the ov call below with the third line, the dates and
				// the second time list.
				List<long> date = new List<long>(seriesLength);
				List<long> list = new List<long>(seriesLength);
				List<double> list2 = new List<double>(seriesLength);

				var recalcArgs = new RecalcArgs(dataCacheAccessProvider);
				recalcArgs.SeriesIndex = SourceSeries[0].getSeriesIndex();
				// Both workers read the same source series index; their buffers become series 0
				// and 1 below, while series 2 is computed on this thread in the meantime.
				SeparateThread.QueueUserWorkItem(hm, recalcArgs);

				var recalcArgs2 = new RecalcArgs(dataCacheAccessProvider);
				recalcArgs2.SeriesIndex = SourceSeries[0].getSeriesIndex();
				SeparateThread.QueueUserWorkItem(hn, recalcArgs2);

				int providerLength = dataCacheAccessProvider.SeriesLength;
				SeriesMath.ov(dataCacheAccessProvider, SourceSeries[0].getSeriesIndex(), 0, providerLength, Period3, Method3, list2, date,
				      list);
				// Both buffers are read only after these waits, so neither is used while its
				// worker is still filling it.
				recalcArgs.Complete.WaitOne();
				recalcArgs2.Complete.WaitOne();

				// Positions in this list set the series indices, matching the per-index names and
				// colours.
				var doubles = new List<List<double>> {recalcArgs.Bufer, recalcArgs2.Bufer, list2};

				SetSeries(doubles, date, list);
			}
			base.OnLoadingAccomplished(sender);
		}
	}
}
