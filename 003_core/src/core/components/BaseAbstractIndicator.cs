using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using utils;
using utils.settings;
using core.data;
using core.utils;
using interfaces;
using core.components;
using App.Settings;

namespace core.components
{
	/// <summary>
	/// Base, abstract implementation of the IDataCacheAccessProvider interface.
	/// </summary>
	public abstract class BaseAbstractIndicator : IDataCacheAccessProvider, ISettable
	{
		// signature for duplicate indicators
		private string signature;

		// reference to the data providing object
		private IDataCacheAccessControl dataAccess;

		// first set of data provider
		private SeriesObject [] seriesObjectArray;

		// notification for NextBar 
		private event EventHandler nextBar;
		// notification for NewSeriesData
		private event EventHandler newSeriesData;
		// notification for LoadingStart
		private event EventHandler loadingStart;
		// notification for LoadingAccomplished
		private event EventHandler loadingAccomplished;
		
		// store the open time point for each bar
		private ILongArray openTime;
		// store the close time point for each bar
		private ILongArray closeTime;

		// the data period in minutes
		private int indicatorPeriod;
		// flag - shows that data is ready
		private bool dataReady;
		// for user data accosiation of indicator's series with other objects
		private object tag;
		
		/// <summary>
		/// Gets unique name of the indicator.
		/// </summary>
		/// <value></value>
		public abstract string Name
		{
			get;
		}

		/// <summary>
		/// Gets indicator short name and all set parameters.
		/// </summary>
		/// <value></value>
		public abstract string Description
		{
			get;
		}

		/// <summary>
		/// Check internal settings.
		/// </summary>
		/// <param name="settings"></param>
		/// <returns></returns>
		public abstract bool CheckSettings(ICloneable settings);

		/// <summary>
		/// To serialize and restore settings.
		/// </summary>
		public abstract ICloneable Settings
		{
			get;
			set;
		}

		/// <summary>
		/// Gets the period of the indicator data.
		/// </summary>
		/// <value></value>
		public int BasePeriod
		{
			get
			{
				return indicatorPeriod;
			}
		}

		/// <summary>
		/// Return the tick data type.
		/// </summary>
		/// <value></value>
		public virtual DataType DataType
		{
			get
			{
				return DataType.Data;
			}
		}

		/// <summary>
		/// Is data calculating by indicator enabled.
		/// </summary>
		/// <value></value>
		public virtual bool Enabled
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		/// <summary>
		/// Get or set indicator signature. Signatures
		/// must be unique for different instances of indicator (Duplicate).
		/// </summary>
		/// <value></value>
		public string Signature
		{
			get
			{
				return signature;
			}
			set
			{
				if(value != null && value.Length > 10)
				{
					value = value.Substring(0, 10);
				}
				signature = value;
			}
		}	
		
		/// <summary>
		/// Gets tag signature.
		/// </summary>
		/// <returns></returns>
		protected string GetSignature()
		{
			if(!String.IsNullOrEmpty(signature))
			{
				return StringTable.DecodeString103() + signature + StringTable.DecodeString104();
			}
			return "";
		}
		// child indicators
		private List<IDataCacheAccessProvider> childIndicators = new List<IDataCacheAccessProvider>();

		/// <summary>
		/// Initializes a new instance of the BaseAbstractIndicator class.
		/// </summary>
		/// <param name="numberOfSources"></param>
		/// <param name="dataAccess"></param>
		protected BaseAbstractIndicator(int numberOfSources, IDataCacheAccessControl dataAccess)
		{
			this.dataAccess = dataAccess;
			seriesObjectArray = new SeriesObject[numberOfSources];
			for (int k = 0; k < numberOfSources; k++)
			{
				seriesObjectArray[k] = new SeriesObject(null, 1, dataAccess, this);
			}
			this.openTime = (ILongArray)Helper.CreateArray(typeof(long), 300000, false);
			this.closeTime = (ILongArray)Helper.CreateArray(typeof(long), 300000, false);
		}

		/// <summary>
		/// Gets the data access control interface of indicator's data provider.
		/// </summary>
		/// <value></value>
		public IDataCacheAccessControl AccessControl
		{
			get
			{
				return dataAccess;
			}
		}

