/*
 * Wraps an IDataCacheAccessProvider to show only its last seriesLength bars. Wrapper bar 0 is
 * provider bar indexStartingFrom: methods that take a bar index add the offset, and methods that
 * return one subtract it. The wrapper works in user time and the provider in core time, so times
 * are converted inward with ToCoreTime and outward with ToUserTime; DateTime.MinValue passes out
 * unconverted. Most other members forward unchanged. Settings go through a cast to ISettable, so a
 * provider without that interface throws InvalidCastException there.
 */
using System;
using System.Collections.Generic;

using core.data;
using interfaces;
using utils.settings;

namespace App.Charting
{
	partial class SeriesDataWrapper : IDataCacheAccessProvider, ISettable
	{
		/// <summary>
		/// The view length is the provider's length at construction, so the offset starts at 0. For
		/// example, 500 provider bars give an offset of 0.
		/// </summary>
		internal SeriesDataWrapper(IDataCacheAccessProvider dataCacheAccessProvider)
		{
            dataProvider = dataCacheAccessProvider;
			seriesLength = dataCacheAccessProvider.SeriesLength;
			SynchronizeSource();
			AttachSource();
		}

		/// <summary>
		/// The view length comes from the argument through SetSeriesLength, before the offset is
		/// worked out from it.
		/// </summary>
		internal SeriesDataWrapper(IDataCacheAccessProvider dataCacheAccessProvider, int viewSeriesLength)
		{
            dataProvider = dataCacheAccessProvider;
			SetSeriesLength(viewSeriesLength);
			SynchronizeSource();
			AttachSource();
		}

		/// <summary>
		/// The offset is the provider's length minus the view length, floored at 0. Example: 1200
		/// bars with a view of 300 give 900, so wrapper bar 0 reads provider bar 900; 200 bars give
		/// 0. The value is stored, not recomputed on each call.
		/// </summary>
		public void SynchronizeSource()
		{
			indexStartingFrom = dataProvider.SeriesLength - seriesLength;
			if (indexStartingFrom < 0)
				indexStartingFrom = 0;
			// IsDataReady stays false until this has run.
			synchro = true;
		}

		public double GetSeriesValue(DateTime dateTime, int indexSeries)
		{
			// The time given is in user time and is converted to core time before the lookup.
			DateTime coreTime = dataProvider.ToCoreTime(dateTime);
			 return dataProvider.GetSeriesValue(coreTime, indexSeries);
		}

		public double GetSeriesValue(int indexDateTime, int indexSeries)
		{
			// With an offset of 900, wrapper bar 5 reads provider bar 905.
			int index = indexStartingFrom + indexDateTime;
			return dataProvider.GetSeriesValue(index, indexSeries);
		}

		public DateTime GetSeriesDateTime(int indexDateTime)
		{
			DateTime dt = dataProvider.GetSeriesDateTime(indexStartingFrom + indexDateTime);
			// DateTime.MinValue is returned as is, so the caller still sees that exact value.
			if (dt == DateTime.MinValue)
				return dt;
			return dataProvider.ToUserTime(dt);
		}

		/// <summary>
		/// This is the view length, not the provider's full length.
		/// </summary>
		public int OriginalSeriesLength { get { return seriesLength;} }
		public int SeriesCount { get { return dataProvider.SeriesCount; } }
		public object AccessSync { get { return dataProvider.AccessSync;} }
		/// <summary>
		/// Only the start index is shifted; count is passed through unchanged.
		/// </summary>
		public void GetMinMax(out double min, out double max, int from, int count)
		{
			dataProvider.GetMinMax(out min, out max, indexStartingFrom + from, count);
		}

		public void GetMinMax(out double min, out double max, out double maxVolume, int from, int count)
		{
			dataProvider.GetMinMax(out min, out max, out maxVolume, indexStartingFrom + from, count);
		}

		public void GetMinMax(out double min, out double max, int from, int count, int indexSeries)
		{
			dataProvider.GetMinMax(out min, out max, indexStartingFrom + from, count, indexSeries);
		}

		public int Period { get { return dataProvider.Period; } }
		public string Name { get { return dataProvider.Name; } }
		public string FormatValue(double price)
		{
			return dataProvider.FormatValue(price);
		}
		
		public double DeltaValue { get { return dataProvider.DeltaValue; } }
		
		/// <summary>
		/// Handlers are attached to the provider itself; the wrapper keeps no list of its own.
		/// </summary>
		public event EventHandler NewSeriesData
		{
			add
			{
				dataProvider.NewSeriesData += value;
			}
			remove
			{
				dataProvider.NewSeriesData -= value;
			}
		}
		
		public event EventHandler NextBar
		{
			add { dataProvider.NextBar += value; }
			remove { dataProvider.NextBar -= value; }
		}

		public bool IsDataReady
		{ 
			get 
			{
				// Both conditions are needed: the provider has data, and the offset has been set.
				return dataProvider.DataReady && synchro;
			}
		}
		
		public void CancelLoadData()
		{
		}

