/*
 * Computes an oscillator from one source price series. For each bar, StochCalc turns the bar's
 * value and the previous close into two numbers, which are kept in ver3sumTop and ver3sum1Bottom.
 * Once SmoothPeriod bars exist, StochSummer totals them into 100 * (num1 - den) / (num1 + den).
 * OnLoadingAccomplished builds the whole output in one pass and installs its working arrays as the
 * shared ones; after that, OnNextBar appends an empty slot and OnNewSeriesData fills the newest
 * bar. Three level series are drawn beside the output, and the state changes in the settings
 * setter and both data handlers happen under lock(this).
 */
using System;
using System.Collections.Generic;

using core.utils;
using interfaces;
using interfaces.settings;
using System.Drawing;
using core.components;

namespace Indicators
{
	partial class RelativeStrengthIndex : AbstractIndicator
	{

		//-------SIGNATURE-REQUISITES-------------------------------
		public override bool CheckSettings(ICloneable settings)
		{
			// Only PeriodSettings2 is accepted, matching the type the Settings setter looks for.
			return settings is PeriodSettings2;
		}
		public override ICloneable Settings
		{
			get
			{
				// A new settings object is built on each read; K1Periods carries SmoothPeriod,
				// K2Periods Period2 and SecondarySmoothPeriod MainPeriod, and the setter maps them
				// back the same way.
				PeriodSettings2 settings = new PeriodSettings2();
				settings.setDataProviderName((SeriesObject)SourceSeries[0].Clone());
				settings.setSignature(Signature);
				settings.K1Periods = SmoothPeriod;
				settings.K2Periods = Period2;
				settings.SecondarySmoothPeriod = MainPeriod;
				return settings;
			}
			set
			{
				// A value of any other type is ignored without error and without recalculation.
				PeriodSettings2 settings = value as PeriodSettings2;
				if (settings != null)
				{
					lock (this)
					{
						SetDataProvider(0, settings.getDataProviderName());
						Signature = GetSignature();
						SmoothPeriod = settings.K1Periods;
						Period2 = settings.K2Periods;
						MainPeriod = settings.SecondarySmoothPeriod;
					}
					// Recalculate runs after the lock is released, once all periods have been
					// replaced together.
					Recalculate();
				}
			}
		}

		public override string ToString()
		{
			// The text is followed directly by SmoothPeriod and the signature; with period 9 this
			// gives the text, then "9", then the signature.
			return TextStore.ReadText2586x6() + SmoothPeriod + GetSignature();
		}
		//-------SIGNATURE-REQUISITES-------------------------------

		#region IIndicator Members
		public override string Description
		{
			get
			{
				return TextStore.ReadText4544x48();
			}
		}
		public override string Name
		{
			get
			{
				return TextStore.ReadText2584x8();
			}
		}
		public override bool PlaceInNewWindow
		{
			get
			{
				return true;
			}
		}

		public override string GetSeriesDescr(int indexSeries)
		{
			// Only series 0, the oscillator, has a description; every other index returns an empty
			// string.
			if (indexSeries == 0)
				return TextStore.ReadText2702x8();
			return "";
		}

		public override string GetSeriesName(int indexSeries)
		{
			if (indexSeries == 0)
				return TextStore.ReadText2702x8();
			return "";
		}

		public override string GetSeriesShortName(int indexSeries)
		{
			if (indexSeries == 0)
				return TextStore.ReadText2702x8();
			return "";
		}


		public override Color GetSeriesColor(int indexSeries)
		{
			if (indexSeries == 0)
				return Color.Blue;
			if (indexSeries == 1)
				return Color.Green;
			if (indexSeries == 2)
				return Color.Red;
			return Color.DimGray;
		}

		public override int GetSeriesStyle(int indexSeries)
		{
			// Series 0 is drawn with style 0; every other series gets style 1.
			if (indexSeries == 0)
				return 0;
			else
				return 1;
		}
		#endregion

		// 50 is the primary OB/OS level
		private int primaryLevelTop = 50;
		/// <summary>
		/// OnNextBar and OnLoadingAccomplished write these into the level series, replacing the 70
		/// and 30 the constructor puts there.
		/// </summary>
		private int primaryLevelBottom = -50;

		// periods are passed in the settings
		private int SmoothPeriod = 9;

		/// <summary>
		/// Level series drawn next to the oscillator; only their latest value is ever set.
		/// </summary>
		IDoubleArray primaryLevelTopArray = null;
		IDoubleArray primaryLevelBottomArray = null;
		IDoubleArray middleLevelArray = null;


		/// <summary>
		/// The base is told of one computed series; the three level arrays are appended after it
		/// through AddSeries, starting at 30, 70 and 0.
		/// </summary>
		internal RelativeStrengthIndex(IDataCacheAccessControl _dataProvider)
			: base(1 /*seriesCount*/, _dataProvider)
		{
			primaryLevelBottomArray = (IDoubleArray)Helper.CreateArray(typeof(double), core.Const.MAX_SERIES_CAPACITY, true);
			primaryLevelBottomArray.LastValue = 30;
			AddSeries(primaryLevelBottomArray);

			primaryLevelTopArray = (IDoubleArray)Helper.CreateArray(typeof(double), core.Const.MAX_SERIES_CAPACITY, true);
			primaryLevelTopArray.LastValue = 70;
			AddSeries(primaryLevelTopArray);

			middleLevelArray = (IDoubleArray)Helper.CreateArray(typeof(double), core.Const.MAX_SERIES_CAPACITY, true);
			middleLevelArray.LastValue = 0;
			AddSeries(middleLevelArray);
		}