		/// <summary>
		/// Sets new source series of indicator without unsubscribing old one.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="newSeries"></param>
		public virtual void SetDataProviderRaw(int index, SeriesObject newSeries)
		{
			if(newSeries != null)
			{
				seriesObjectArray[index].DataProvider = newSeries.DataProvider;
				seriesObjectArray[index].setSeriesIndex( newSeries.getSeriesIndex());
			}
			else seriesObjectArray[index].DataProvider = null;
		}

		/// <summary>
		/// Sets new source of data (ticks, real bars, custom indicator) for indicator.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="newSeries"></param>
		public virtual void SetDataProvider(int index, SeriesObject newSeries)
		{
			// this indicator is no more a listener for his previous data provider
			IDataCacheAccessProvider prevDataProvider = seriesObjectArray[index].DataProvider;
			if(prevDataProvider != null && prevDataProvider.ChildIndicators.Contains(this))
			{
				prevDataProvider.ChildIndicators.Remove(this);
			}
			// set the new data provider
			if(newSeries != null)
			{
				seriesObjectArray[index].DataProvider = newSeries.DataProvider;
				if(newSeries.DataProvider != null && !newSeries.DataProvider.ChildIndicators.Contains(this))
				{
					newSeries.DataProvider.ChildIndicators.Add(this);
				}
				seriesObjectArray[index].setSeriesIndex(newSeries.getSeriesIndex());
				seriesObjectArray[index].AvailableDataProviders = newSeries.AvailableDataProviders;
				if(index == 0 && newSeries.DataProvider != null)
				{
					this.Period = newSeries.DataProvider.Period;
				}
			}
			else
			{
				seriesObjectArray[index].DataProvider = null;
			}
		}

		/// <summary>
		/// Get original series of indicator.
		/// </summary>
		/// <value></value>
		public SeriesObject [] SourceSeries
		{
			get
			{
				return seriesObjectArray;
			}
		}

		/// <summary>
		/// Check sender, for one of source data.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="methodName"></param>
		/// <returns></returns>
		protected virtual IDataCacheAccessProvider CheckDataProvider(IDataCacheAccessProvider sender, string methodName)
		{
			for (int k = 0; k < SourceSeries.Length; k++)
			{
				IDataCacheAccessProvider provider = SourceSeries[k].DataProvider;
				if(provider == sender)
				{
					return provider;
				}
			}
			string message = String.Format(StringTable.DecodeString102(), Name, methodName);
			throw new Exception(message);
		}

		/// <summary>
		/// Fires when the source data from the data provider was increased by one bar.
		/// </summary>
		public event EventHandler NextBar
		{
			add
			{
				lock(this)
				{
					this.nextBar += value;
				}
			}
			remove
			{
				lock(this)
				{
					this.nextBar -= value;
				}
			}
		}
		
		/// <summary>
		/// Update indicator data when the source data has changed.
		/// </summary>
		/// <param name="sender"></param>
		public virtual void OnNextBar(IDataCacheAccessProvider sender)
		{
			// indicator can do some operations before calculation
			OnBeforeNextBar(sender);
			// If increasing is, expand data of indicator.
			int thisIndex = ExpandData(sender);
			// notify the indicator
			OnAfterNextBar(sender, thisIndex);
			// call the dependent data providers
			for (int k = 0; k < childIndicators.Count; k++)
			{
				childIndicators[k].OnNextBar(this);
			}
			// call user's event
			if(nextBar != null)
			{
				nextBar(this, EventArgs.Empty);
			}
		}
		
		/// <summary>
		/// Fires when the source data from the original source has changed (EndTime at least).
		/// </summary>
		public event EventHandler NewSeriesData
		{
			add
			{
				lock(this)
				{
					this.newSeriesData += value;
				}
			}
			remove
			{
				lock(this)
				{
					this.newSeriesData -= value;
				}
			}
		}