		public double GetLoadingDataPercent() 
		{
			return dataProvider.GetLoadingDataPercent();
		}
		
		public event EventHandler LoadingStarted;
		public event EventHandler LoadingAccomplished;
		
		/// <summary>
		/// Example with offset 900: the user time goes to core time, and the provider finds bar
		/// 950, possibly moving coreTime to that bar's time. The method returns 50 and writes the
		/// bar's time back in user time. The result is negative for a bar before the view.
		/// </summary>
		public int GetIndexOfDateTime(ref DateTime dateTime, bool alignLeft)
		{
			DateTime coreTime = dataProvider.ToCoreTime(dateTime);
			int index = dataProvider.GetIndexOfDateTime(ref coreTime, alignLeft);
			int newIndex = index - indexStartingFrom;

			// DateTime.MinValue is handed back unconverted, as in GetSeriesDateTime.
			if (coreTime == DateTime.MinValue)
				dateTime = coreTime;
			else dateTime = dataProvider.ToUserTime(coreTime);
			
			return newIndex;
		}

		public DateTime ToUserTime(DateTime dt) { return dataProvider.ToUserTime(dt); }
		public DateTime ToCoreTime(DateTime dt) { return dataProvider.ToCoreTime(dt); }
		public TimeZone TimeZone { get { return dataProvider.TimeZone; } }

		public string GetSeriesShortName(int indexSeries)
		{
			return dataProvider.GetSeriesShortName(indexSeries);
		}

		public string GetSeriesName(int indexSeries)
		{
			return dataProvider.GetSeriesName(indexSeries);
		}
		
		public string GetSeriesDescr(int indexSeries)
		{
			return dataProvider.GetSeriesDescr(indexSeries);
		}

		public System.Drawing.Color GetSeriesColor(int indexSeries)
		{
			return dataProvider.GetSeriesColor(indexSeries);
		}
		
		public string Description { get { return dataProvider.Description; } }
		
		public void OnLoadingStart(IDataCacheAccessProvider sender)
		{
			dataProvider.OnLoadingStart(sender);
		}
		
		public void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
		{
			dataProvider.OnNewSeriesData(sender, timePoint);
		}
		
		public void OnLoadingAccomplished(IDataCacheAccessProvider sender)
		{
			dataProvider.OnLoadingAccomplished(sender);
		}
		
		public IDataCacheAccessControl AccessControl { get { return dataProvider.AccessControl; } }
		
		public void SetDataProvider(int index, SeriesObject seriesObject)
		{
			dataProvider.SetDataProvider(index, seriesObject);
		}
		
		public long GetBarOpenTime(int index)
		{
			// The bar index is shifted into the provider. A result of 0 ticks (DateTime.MinValue)
			// is returned unchanged; other times are converted to user time.
			long openTime = dataProvider.GetBarOpenTime(index + indexStartingFrom);
			DateTime dateTime = new DateTime(openTime);
			DateTime userTime;
			if (dateTime == DateTime.MinValue)
				userTime = dateTime;
			else userTime = dataProvider.ToUserTime(dateTime);
			
			return userTime.Ticks;
		}
		
		public long GetBarCloseTime(int index)
		{
			// Uses the same index shift and MinValue rule as GetBarOpenTime.
			long closeTime = dataProvider.GetBarCloseTime(index + indexStartingFrom);
			DateTime dateTime = new DateTime(closeTime);
			DateTime userTime;
			if (dateTime == DateTime.MinValue)
				userTime = dateTime;
			else userTime = dataProvider.ToUserTime(dateTime);

			return userTime.Ticks;
		}
		
		public void OnNextBar(IDataCacheAccessProvider sender)
		{
			dataProvider.OnNextBar(sender);
		}
		
		public List<IDataCacheAccessProvider> ChildIndicators { get { return dataProvider.ChildIndicators; } }
		
		public ICloneable Settings
		{
			get
			{
			    // Reading or writing the settings casts the provider to ISettable on each access.
			    return ((ISettable)dataProvider).Settings;
			}
			
			set
			{
                ((ISettable)dataProvider).Settings = value;
			}
		}

		public bool CheckSettings(System.ICloneable settings)
		{
			 return ((ISettable)dataProvider).CheckSettings(settings);
		}
		
		public override string ToString()
		{
			return dataProvider.ToString();
		}
		#region IDataCacheAccessProvider Members

		/// <summary>
		/// An explicit implementation: SourceSeries is reachable only through an
		/// IDataCacheAccessProvider reference.
		/// </summary>
		SeriesObject[] IDataCacheAccessProvider.SourceSeries
		{
			get { return dataProvider.SourceSeries; }
		}

		#endregion
		#region IDataCacheAccessProvider Members

		public Instrument Instrument
		{
			get { return dataProvider.Instrument; }
		}

		public double GetLastSeriesValue(int indexSeries, out int indexDateTime)
		{
			double value = dataProvider.GetLastSeriesValue(indexSeries, out indexDateTime);
			// The provider reports its own bar number: with offset 900, bar 1199 becomes 299.
			indexDateTime -= indexStartingFrom;
			return value;
		}

