/*
 * Computes a two-series indicator from one source series. Series 0 holds a per-bar value from
 * CalculateValue, and series 1 holds an average of series 0 from CalculateAverage; both stay NaN
 * for the first period bars. OnLoadingAccomplished builds both series for the whole loaded history
 * and passes them to SetSeries, while OnNewSeriesData fills in only the newest bar. The Settings
 * property reads and writes provider, signature and period as a SingleValueSettings. The data
 * handlers and the settings setter all lock the instance, so period and provider cannot change
 * during a calculation.
 */
using System;
using System.Drawing;

using core.utils;
using core.components;
using interfaces;

namespace Indicators
{
	internal partial class MovingIndicator : AbstractIndicator
	{
		#region CheckSettings

		/// <summary>
		/// Accepts only SingleValueSettings, the same type the Settings setter requires; any other
		/// object, including null, yields false.
		/// </summary>
		public override bool CheckSettings(System.ICloneable settings)
		{
			return settings is SingleValueSettings;
		}

		#endregion

		#region Settings

		public override System.ICloneable Settings
		{
			get
			{
				// A new settings object is built on each read and holds a clone of the first
				// source series rather than the series itself, so edits to it take effect only
				// when it is assigned back through the setter.
				SingleValueSettings s = new SingleValueSettings();

				s.setDataProviderName((SeriesObject) SourceSeries[0].Clone());
				s.setSignature(Signature);
				s.Period = this.period;

				return s;
			}
			set
			{
				SingleValueSettings s = value as SingleValueSettings;
				// Values of any other type are ignored without error, and the current settings and
				// data stay as they were.
				if (s == null)
					return;

				// Provider, signature and period are replaced together under the same lock the
				// data handlers take, so a handler never sees a new period paired with an old
				// provider.
				lock (this)
				{
					SetDataProvider(0, s.getDataProviderName());
					Signature = s.getSignature();
					period = s.Period;
				}
				
				// Recalculate is reached only when valid settings were supplied, and it runs after
				// the lock is released.
				Recalculate();
			}
		}

		#endregion

		#region ToString

		public override string ToString()
		{
			// Concatenates a TextStore label, the period and the signature; with period 10 the
			// result is the label, then "10", then whatever GetSignature returns.
			return TextStore.ReadText50x6() + period.ToString() + GetSignature();
		}

		#endregion

		#region Description

		public override string Description
		{
			get { return TextStore.ReadText642x48(); }
		}
		
		#endregion

		#region PlaceInNewWindow

		public override bool PlaceInNewWindow
		{
			get { return true; }
		}

		#endregion

		#region GetSeriesDescr, GetSeriesName, GetSeriesShortName, GetSeriesStyle, GetSeriesColor

		public override string GetSeriesDescr(int indexSeries)
		{
			if (indexSeries == 0)
				return TextStore.ReadText2702x8();
			else if (indexSeries == 1)
				return TextStore.ReadText2592x12();
			else
				return "";
		}

		public override string GetSeriesName(int indexSeries)
		{
			if (indexSeries == 0)
				return TextStore.ReadText2702x8();
			else if (indexSeries == 1)
				return TextStore.ReadText2592x12();
			else
				return "";
		}

		public override string GetSeriesShortName(int indexSeries)
		{
			if (indexSeries == 0)
				return TextStore.ReadText2702x8();
			else if (indexSeries == 1)
				return TextStore.ReadText2340x6();
			else
				return "";
		}

		public override int GetSeriesStyle(int indexSeries)
		{
			// Series 0 and 1 have fixed style codes 6 and 0; any other index gets 1.
			if (indexSeries == 0)
				return 6;
			else if (indexSeries == 1)
				return 0;
			else
				return 1;
		}

		public override Color GetSeriesColor(int indexSeries)
		{
			// Indices 0 and 1, and also any negative index, keep the base class colour; every
			// higher index is drawn in DimGray.
			if (indexSeries <= 1)
				return base.GetSeriesColor(indexSeries);
			else
				return Color.DimGray;
		}

		#endregion

		#region Name

		public override string Name
		{
			get { return TextStore.ReadText48x8(); }
		}

		#endregion
	
		#region Fields

		/// <summary>
		/// Number of leading bars that receive NaN instead of a computed value; it defaults to 10
		/// and is replaced by the Settings setter.
		/// </summary>
		private int period = 10;