		/// <summary>
		/// Update the indicator instance when the source data from the original provider has changed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="timePoint"></param>
		public virtual void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
		{
			for (int k = 0; k < childIndicators.Count; k++)
			{
				childIndicators[k].OnNewSeriesData(this, timePoint);
			}
			if(newSeriesData != null)
			{
				newSeriesData(this, EventArgs.Empty);
			}
		}
		
		/// <summary>
		/// Fires when some quotes in the loading queue is ready.
		/// </summary>
		public event EventHandler LoadingStart
		{
			add
			{
				lock(this)
				{
					this.loadingStart += value;
				}
			}
			remove
			{
				lock(this)
				{
					this.loadingStart -= value;
				}
			}
		}

		/// <summary>
		/// Some bars from the data provider have given.
		/// </summary>
		/// <param name="sender"></param>
		public virtual void OnLoadingStart(IDataCacheAccessProvider sender)
		{
			dataReady = false;
			for (int k = 0; k < childIndicators.Count; k++)
			{
				childIndicators[k].OnLoadingStart(this);
			}
			if(loadingStart != null)
			{
				loadingStart(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Recalculate and notify child.
		/// </summary>
		private void RecalculateAndNotifyChild(object state)
		{
			RecalcArgs recalcArgs = (RecalcArgs)state;
			try
			{
				recalcArgs.DataProvider.OnLoadingAccomplished(this);
			}
			finally
			{
				recalcArgs.Complete.Set();
			}
		}
		
		/// <summary>
		/// Fires when all of the data was loaded from the data provider.
		/// </summary>
		public event EventHandler LoadingAccomplished
		{
			add
			{
				lock(this)
				{
					this.loadingAccomplished += value;
				}
			}
			remove
			{
				lock(this)
				{
					this.loadingAccomplished -= value;
				}
			}
		}

		/// <summary>
		/// All the data have been loaded from the data provider.
		/// </summary>
		/// <param name="sender"></param>
		public virtual void OnLoadingAccomplished(IDataCacheAccessProvider sender)
		{
			// recalculate all child indicators
			List<RecalcArgs> listRecalcArgs = new List<RecalcArgs>();
			for (int k = 1; k < childIndicators.Count; k++)
			{
				RecalcArgs recalcArgs = new RecalcArgs(childIndicators[k]);
				listRecalcArgs.Add(recalcArgs);
				SeparateThread.QueueUserWorkItem(new WaitCallback(RecalculateAndNotifyChild), recalcArgs);
			}
			if(childIndicators.Count > 0)
			{
				childIndicators[0].OnLoadingAccomplished(this);
			}
			// wait for recalculating of child indicators
			foreach(RecalcArgs recalcArgs in listRecalcArgs)
			{
				recalcArgs.Complete.WaitOne();
			}
			dataReady = (SeriesLength != 0);
			if(loadingAccomplished != null)
			{
				loadingAccomplished(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets the child indicators list.
		/// </summary>
		/// <value></value>
		public List<IDataCacheAccessProvider> ChildIndicators
		{
			get
			{
				return childIndicators;
			}
		}

		/// <summary>
		/// Compare two indicators for sorting.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public virtual int CompareTo(object obj)
		{
			int rating = 0;
			return rating;
		}

		/// <summary>
		/// Indicator can do some operations before calculation.
		/// </summary>
		/// <param name="sender"></param>
		protected virtual void OnBeforeNextBar(IDataCacheAccessProvider sender)
		{
		}

		/// <summary>
		/// Called after indicator calculation.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="thisIndex"></param>
		protected virtual void OnAfterNextBar(IDataCacheAccessProvider sender, int thisIndex)
		{
		}

		/// <summary>
		/// Adds time point.
		/// </summary>
		/// <param name="openTime"></param>
		/// <param name="closeTime"></param>
		protected virtual void ExpandDataByAdd(long openTime, long closeTime)
		{
			this.openTime.Add(openTime);
			this.closeTime.Add(closeTime);
		}

		/// <summary>
		/// Inserts time point in a middle of data containers.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="openTime"></param>
		/// <param name="closeTime"></param>
		protected virtual void ExpandDataByInsert(int index, long openTime, long closeTime)
		{
			this.openTime.Insert(index, openTime);
			this.closeTime.Insert(index, closeTime);
		}

		/// <summary>
		/// Initialize all data series of the instrument indicator.
		/// </summary>
		/// <param name="sender"></param>
		/// <returns>New size of data if it has changed else -1.</returns>
		protected virtual int ExpandData(IDataCacheAccessProvider sender)
		{
			int lastIndex = sender.RealSeriesLength - 1;
			long barRecvecTime = sender.GetBarOpenTime(lastIndex);
			long barOpenTime = sender.GetBarCloseTime(lastIndex);
			long lastRecvTime = openTime.LastValue;
			if(barRecvecTime < lastRecvTime)
			{
				// inserted in middle bar
				int insertIndex = Helper.FindInsertIndex(this, Period, RealSeriesLength, barRecvecTime);
				if(insertIndex != -1)
				{
					ExpandDataByInsert(insertIndex, barRecvecTime, barOpenTime);
				}
				return insertIndex;
			}
			else 
				if(barRecvecTime == lastRecvTime)
				{
					// no need to expand date
					return -1;
				}
			// add new bar at end
			ExpandDataByAdd(barRecvecTime, barOpenTime);
			return RealSeriesLength - 1;
		}

		/// <summary>
		/// To append the new time points to end of time lines of indicator.
		/// </summary>
		/// <param name="openTimePoint"></param>
		/// <param name="closeTimePoint"></param>
		protected virtual void AddTimePoint(long openTimePoint, long closeTimePoint)
		{
			if(openTimePoint > 0)
			{
				openTime.Add(openTimePoint);
			}
			if(closeTimePoint > 0)
			{
				closeTime.Add(closeTimePoint);
			}
		}

		/// <summary>
		/// To clear the given line of time points.
		/// </summary>
		/// <param name="openTimeLine">Open Time Line.</param>
		/// <param name="closeTimeLine">Close Time Line.</param>
		protected virtual void ClearTimeLines(bool openTimeLine, bool closeTimeLine)
		{
			if(openTimeLine)
			{
				openTime.Clear();
			}
			if(closeTimeLine)
			{
				closeTime.Clear();
			}
		}

		/// <summary>
		/// Get the absolute time point de the start of the bar.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public virtual long GetBarOpenTime(int index)
		{
			return openTime[index];
		}

		/// <summary>
		/// Set the absolute time point at the start of the bar.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="time"></param>
		protected virtual void SetBarOpenTime(int index, long time)
		{
			openTime[index] = time;
		}

		/// <summary>
		/// Get the absolute time point at the end of the bar.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public virtual long GetBarCloseTime(int index)
		{
			return closeTime[index];
		}

		/// <summary>
		/// Set the absolute time point at the end of the bar.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="time"></param>
		protected virtual void SetBarCloseTime(int index, long time)
		{
			closeTime[index] = time;
		}
		
		/// <summary>
		/// Recalculate all bars for the indicator.
		/// </summary>
		public virtual void Recalculate()
		{
			if(SourceSeries[0].DataProvider != null)
			{
				OnLoadingStart(SourceSeries[0].DataProvider);
				OnLoadingAccomplished(SourceSeries[0].DataProvider);
			}
		}

		/// <summary>
		/// Find the Value interpolated by DateTime for the series.
		/// </summary>
		/// <param name="dateTime"></param>
		/// <param name="indexSeries"></param>
		/// <returns></returns>
		public virtual double GetSeriesValue(DateTime dateTime, int indexSeries)
		{
			return double.NaN;
		}

		/// <summary>
		/// Find the Value interpolated by Index for the series.
		/// </summary>
		/// <param name="indexDateTime"></param>
		/// <param name="indexSeries"></param>
		/// <returns></returns>
		public virtual double GetSeriesValue(int indexDateTime, int indexSeries)
		{
			return double.NaN;
		}
		
		/// <summary>
		/// Gets the DataTime for the corresponding index.
		/// </summary>
		/// <param name="indexDateTime"></param>
		/// <returns></returns>
		public virtual DateTime GetSeriesDateTime(int indexDateTime)
		{
			return indexDateTime >= 0 && indexDateTime < openTime.Count ? new DateTime(openTime[indexDateTime]) : DateTime.MinValue;
		}
		
		/// <summary>
		/// Find the interval for the DateTime.
		/// </summary>
		/// <param name="dateTime"></param>
		/// <param name="alignLeft"></param>
		/// <returns></returns>
		public virtual int GetIndexOfDateTime(ref DateTime dateTime, bool alignLeft)
		{
			int index = -1;
			if(indicatorPeriod == 0)
			{
				index = Helper.FindBarIntervalTick(this, dateTime.Ticks, true, alignLeft);
			}
			else
			{
				index = Helper.FindBarInterval(this, dateTime.Ticks, true, alignLeft);
			}
			if(index != -1)
			{
				dateTime = new DateTime(openTime[index]);
				return index;
			}
			dateTime = DateTime.MinValue;
			return -1;
		}

		/// <summary>
		/// Gets the min and max for the data.
		/// </summary>
		/// <param name="from"></param>
		/// <param name="count"></param>
		/// <param name="min"></param>
		/// <param name="max"></param>
		public virtual void GetMinMax(out double min, out double max, int from, int count)
		{
			min = double.NaN;
			max = double.NaN;
		}

		/// <summary>
		/// Gets the min/max for the data correctly and fast.
		/// </summary>
		/// <param name="from"></param>
		/// <param name="count"></param>
		/// <param name="min"></param>
		/// <param name="max"></param>
		/// <param name="maxVolume"></param>
		public virtual void GetMinMax(out double min, out double max, out double maxVolume, int from, int count)
		{
			min = double.NaN;
			max = double.NaN;
			maxVolume = 0.0;
		}

		/// <summary>
		/// Gets the min and max for the index of desired series.
		/// </summary>
		/// <param name="from"></param>
		/// <param name="count"></param>
		/// <param name="min"></param>
		/// <param name="max"></param>
		/// <param name="indexSeries"></param>
		public virtual void GetMinMax(out double min, out double max, int from, int count, int indexSeries)
		{
			min = double.NaN;
			max = double.NaN;
		}

		/// <summary>
		/// Gets the size of an indicator array.
		/// </summary>
		/// <value></value>
		public virtual int SeriesLength
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// Get the true length of data series.
		/// </summary>
		/// <value></value>
		public virtual int RealSeriesLength
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// Gets the count of indicator's series.
		/// </summary>
		/// <value></value>
		public virtual int SeriesCount
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// Gets lock object for synchronous changes of market data.
		/// </summary>
		/// <value></value>
		public object AccessSync
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// To join the values of data series.
		/// </summary>
		public void SynchronizeSource()
		{
		}

		/// <summary>
		/// Gets the series description.
		/// </summary>
		/// <param name="indexSeries"></param>
		/// <returns></returns>
		public virtual string GetSeriesDescr(int indexSeries)
		{
			if(indexSeries == 0)
			{
				return StringTable.DecodeString101();
			}
			return "";
		}

		/// <summary>
		/// Gets the series name.
		/// </summary>
		/// <param name="indexSeries"></param>
		/// <returns></returns>
		public virtual string GetSeriesName(int indexSeries)
		{
			if(indexSeries == 0)
			{
				return StringTable.DecodeString101();
			}
			return "";
		}

		/// <summary>
		/// Gets the series name.
		/// </summary>
		/// <param name="indexSeries"></param>
		/// <returns></returns>
		public virtual string GetSeriesShortName(int indexSeries)
		{
			if(indexSeries == 0)
			{
				return StringTable.DecodeString101();
			}
			return "";
		}
		
		/// <summary>
		/// Style indicator series with desired codes.
		/// </summary>
		/// <param name="indexSeries"></param>
		/// <returns></returns>
		public virtual int GetSeriesStyle(int indexSeries)
		{
			return 0;
		}

		/// <summary>
		/// Gets the series color for drawing.
		/// </summary>
		/// <param name="indexSeries"></param>
		/// <returns></returns>
		public virtual Color GetSeriesColor(int indexSeries)
		{
			return Color.Transparent;
		}

		/// <summary>
		/// Place this indicator in new window.
		/// </summary>
		/// <value></value>
		public virtual bool PlaceInNewWindow
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Gets or sets the data period in minutes.
		/// </summary>
		/// <value></value>
		public virtual int Period
		{
			get
			{
				return indicatorPeriod;
			}
			protected set
			{
				indicatorPeriod = value;
				// set the child indicators
				for(int k = 0; k < childIndicators.Count; k++)
				{
					BaseAbstractIndicator indicator = childIndicators[k] as BaseAbstractIndicator;
					if(indicator != null)
					{
						indicator.Period = value;
					}
				}
			}
		}
		
		/// <summary>
		/// Gets the instrument of indicator.
		/// </summary>
		/// <value></value>
		public Instrument Instrument
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Format the value for tables.
		/// </summary>
		/// <param name="price"></param>
		/// <returns></returns>
		public virtual string FormatValue(double price)
		{
			double temp1 = Math.Abs(price);
			temp1 = (temp1 - Math.Truncate(temp1)) * 10000.0;
			if((temp1 - Math.Truncate(temp1)) > 0.0)
			{
				return price.ToString(StringTable.DecodeString351());
			}
			temp1 /= 10;
			if((temp1 - Math.Truncate(temp1)) > 0.0)
			{
				return price.ToString(StringTable.DecodeString064());
			}
			temp1 /= 10;
			if((temp1 - Math.Truncate(temp1)) > 0.0)
			{
				return price.ToString(StringTable.DecodeString352());
			}
			temp1 /= 10;
			if((temp1 - Math.Truncate(temp1)) > 0.0)
			{
				return price.ToString(StringTable.DecodeString353());
			}
			temp1 /= 10;
			if((temp1 - Math.Truncate(temp1)) > 0.0)
			{
				return price.ToString(StringTable.DecodeString353());
			}
			temp1 /= 10;
			if((temp1 - Math.Truncate(temp1)) > 0.0)
			{
				return price.ToString(StringTable.DecodeString354());
			}
			return price.ToString(StringTable.DecodeString355());
		}

		/// <summary>
		/// Gets float delta of input data.
		/// </summary>
		/// <value></value>
		public double DeltaValue
		{
			get
			{
				return 0.000001;
			}
		}

		/// <summary>
		/// Converts parameter datetime given in local time to the time given in timezone of the instrument.
		/// </summary>
		/// <param name="dt">datetime</param>
		/// <returns></returns>
		public DateTime ToUserTime(DateTime dt)
		{
			return seriesObjectArray[0].DataProvider.ToUserTime(dt);
		}

		/// <summary>
		/// Converts parameter datetime given in local time to the time given in core timezone of the .NET framework.
		/// </summary>
		/// <param name="dt"></param>
		/// <returns></returns>
		public DateTime ToCoreTime(DateTime dt)
		{
			return seriesObjectArray[0].DataProvider.ToCoreTime(dt);
		}

		/// <summary>
		/// Gets device time zone.
		/// </summary>
		/// <value></value>
		public TimeZone TimeZone
		{
			get
			{
            	return seriesObjectArray[0].DataProvider.TimeZone;
			}
		}

		/// <summary>
		/// Gets whether the data is ready.
		/// </summary>
		public bool DataReady
		{
			get
			{
				return dataReady;
			}
		}

		/// <summary>
		/// To load server data onto the cliend.
		/// </summary>
		/// <param name="startTime">The beginning time bound for load data.</param>
		/// <param name="loadTimePeriod">The time period length from the beginning time bound for load data.</param>
		/// <param name="forceDownload">Forse server or cache to send data if data is not new.</param>
		/// <param name="loadingAccomplished">The handler will be raised when data is loaded.</param>
		public void LoadData(DateTime startTime, TimeSpan loadTimePeriod, bool forceDownload, EventHandler loadingAccomplished)
		{
		}

		/// <summary>
		/// To load server data onto the cliend.
		/// </summary>
		/// <param name="startTime">The beginning time bound for load data.</param>
		/// <param name="count">The bar count for load.</param>
		/// <param name="forceDownload">Forse server or cache to send data if data is not new.</param>
		/// <param name="loadingAccomplished">The handler will be raised when data is loaded.</param>
		public void LoadData(DateTime startTime, int count, bool forceDownload, EventHandler loadingAccomplished)
		{
		}

		/// <summary>
		/// Cancels loading if data provider has no opportunity to load and insert data.
		/// </summary>
		public void CancelLoadData()
		{
		}

		/// <summary>
		/// Gets the remaining continuous data in percent which is loading at the moment.
		/// </summary>
		/// <value></value>
		public double GetLoadingDataPercent()
		{
			return 0.0;
		}

		/// <summary>
		/// Gets the indicator last value for the series from original source series.
		/// </summary>
		/// <param name="indexSeries"></param>
		/// <param name="indexDateTime"></param>
		/// <returns></returns>
		public virtual double GetLastSeriesValue(int indexSeries, out int indexDateTime)
		{
			indexDateTime = -1;
			return double.NaN;
		}
		
		/// <summary>
		/// Gets the width for the series linewidth.
		/// </summary>
		/// <param name="indexSeries"></param>
		/// <returns></returns>
		public virtual int GetSeriesWidth(int indexSeries)
		{
			return 1;
		}
		
		/// <summary>
		/// Gets the hint tip for the series value.
		/// </summary>
		/// <param name="dateTime"></param>
		/// <param name="indexSeries"></param>
		/// <returns></returns>
		public virtual string GetSeriesHintTip(DateTime dateTime, int indexSeries)
		{
			return null;
		}

		/// <summary>
		/// Gets colored node at the series.
		/// </summary>
		/// <param name="indexDateTime"></param>
		/// <param name="indexSeries"></param>
		/// <returns></returns>
		public virtual Color GetSeriesNodeColor(int indexDateTime, int indexSeries)
		{
			return Color.Empty;
		}

		/// <summary>
		/// Is node series visible?
		/// </summary>
		public virtual bool UseColoredNodes
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Indicators can associate with other user data.
		/// </summary>
		public virtual object Tag
		{
			get
			{
				return tag;
			}
			set
			{
				tag = value;
			}
		}

		/// <summary>
		/// Gets the specified number of a series.
		/// </summary>
		/// <param name="doubleList">The data list for return..</param>
		/// <param name="seriesIndex">The index of the series.</param>
		/// <param name="volumeList">The volume list for return.</param>
		/// <param name="openTimeLine">The open time line for return.</param>
		/// <param name="closeTimeLine">The close time line for return.</param>
		/// <param name="startTime">The start time per data series is obtain (UTC time, inclusive).</param>
		/// <param name="barsCount">The count of bars should obtain.</param>
		/// <param name="reversed">Represent the obtaining direction.</param>
		public virtual void CopyTo(List<double> doubleList, int seriesIndex, List<int> volumeList,
			List<long> openTimeLine, List<long> closeTimeLine, DateTime startTime, int barsCount, bool reversed)
		{
		}

		/// <summary>
		/// Gets the specified number of a series.
		/// </summary>
		/// <param name="doubleList">The data list for return..</param>
		/// <param name="volumeList">The volume list for return.</param>
		/// <param name="openTimeLine">The open time line for return.</param>
		/// <param name="closeTimeLine">The close time line for return.</param>
		/// <param name="startTime">The start time per data series is obtain (UTC time, inclusive).</param>
		/// <param name="timePeriod">The time length per data series is obtained..</param>
		/// <param name="seriesIndex">The index of the series.</param>
		/// <param name="reversed">Represent the obtaining direction.</param>
		public virtual void CopyTo(List<double> doubleList, int seriesIndex, List<int> volumeList,
			List<long> openTimeLine, List<long> closeTimeLine, DateTime startTime, TimeSpan timePeriod, bool reversed)
		{
		}

		/// <summary>
		/// Tries to get the specified number of a series.
		/// </summary>
		/// <param name="doubleList">The data list for return..</param>
		/// <param name="seriesIndex">The index of the series.</param>
		/// <param name="volumeList">The volume list for return.</param>
		/// <param name="openTimeLine">The open time line for return.</param>
		/// <param name="closeTimeLine">The close time line for return.</param>
		/// <param name="startTime">The start time per data series is obtain (UTC time, inclusive).</param>
		/// <param name="barsCount">The count of bars should obtain.</param>
		/// <param name="reversed">Represent the obtaining direction.</param>
		public virtual void TryCopyTo(List<double> doubleList, int seriesIndex, List<int> volumeList,
			List<long> openTimeLine, List<long> closeTimeLine, DateTime startTime, int barsCount, bool reversed)
		{
		}

		/// <summary>
		/// Tries to get the specified number of a series.
		/// </summary>
		/// <param name="doubleList">The data list for return..</param>
		/// <param name="volumeList">The volume list for return.</param>
		/// <param name="openTimeLine">The open time line for return.</param>
		/// <param name="closeTimeLine">The close time line for return.</param>
		/// <param name="startTime">The start time per data series is obtain.</param>
		/// <param name="timePeriod">The time length per data series is obtained.</param>
		/// <param name="seriesIndex">The index of the series.</param>
		/// <param name="reversed">Represent the obtaining direction.</param>
		public virtual void TryCopyTo(List<double> doubleList, int seriesIndex, List<int> volumeList,
			List<long> openTimeLine, List<long> closeTimeLine, DateTime startTime, TimeSpan timePeriod, bool reversed)
		{
		}

		/// <summary>
		/// Gets the specified number of a series.
		/// </summary>
		/// <param name="dataList">Locker storage for data lists.</param>
		/// <param name="volumeList">The volume list.</param>
		/// <param name="openTimeLine">The open time line.</param>
		/// <param name="closeTimeLine">The close time line.</param>
		/// <param name="startTime">The start time per data series is obtain (UTC time, inclusive).</param>
		/// <param name="timePeriod">The time length per data series is obtained.</param>
		/// <param name="reversed">Represent the obtaining direction.</param>
		public virtual void GetSeries(List<List<double>> dataList, List<int> volumeList, List<long> openTimeLine, List<long> closeTimeLine, DateTime startTime, TimeSpan timePeriod, bool reversed)
		{
		}

		/// <summary>
		/// Gets the specified number of a series.
		/// </summary>
		/// <param name="dataList">The data list for return..</param>
		/// <param name="volumeList">The volume list for return.</param>
		/// <param name="openTimeLine">The open time line for return.</param>
		/// <param name="closeTimeLine">The close time line for return.</param>
		/// <param name="startTime">The start time per data series is obtained.</param>
		/// <param name="barsCount">The count of bars should obtain.</param>
		/// <param name="reversed">Represent the obtaining direction.</param>
		public virtual void GetSeries(List<List<double>> dataList, List<int> volumeList, List<long> openTimeLine, List<long> closeTimeLine, DateTime startTime, int barsCount, bool reversed)
		{
		}

		/// <summary>
		/// Get max offset on output timeline.
		/// </summary>
		public virtual int MaxOffset
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// Get the offset of one series to timeline.
		/// </summary>
		/// <param name="seriesIndex"></param>
		/// <returns></returns>
		public virtual int GetOffset(int seriesIndex)
		{
			return 0;
		}

		/// <summary>
		/// When loading quates, the server can correct series to correct timeline
		/// because a datatable can have missed rows. For correcting the server must
		/// know the offset of each line.
		/// </summary>
		/// <param name="seriesIndex"></param>
		/// <param name="value"></param>
		public virtual void SetOffset(int seriesIndex, int value)
		{
		}

		/// <summary>
		/// Gets multiplier for correction values of kotiroval.
		/// </summary>
		/// <param name="seriesIndex"></param>
		/// <returns></returns>
		public virtual double GetMultiplier(int seriesIndex)
		{
			return 0.0;
		}

		/// <summary>
		/// Sets multiplier for correction values of kotiroval.
		/// </summary>
		/// <param name="seriesIndex"></param>
		/// <param name="value"></param>
		public void SetMultiplier(int seriesIndex, double value)
		{
		}
	}
}