		public override void OnNextBar(IDataCacheAccessProvider sender)
		{
			// An empty slot goes onto both running arrays before the base call, so OnNewSeriesData
			// overwrites LastValue for the new bar instead of the previous one.
			ver3sumTop.Add(double.NaN);
			ver3sum1Bottom.Add(double.NaN);

			base.OnNextBar(sender);


			primaryLevelTopArray.LastValue = primaryLevelTop;
			primaryLevelBottomArray.LastValue = primaryLevelBottom;
			middleLevelArray.LastValue = 0;
		}

		public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
		{

			lock (this)
			{
				IDataCacheAccessProvider priceSeries = (IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2814x30());
				// for stoch calcs
				int seriesIndex = SourceSeries[0].getSeriesIndex();

				// Index of the newest bar; its value and the close of the bar before it feed
				// StochCalc.
				int numValue = SeriesLength - 1;


				double priceOpen = priceSeries.GetSeriesValue(numValue, seriesIndex);
				double priceClose = SeriesMath.GetClose(priceSeries, seriesIndex, numValue - 1);
				double calc1, calc2;
				StochCalc(priceOpen, priceClose, out calc1, out calc2);
				ver3sumTop.LastValue = calc1;
				ver3sum1Bottom.LastValue = calc2;

				// With SmoothPeriod 9 the first output is at bar index 9, and earlier bars get
				// NaN. If the two sums total zero or less, no value is written for the bar.
				if (numValue >= SmoothPeriod)
				{
					double num1, den;
					StochSummer(ver3sumTop, ver3sum1Bottom, out num1, out den, SmoothPeriod);
					double sum = num1 + den;
					if (sum > 0)
					{
						// For example, num1 6 and den 2 give 100 * 4 / 8 = 50.
						double output = 100 * ((num1 - den) / sum);
						SetData(numValue, 0, output);
					}
				}
				else
					SetData(numValue, 0, double.NaN);
			}

			base.OnNewSeriesData(sender, timePoint);
		}

		public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
		{
			int seriesIndex;
			List<long> time1;
			List<long> time2;
			List<double> output;
			IDoubleArray us1;	// global variables for local accumulated calculation
			IDoubleArray ds1;

			lock (this)
			{
				IDataCacheAccessProvider priceSeries = (IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2612x42());
				// for stoch calcs
				seriesIndex = SourceSeries[0].getSeriesIndex();
				int priceSize = sender.SeriesLength;
				// prepare arrays of computations
				time1 = new List<long>(priceSize);
				time2 = new List<long>(priceSize);
				output = new List<double>(priceSize);
				// The working arrays stay local during the loop and afterwards replace ver3sumTop
				// and ver3sum1Bottom.
				us1 = (IDoubleArray)Helper.CreateArray(typeof(double), SmoothPeriod, false);
				ds1 = (IDoubleArray)Helper.CreateArray(typeof(double), SmoothPeriod, false);


				for (int priceItem = 0; priceItem < priceSize; priceItem++)
				{
					time1.Add(priceSeries.GetBarOpenTime(priceItem));
					time2.Add(priceSeries.GetBarCloseTime(priceItem));

					double priceOpen = priceSeries.GetSeriesValue(priceItem, seriesIndex);
					double priceClose = SeriesMath.GetClose(priceSeries, seriesIndex, priceItem - 1);
					double calc1, calc2;
					StochCalc(priceOpen, priceClose, out calc1, out calc2);
					us1.Add(calc1);
					ds1.Add(calc2);

					// This uses the same warm-up rule as OnNewSeriesData, but here every bar gets
					// an entry, NaN when warming up or when the sums are not positive, so output
					// stays aligned with time1 and time2.
					if (priceItem >= SmoothPeriod)
					{
						double num1, den;
						StochSummer(us1, ds1, out num1, out den, SmoothPeriod);
						double sum = num1 + den;
						if (sum > 0)	// avoid division by zero
							output.Add(100 * ( (num1 - den) / sum) );
						else
							output.Add(double.NaN);
					}
					else
						output.Add(double.NaN);
				}
				// Live updates keep summing from these arrays, so they must hold the history
				// loaded here.
				ver3sumTop = us1;
				ver3sum1Bottom = ds1;
				// Store results
				List<List<double>> lrzlzr = new List<List<double>>();
				lrzlzr.Add(output);
				// Only one output list is passed, matching the single computed series; the level
				// series are set separately below.
				SetSeries(lrzlzr, time1, time2);

				primaryLevelTopArray.LastValue = primaryLevelTop;
				primaryLevelBottomArray.LastValue = primaryLevelBottom;
				middleLevelArray.LastValue = 0;

			}

			base.OnLoadingAccomplished(sender);
		}

		/// <summary>
		/// These are shared between the bulk load and per-bar updates and stay null until
		/// OnLoadingAccomplished assigns them, so OnNextBar depends on loading having run first.
		/// </summary>
		private IDoubleArray ver3sumTop = null;
		private IDoubleArray ver3sum1Bottom = null;
	}
}