		#endregion
		#region Constructor

		/// <summary>
		/// Passes 2 to the base constructor, then registers a double array sized
		/// core.Const.MAX_SERIES_CAPACITY whose last value is preset to 0.0.
		/// </summary>
		internal MovingIndicator(IDataCacheAccessControl dataCacheAccess) : base(2, dataCacheAccess)
		{
			IDoubleArray vector = (IDoubleArray) Helper.CreateArray(typeof(double), core.Const.MAX_SERIES_CAPACITY, true);
			vector.LastValue = 0.0;

			AddSeries(vector);
		}

		#endregion

		#region OnNewSeriesData

		public override void OnNewSeriesData(IDataCacheAccessProvider sender, System.Int64 timePoint)
		{
			lock (this)
			{
				IDataCacheAccessProvider datahandler = (IDataCacheAccessProvider) CheckDataProvider(sender, TextStore.ReadText2814x30());

				// Only the newest bar is recomputed. With period 10 and a 10-bar source, last is
				// 9, which is below period, so both outputs are NaN; at 11 bars, last is 10 and a
				// value is calculated.
				int last = sender.SeriesLength - 1;
				if (last >= period)
				{
					double value = CalculateValue(datahandler, last);
					
					// The value must be stored in series 0 before the vector is fetched, so that
					// CalculateAverage includes the newest value when it averages series 0.
					SetData(last, 0, value);
					DoubleDataVector v = (DoubleDataVector) Helper.GetDoubleDataVector(this, 0);
					double average = CalculateAverage(v);
					// The vector obtained from Helper is handed back right after use, before
					// series 1 is written.
					Helper.ReleaseDoubleDataVector(v);
					SetData(last, 1, average);
				}
				else
				{
					SetData(last, 0, double.NaN);
					SetData(last, 1, double.NaN);
				}
			}
			
			// The base notification runs outside the lock, after both series already hold the new
			// bar.
			base.OnNewSeriesData(sender, timePoint);
		}

		#endregion

		#region OnLoadingAccomplished

		public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
		{
			lock (this)
			{
				IDataCacheAccessProvider datahandler = (IDataCacheAccessProvider) CheckDataProvider(sender, TextStore.ReadText2542x42());

				// All four lists are pre-sized to the source length, so index i lines up with
				// source bar i in each of them.
				int length            = sender.SeriesLength;
				System.Collections.Generic.List<long>  openTimeSeries  = new System.Collections.Generic.List<long>(length);
				System.Collections.Generic.List<long>  closeTimeSeries = new System.Collections.Generic.List<long>(length);
				System.Collections.Generic.List<double> valueSeries    = new System.Collections.Generic.List<double>(length);
				System.Collections.Generic.List<double> averageSeries  = new System.Collections.Generic.List<double>(length);

				// One vector over valueSeries is created before the loop and reused. It is passed
				// to CalculateAverage just after each value is appended, which matches the
				// store-then-average order of OnNewSeriesData.
				DoubleDataVector valueVector = Helper.GetDoubleDataVector(valueSeries);

				for (int i = 0; i < length; i ++)
				{
					openTimeSeries. Add(sender.GetBarOpenTime(i));
					closeTimeSeries.Add(sender.GetBarCloseTime(i));

					// Indices below period get NaN in both outputs, the same cutoff as the
					// incremental path, so a bulk load and bar-by-bar updates agree.
					if (i < period)
					{
						valueSeries.Add(double.NaN);
						averageSeries.Add(double.NaN);
					}
					else
					{
						valueSeries.Add(CalculateValue(datahandler, i));
						averageSeries.Add(CalculateAverage(valueVector));
					}
				}

				Helper.ReleaseDoubleDataVector(valueVector);
				
				System.Collections.Generic.List<System.Collections.Generic.List<double>> resultSeries = new System.Collections.Generic.List<System.Collections.Generic.List<double>>();

				resultSeries.Add(valueSeries);
				resultSeries.Add(averageSeries);
				
				// The result lists are ordered value first, then average, matching series indices
				// 0 and 1.
				SetSeries(resultSeries, openTimeSeries, closeTimeSeries);
			}

			base.OnLoadingAccomplished(sender);
		}
		#endregion
    }
}
