/*
 * Watches one source series and fires its alert actions once. It computes no data of its own, only
 * a cached last value and a bar count. While enabled, the first new data from the expected
 * provider disables it and queues the alerts on a separate thread, so it stays silent until it is
 * re-enabled, for example by assigning Settings. Settings round-trips through SeriesSettings2, and
 * assigning it enables the indicator and recalculates. Loading rebuilds the time lines and resets
 * the bar count, and each new bar adds one to it. Each event handler locks on the instance before
 * it touches this state and then passes the event to the base class.
 */
using System;
using core.components;
using core.utils;
using interfaces;
using interfaces.settings;
using System.Threading;
using utils;
using core;

namespace App.Converters
{
	partial class SeriesIndicator : BaseAbstractIndicator
	{
		/// <summary>
		/// Starts false, so nothing fires until Settings is assigned or Enabled is set.
		/// </summary>
		private bool enabled=false;
		/// <summary>
		/// NaN means not cached yet; the Settings getter fills it in from the provider.
		/// </summary>
		private double lastValue = double.NaN;//Last value
		private double compareValue = 0;	        //Compare value

		private int compareMode;//Compare mode
		private int barsBack;//Bars back
		private ICloneable[] alerts;     //Alerts

		/// <summary>
		/// Set from the provider's length on load, then incremented once per new bar.
		/// </summary>
		private int seriesLength;
		#region IIndicator Members

		public override string Name
		{
			get
			{
				return StringTable.IndicatorName();
			}
		}

		public override string Description
		{
			get
			{
				return StringTable.IndicatorDescription();
			}
		}

        public override string ToString()
        {
            return enabled ? StringTable.EnabledPrefix() + Const.CompareModeToString(compareMode) + StringTable.EnabledSeparator() + GetSignature() : StringTable.DisabledPrefix() + GetSignature();
        }

		#region Settings Members

		public override DataType DataType
		{
			get
			{
				return DataType.Alerts;
			}
		}

		public override bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				enabled = value;
			}
		}

		public override bool CheckSettings(ICloneable settings)
		{
			return settings is SeriesSettings2;
		}

		#endregion Settings Members

		public override ICloneable Settings
		{
			get
			{
				SeriesSettings2 t = new SeriesSettings2();
				// Reads SourceSeries[0] directly, relying on the single source series requested
				// from the base constructor.
				t.setDataProviderName((SeriesObject)SourceSeries[0].Clone());
				t.setSignature(Signature);

				// The getter writes the fetched value back into lastValue; with no provider, the
				// value stays NaN.
				if (double.IsNaN(lastValue))//Last value must be cached
				{
					IDataCacheAccessProvider provider=SourceSeries[0].DataProvider;
					if(provider!=null)
					{
						int indexDateTime;
						this.lastValue = provider.GetLastSeriesValue(SourceSeries[0].getSeriesIndex(), out indexDateTime);
					}
				}
				
				t.LastValue(lastValue);
				t.CompareMode(compareMode);
				t.BarsBack(barsBack);
				t.Level(compareValue);
				t.Actions(alerts);

				return t;
			}
			set
			{
				SeriesSettings2 t = value as SeriesSettings2;

				if (t != null)
				{
					SetDataProvider(0, t.getDataProviderName());
					Signature = t.getSignature();
					lastValue = t.LastValue();
					compareMode = t.CompareMode();
					barsBack = t.BarsBack();
					compareValue = t.Level();
					alerts = t.Actions();
					// Any assigned settings enable the indicator, whatever its earlier state.
					enabled = true;

					Recalculate();
				}
			}
		}

		/// <param name="context">Tool that will be used to control both native indicators and data.</param>
		internal SeriesIndicator(IDataCacheAccessControl context)
			: base(1, context)
		{
		}

		public override void OnNextBar(IDataCacheAccessProvider sender)
		{
			lock (this)
			{
				seriesLength++;
			}
			base.OnNextBar(sender);
		}

		public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
		{
			lock (this)
			{
				// Fires only when CheckDataProvider returns the sender itself. The flag is cleared
				// under the lock, so later data cannot queue the alerts a second time.
				if (enabled && CheckDataProvider(sender, StringTable.NewDataSource()) == sender)
				{
					enabled = false;
					// FireAlerts runs off the calling thread with the alerts array as it is at
					// this moment.
					SeparateThread.QueueUserWorkItem(new WaitCallback(FireAlerts), alerts);
				}//end check of data provider validation.
			}

			base.OnNewSeriesData(sender, timePoint);
		}

		public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
		{
			lock (this)
			{
				IDataCacheAccessProvider provider = CheckDataProvider(sender, StringTable.LoadingSource());
				// The provider returned by CheckDataProvider is used without a null check.
				int count = provider.SeriesLength;

				//This removes all time lines before repainting everything.
				ClearTimeLines(true, true);

				//Extract all time lines from sender.
				for (int i = 0; i < count; i++)
				{
					AddTimePoint(provider.GetBarOpenTime(i), provider.GetBarCloseTime(i));
				}
				// Overwrites any counting done by OnNextBar with the provider's actual length.
				seriesLength = count;
			}

			base.OnLoadingAccomplished(sender);
		}

		public override double GetSeriesValue(System.DateTime dateTime, int indexSeries)
		{
			// Both overloads ignore their arguments and return the one cached value.
			return lastValue;
		}

		public override double GetSeriesValue(int indexDateTime, int indexSeries)
		{
			return lastValue;
		}

		public override void GetMinMax(out double min, out double max, int from, int count)
		{
			// Every range query reports NaN bounds, plus zero volume where asked, whatever range
			// or series is given.
			min = double.NaN;
			max = double.NaN;
		}

		public override void GetMinMax(out double min, out double max, out double maxVolume, int from, int count)
		{
			min = double.NaN;
			max = double.NaN;
			maxVolume = 0;
		}

		public override void GetMinMax(out double min, out double max, int from, int count, int indexSeries)
		{
			min = double.NaN;
			max = double.NaN;
		}

		public override int SeriesLength
		{
			get
			{
				return seriesLength;
			}
		}

		public override int RealSeriesLength
		{
			get
			{
				return seriesLength;
			}
		}

		public override int SeriesCount
		{
			get
			{
				return 1;
			}
		}

		public override double GetLastSeriesValue(int indexSeries, out int indexDateTime)
		{
			// Only index 0 is valid because SeriesCount is 1; an index of 1 yields NaN and -1.
			if (indexSeries < 0 || indexSeries >= this.SeriesCount)
			{
				indexDateTime = -1;
				return double.NaN;
			}
			// Reports the bar count rather than the last zero-based index; for example, 10 bars
			// give 10.
			indexDateTime = seriesLength;
			return lastValue;
		}

		#endregion IIndicator Members
	}
}