		public void Recalculate()
		{
			dataProvider.Recalculate();
		}

		#endregion
		#region IDataCacheAccessProvider Members


		public int GetSeriesStyle(int indexSeries)
		{
			return dataProvider.GetSeriesStyle(indexSeries);
		}

		public int GetSeriesWidth(int indexSeries)
		{
			return dataProvider.GetSeriesWidth(indexSeries);
		}
		
		public string GetSeriesHintTip(DateTime dateTime, int indexSeries)
		{
			// The hint lookup also takes core time.
			DateTime coreTime = dataProvider.ToCoreTime(dateTime);
			return dataProvider.GetSeriesHintTip(coreTime, indexSeries);
		}

		public bool PlaceInNewWindow
		{
			get { return dataProvider.PlaceInNewWindow; }
		}

		public System.Drawing.Color GetSeriesNodeColor(int indexDateTime, int indexSeries)
		{
			// Node colours are looked up by bar, so the index is shifted like the values.
			int index = indexStartingFrom + indexDateTime;
			return dataProvider.GetSeriesNodeColor(index, indexSeries);
		}

		public bool UseColoredNodes
		{
			get { return dataProvider.UseColoredNodes; }
		}

		#endregion
		#region IDataCacheAccessProvider Members


		public object ExtraData
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
			set
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		public void LoadData(DateTime startTime, TimeSpan loadTimePeriod, bool forceDownload, EventHandler loadingAccomplished)
		{
            throw new Exception("The method or operation is not implemented.");
			
		}

        public void CopyTo(List<double> doubleList, int seriesIndex, List<int> volumeList, List<long> openTimeLine, List<long> closeTimeLine, DateTime startTime, int barsCount, bool reversed)
		{
            throw new Exception("The method or operation is not implemented.");
		}

        public void CopyTo(List<double> doubleList, int seriesIndex, List<int> volumeList, List<long> openTimeLine, List<long> closeTimeLine, DateTime startTime, TimeSpan timePeriod, bool reversed)
		{
            throw new Exception("The method or operation is not implemented.");
		}

        public void TryCopyTo(List<double> doubleList, int seriesIndex, List<int> volumeList, List<long> openTimeLine, List<long> closeTimeLine,  DateTime startTime, int barsCount, bool reversed)
		{
            throw new Exception("The method or operation is not implemented.");
		}

        public void TryCopyTo(List<double> doubleList, int seriesIndex, List<int> volumeList, List<long> openTimeLine, List<long> closeTimeLine, DateTime startTime, TimeSpan timePeriod, bool reversed)
		{
            throw new Exception("The method or operation is not implemented.");
		}

        public void GetSeries(List<List<double>> dataList, List<int> volumeList, List<long> openTimeLine, List<long> closeTimeLine, DateTime startTime, TimeSpan timePeriod, bool reversed)
		{
            throw new Exception("The method or operation is not implemented.");
		}

        public void GetSeries(List<List<double>> dataList, List<int> volumeList, List<long> openTimeLine, List<long> closeTimeLine, DateTime startTime, int barsCount, bool reversed)
		{
            throw new Exception("The method or operation is not implemented.");
		}
		
		public int BasePeriod { get { return dataProvider.BasePeriod; } }
		public int RealSeriesLength { get { return dataProvider.RealSeriesLength; } }
		public int MaxOffset { get { return dataProvider.MaxOffset; } }
		
		/// <summary>
		/// Offsets and multipliers are keyed by series number, not bar position, so no index shift
		/// applies.
		/// </summary>
		public int GetOffset(int seriesIndex)
		{
			return dataProvider.GetOffset(seriesIndex);
		}
		
		public void SetOffset(int seriesIndex, int value)
		{
			dataProvider.SetOffset(seriesIndex, value);
		}

		public double GetMultiplier(int seriesIndex)
		{
			return dataProvider.GetMultiplier(seriesIndex);
		}
		
		public void SetMultiplier(int seriesIndex, double value)
		{
			dataProvider.SetMultiplier(seriesIndex, value);
		}
		
		public void LoadData(DateTime startTime, int count, bool forceDownload, EventHandler loadingAccomplished)
		{
            throw new Exception("The method or operation is not implemented.");
		}

		public DataType DataType
		{
			get { return dataProvider.DataType; }
		}
		
		public bool Enabled { get{ return dataProvider.Enabled;} set{ dataProvider.Enabled = value;} } 
        
        #endregion

        IWidget widget;
        /// <summary>
        /// The provider bar that wrapper bar 0 maps to; set in SynchronizeSource.
        /// </summary>
        int indexStartingFrom;
        /// <summary>
        /// The number of most recent bars the wrapper shows.
        /// </summary>
        int seriesLength;
        bool synchro;
        EventHandler sourceHandler;
        /// <summary>
        /// Every forwarded call and event goes through this provider.
        /// </summary>
        IDataCacheAccessProvider dataProvider;
	}
}
