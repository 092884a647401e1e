/*
 * Base for indicators computed from one or more source data providers. It stores one double array
 * per output series together with open and close time lines, aligns the sources' bars by open
 * time, and calls a per-bar OnRecalc hook that derived classes override to write results. A full
 * rebuild runs in OnLoadingAccomplished, while OnNextBar and OnNewSeriesData add or recompute
 * single bars as sources report them; each handler then forwards the same notification to the
 * registered child indicators and raises its own event. Per-series offsets shift stored values
 * along the bar axis, multipliers scale them on read, and cached per-bar min/max arrays answer
 * chart range queries.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using core.data;
using core.utils;
using interfaces;
using utils;
using utils.settings;
using core.messages;
using App.Collections;
using App.Settings;

namespace core.components
{
	/// <summary>
	/// Summary description for Indicator.
	/// </summary>
	public abstract partial class SingleIndicator : IDataCacheAccessProvider, ISettable
    {
        #region Abstract getters and setters

        public abstract string Name { get;}

        public abstract string Description { get; }

        public abstract bool CheckSettings(ICloneable settings);
        public abstract ICloneable Settings { set; get; }

        #endregion Abstract getters and setters

        #region Implementation of IxyProvider

        /// <summary>
        /// Returns the instance itself, so outside code locking on it shares the monitor used by
        /// OnNewSeriesData, OnLoadingAccomplished and the synchronized event accessors.
        /// </summary>
        public object AccessSync
        {
            get
            {
                return this;
            }
        }

        public virtual DataType DataType
        {
            get
            {
                return DataType.Data;
            }
        }
        public virtual bool Enabled
        {
            get
            {
                return false;
            }
            set { }
        }

        /// <summary>
        /// An indicator receives its data through the notification handlers further down, so these
        /// loading calls are empty and the progress read always returns 0.
        /// </summary>
        public void SynchronizeSource()
        {
        }

        public void LoadData(DateTime startTime, TimeSpan loadTimePeriod, bool forceDownload, EventHandler loadingAccomplished)
        {
        }

        public void LoadData(DateTime startTime, int count, bool forceDownload, EventHandler loadingAccomplished)
        {
        }

        public void CancelLoadData()
        {
        }

        public double GetLoadingDataPercent()
        {
            return 0;
        }

        /// <summary>
        /// Starting size for every series and time-line array; the min/max arrays add MaxOffset to
        /// it.
        /// </summary>
        private const int DefaultSeriesLength = 300000;

        /// <summary>
        /// Per-series shift and scale: stored index = bar index - offset, and values are multiplied
        /// on read in GetSeriesValue and GetLastSeriesValue. Both arrays are zero-filled when the
        /// constructor creates them.
        /// </summary>
        private int[] _offsetArray;
        private double[] _multiplierArray;

        /// <summary>
        /// Per-bar range cache. With fewer than two series both fields point to the same array,
        /// which then holds only series 0's shown value, and every writer checks _minArray ==
        /// _maxArray so that array is not written twice.
        /// </summary>
        private IDoubleArray _minArray;
        private IDoubleArray _maxArray;

        private List<IDoubleArray> seriesArray;

        private ILongArray _openTimeLine;
        private ILongArray _closeTimeLine;

        /// <summary>
        /// Delegate that the incremental OnNewSeriesData path hands to the per-bar hook; the
        /// constructor sets it to SaveSeriesData.
        /// </summary>
        protected SetDataDelegate SetData;

        /// <summary>
        /// Example: one series with offset 5 gets one shared array of capacity 300005; two or more
        /// series get separate min and max arrays of that capacity.
        /// </summary>
        private void CreateMinMaxArray()
        {
            int capacity = DefaultSeriesLength + MaxOffset;

            if (seriesArray.Count < 2)
            {
                _maxArray = (IDoubleArray)Helper.CreateArray(typeof(double), capacity, false);
                _minArray = _maxArray;
            }
            else
            {
                _maxArray = (IDoubleArray)Helper.CreateArray(typeof(double), capacity, false);
                _minArray = (IDoubleArray)Helper.CreateArray(typeof(double), capacity, false);
            }
        }

        /// <summary>
        /// Expects the slot at index to exist already. In the shared case it stores series 0 after
        /// offset and multiplier; otherwise Helper.GetMinMax takes the range across this
        /// indicator's series at that bar.
        /// </summary>
        private void CalculateMinMax(int index)
        {
            if (_minArray == _maxArray)
            {
                _maxArray[index] = GetSeriesValue(index, 0);
            }
            else
            {
                double min = double.NaN;
                double max = double.NaN;
                Helper.GetMinMax(this, out min, out max, index);
                _maxArray[index] = max;
                _minArray[index] = min;
            }
        }

        private void CalculateMinMaxForAllPoints()
        {
            // The cache runs MaxOffset bars past the stored data so shifted series are covered;
            // for example, 100 stored bars with offsets {0, 3} give 103 entries.
            int count = seriesArray[0].Count + MaxOffset;
            if (_minArray != _maxArray)
            {
                _minArray.Clear();
                _maxArray.Clear();
                for (int i = 0; i < count; ++i)
                {
                    // NaN placeholders are appended before each calculation because
                    // CalculateMinMax writes by index into an existing slot.
                    _minArray.Add(double.NaN);
                    _maxArray.Add(double.NaN);
                    CalculateMinMax(i);
                }
            }
            else
            {
                _maxArray.Clear();
                for (int i = 0; i < count; ++i)
                {
                    _maxArray.Add(GetSeriesValue(i, 0));
                }
            }
        }

        /// <summary>
        /// Appends a NaN slot to every series and to the min/max cache so all arrays keep equal
        /// length until the hook fills the new bar.
        /// </summary>
        private void AddNewPointToEnd(long openTime, long closeTime)
        {
            for (int i = 0; i < seriesArray.Count; ++i)
            {
                seriesArray[i].Add(double.NaN);
            }
            if (_minArray == _maxArray)
            {
                _maxArray.Add(double.NaN);
            }
            else
            {
                _maxArray.Add(double.NaN);
                _minArray.Add(double.NaN);
            }
            _openTimeLine.Add(openTime);
            _closeTimeLine.Add(closeTime);
        }

        /// <summary>
        /// Same as AddNewPointToEnd, but every array gets its slot at index, shifting later bars
        /// right.
        /// </summary>
        private void AddNewPointToInsert(int index, long openTime, long closeTime)
        {
            for (int i = 0; i < seriesArray.Count; ++i)
            {
                seriesArray[i].Insert(index, double.NaN);
            }
            if (_minArray == _maxArray)
            {
                _maxArray.Insert(index, double.NaN);
            }
            else
            {
                _maxArray.Insert(index, double.NaN);
                _minArray.Insert(index, double.NaN);
            }
            _openTimeLine.Insert(index, openTime);
            _closeTimeLine.Insert(index, closeTime);
        }

        /// <summary>
        /// Adds a slot for the source's newest bar and returns its index, or -1 when nothing was
        /// added. An open time older than this indicator's last one is placed through
        /// Helper.FindInsertIndex, searching back from the last bar; an equal open time means the
        /// bar is already present.
        /// </summary>
        private int InsertNewBar(IDataCacheAccessProvider source)
        {
            int indexSource = source.RealSeriesLength - 1;
            long openTime = source.GetBarOpenTime(indexSource);
            long closeTime = source.GetBarCloseTime(indexSource);

            long lastTime = _openTimeLine.LastValue;

            if (openTime < lastTime)
            {
                int index = Helper.FindInsertIndex(this, Period, seriesArray[0].Count - 1, openTime);
                if (index != -1)
                {
                    AddNewPointToInsert(index, openTime, closeTime);
                }
                return index;
            }

            if (openTime == lastTime)
                return -1;

            AddNewPointToEnd(openTime, closeTime);
            return seriesArray[0].Count - 1;
        }

        /// <summary>
        /// For each source, the index where timePoint belongs among that provider's bars, found
        /// from its last bar using the provider's own period.
        /// </summary>
        private int[] FindInsertIndices(long timePoint)
        {
            int[] indices = new int[SourceSeries.Length];
            for (int i = 0; i < indices.Length; ++i)
            {
                IDataCacheAccessProvider provider = SourceSeries[i].DataProvider;
                int last = provider.RealSeriesLength - 1;
                indices[i] = Helper.FindInsertIndex(provider, provider.Period, last, timePoint);
            }
            return indices;
        }

        /// <summary>
        /// Starts the bar walk at the latest first-bar open time among the sources, the first time
        /// all of them have data, and sets each source's index to its bar at that time. Example:
        /// first bars at 100 and 160 give 160. If every source reports 0, the indices stay 0 and
        /// long.MaxValue is returned, which ends the caller's walk at once.
        /// </summary>
        private long GetMaxZeroIndexBarTime(out int[] indices)
        {
            indices = new int[SourceSeries.Length];
            long openTime = 0;

            for (int i = 0; i < indices.Length; ++i)
            {
                IDataCacheAccessProvider provider = SourceSeries[i].DataProvider;
                openTime = Math.Max(openTime, provider.GetBarOpenTime(0));
            }

            if (openTime > 0)
            {
                for (int i = 0; i < indices.Length; ++i)
                {
                    IDataCacheAccessProvider provider = SourceSeries[i].DataProvider;
                    indices[i] = Helper.FindBarIntervalTick(provider, openTime, true, false);
                }
            }

            if (openTime != 0)
                return openTime;

            return long.MaxValue;
        }

        /// <summary>
        /// Advances the walk to the earliest next-bar open time over all sources and steps forward
        /// only the sources whose next bar opens at that time, updating the caller's array in
        /// place. Example: next bars at 200 and 260 give 200 and advance only the first source.
        /// Returns long.MaxValue when every source is at its last bar.
        /// </summary>
        private long GetMinIndexBarTime(int[] indices)
        {
            long nextTime = long.MaxValue;
            for (int i = 0; i < indices.Length; ++i)
            {
                IDataCacheAccessProvider provider = SourceSeries[i].DataProvider;

                int next = indices[i] + 1;
                if (next < provider.RealSeriesLength)
                {
                    nextTime = Math.Min(nextTime, provider.GetBarOpenTime(next));
                }
            }
            if (nextTime != long.MaxValue)
            {
                for (int i = 0; i < indices.Length; ++i)
                {
                    IDataCacheAccessProvider provider = SourceSeries[i].DataProvider;
                    int next = indices[i] + 1;
                    if (next >= provider.RealSeriesLength || provider.GetBarOpenTime(next) > nextTime)
                        continue;
                    indices[i] = next;
                }
                return nextTime;
            }

            return long.MaxValue;
        }

        /// <summary>
        /// Period 0 searches by tick interval, any other period by bar interval. On success
        /// dateTime is rewritten to the found bar's open time in UTC; on failure it becomes
        /// DateTime.MinValue and -1 is returned.
        /// </summary>
        private int FindIndexDateTime(ref DateTime dateTime, bool alignLeft)
        {
            int indexDateTime = -1;
            if(_period == 0)
                indexDateTime = Helper.FindBarIntervalTick(this, dateTime.Ticks, true, alignLeft);
            else
                indexDateTime = Helper.FindBarInterval(this, dateTime.Ticks, true, alignLeft);
            if (indexDateTime != -1)
            {
                dateTime = new DateTime(_openTimeLine[indexDateTime], DateTimeKind.Utc);
                return indexDateTime;
            }
            dateTime = DateTime.MinValue;
            return -1;
        }

        public virtual string FormatValue(double price)
        {
            return price.ToString(core.Settings.Default.PriceFormatString);
        }

        public virtual double DeltaValue
        {
            get
            {
                return 1.0E-06;
            }
        }

        /// <summary>
        /// Time conversion and the time zone come from the first source's provider, so that
        /// provider must be set.
        /// </summary>
        public DateTime ToUserTime(DateTime dt)
        {
            return _sourceSeries[0].DataProvider.ToUserTime(dt);
        }

        public DateTime ToCoreTime(DateTime dt)
        {
            return _sourceSeries[0].DataProvider.ToCoreTime(dt);
        }

        public TimeZone TimeZone
        {
            get
            {
                return _sourceSeries[0].DataProvider.TimeZone;
            }
        }

        /// <summary>
        /// Single-source form of the constructor below.
        /// </summary>
        protected SingleIndicator(int seriesCount, IDataCacheAccessControl cacheControl) :
            this(seriesCount, 1, cacheControl) 
        { }

        /// <summary>
        /// Each source slot starts as a SeriesObject without a provider, filled in later by
        /// SetDataProvider. SetData starts as SaveSeriesData, which writes straight into series
        /// storage.
        /// </summary>
        protected SingleIndicator(int seriesCount, int sourceNum, IDataCacheAccessControl cacheControl)
        {
            _sourceSeries = new SeriesObject[sourceNum];
            for (var i = 0; i < sourceNum; i++)
                _sourceSeries[i] = new SeriesObject(null, 1, cacheControl, this);

            seriesArray = new List<IDoubleArray>();
            for (int i = 0; i < seriesCount; ++i)
				seriesArray.Add((IDoubleArray)Helper.CreateArray(typeof(double), DefaultSeriesLength, false));

            _openTimeLine = (ILongArray)Helper.CreateArray(typeof(long), DefaultSeriesLength, false);
            _closeTimeLine = (ILongArray)Helper.CreateArray(typeof(long), DefaultSeriesLength, false);
            _offsetArray = new int[seriesCount];
            _multiplierArray = new double[seriesCount];
            _childIndicators = new List<IDataCacheAccessProvider>();
            _cacheControl = cacheControl;
            SetData = SaveSeriesData;
        }

        /// <summary>
        /// The arrays are appended after the series made by the constructor; the offset and
        /// multiplier arrays are not resized here.
        /// </summary>
        protected void AddSeries(IDoubleArray[] dataArray)
        {
            foreach (IDoubleArray array in dataArray)
            {
                seriesArray.Add(array);
            }
        }

        /// <summary>
        /// Keeps the given array itself and, unlike SetOffset(int, int), does not rebuild the
        /// min/max cache.
        /// </summary>
        protected void SetOffset(int[] offsets)
        {
            _offsetArray = offsets;
        }

        /// <summary>
        /// Returns maximum offset which is now being used for any series of the indicator.
        /// </summary>
        /// <returns>Maximum series offset.</returns>
        /// <remarks>
        /// The return value is equivalent to the maximum element of the
        /// array that was initialized by a previous call to SetOffset.
        /// </remarks>
        public int MaxOffset
        {
            // Reads element 0 first, so at least one offset must exist.
            get
            {
                int result = _offsetArray[0];
                for (int i = 1; i < _offsetArray.Length; ++i)
                {
                    result = Math.Max(result, _offsetArray[i]);
                }
                return result;
            }
        }

        public int GetOffset(int seriesIndex)
        {
            return _offsetArray[seriesIndex];
        }

        /// <summary>
        /// Only a real change rebuilds the min/max cache, since shifting a series changes which
        /// value lands at each bar.
        /// </summary>
        public void SetOffset(int seriesIndex, int value)
        {
            if (_offsetArray[seriesIndex] != value)
            {
                _offsetArray[seriesIndex] = value;
                CalculateMinMaxForAllPoints();
            }
        }

        public double GetMultiplier(int seriesIndex)
        {
            return _multiplierArray[seriesIndex];
        }

        public void SetMultiplier(int seriesIndex, double value)
        {
            _multiplierArray[seriesIndex] = value;
        }

        public void GetMinMax(out double min, out double max, int from, int count)
        {
            Helper.GetMinMax(_minArray, _maxArray, out min, out max, from, count);
        }

        /// <summary>
        /// Volume has no meaning for an indicator, so maxVolume is always 0.
        /// </summary>
        public void GetMinMax(out double min, out double max, out double maxVolume, int from, int count)
        {
            maxVolume = 0;
            GetMinMax(out min, out max, from, count);
        }

        /// <summary>
        /// Converts the bar range to storage indices for that series; offset 2 with from 10 starts
        /// at stored index 8.
        /// </summary>
        public void GetMinMax(out double min, out double max, int from, int count, int indexSeries)
        {
            Helper.GetMinMax(seriesArray[indexSeries], out min, out max, from - _offsetArray[indexSeries], count);
        }

        private SeriesObject[] _sourceSeries;

        public SeriesObject[] SourceSeries
        {
            set
            {
                _sourceSeries = value;
            }
            get
            {
                return _sourceSeries;
            }
        }

        /// <summary>
        /// Sets new data provider for the indicator
        /// </summary>
        /// <param name="index">Series index to be set to the new provider</param>
        /// <param name="newSeries">Object, containing reference to the new data provider, series index 
        /// and available providers</param>
        public virtual void SetDataProviderRaw(int index, SeriesObject newSeries)
        {
            // Unlike SetDataProvider, this swaps only the provider and series index, leaving child
            // registration, available providers and Period unchanged.
            if (newSeries != null)
            {
                _sourceSeries[index].DataProvider = newSeries.DataProvider;
                _sourceSeries[index].setSeriesIndex(newSeries.getSeriesIndex());
            }
            else _sourceSeries[index].DataProvider = null;
        }

        /// <summary>
        /// Moves this indicator from the old provider's ChildIndicators to the new one's without
        /// adding it twice, so provider notifications reach it once. Only source 0 sets Period, and
        /// the setter pushes that period down to child indicators. A null newSeries clears the
        /// provider after unregistering.
        /// </summary>
        public virtual void SetDataProvider(int index, SeriesObject newSeries)
        {
            IDataCacheAccessProvider prevDataProvider = _sourceSeries[index].DataProvider;

            if (prevDataProvider != null && prevDataProvider.ChildIndicators.Contains(this))
            {
                prevDataProvider.ChildIndicators.Remove(this);
            }

            if (newSeries != null)
            {
                _sourceSeries[index].DataProvider = newSeries.DataProvider;

                if (newSeries.DataProvider != null && !newSeries.DataProvider.ChildIndicators.Contains(this))
                {   
                    newSeries.DataProvider.ChildIndicators.Add(this);
                }
                                
                _sourceSeries[index].setSeriesIndex(newSeries.getSeriesIndex());
                _sourceSeries[index].AvailableDataProviders = newSeries.AvailableDataProviders;

                if (index == 0)
                {
                    if (newSeries.DataProvider != null)                    
                        Period = newSeries.DataProvider.Period;                    
                }
            }
            else
                _sourceSeries[index].DataProvider = null;
        }

        /// <summary>
        /// Returns sender when it is one of this indicator's source providers, matched by
        /// reference; otherwise throws with a message naming the indicator and methodName.
        /// </summary>
        protected IDataCacheAccessProvider CheckDataProvider(IDataCacheAccessProvider sender, string methodName)
        {
            int area;
            IDataCacheAccessProvider source;

            for (area = 0; area < SourceSeries.Length;
                ++area)  // search for sender: if not - exception
            {
                source = SourceSeries[area].DataProvider;

                if (source == sender)
                {
                    return source;
                }
            }

            string msg = String.Format(Resource.SI_CheckDataProviderBadSender,
                Name, methodName);
            
            throw new Exception(msg);
        }

        #region Time
        /// <summary>
        /// Inside the stored range this returns the recorded open time. Past it, the time is
        /// extrapolated from the last open time by index - length + 1 bars; for example, length 10
        /// and index 12 ask for 3 bars past index 9. With no bars it returns 0.
        /// </summary>
        public long GetBarOpenTime(int index)
        {
            int length = SeriesLength;

            if (length > 0)
            {
                if (index < length)
                    return _openTimeLine[index];

                long lastTime = _openTimeLine[length - 1];

                return HistoryAssembler.GetOpenFutureTime(lastTime, TimeZone, Period, index - length + 1);
            }

            return 0;
        }

        public long GetBarCloseTime(int index)
        {
            int length = SeriesLength;

            if (length > 0)
            {
                if (index < length)
                    return _closeTimeLine[index];

                // Future close times are also counted from the last open time, not the last close
                // time.
                long lastTime = _openTimeLine[length - 1];

                return HistoryAssembler.GetCloseFutureTime(lastTime, TimeZone, Period, index - length + 1);
            }

            return 0;
        }

        #endregion Time

        /// <summary>
        /// Default SetData target; indexIn is a storage index, so no offset is applied.
        /// </summary>
        private void SaveSeriesData(int indexIn, int seriesIndex, double value)
        {
            seriesArray[seriesIndex][indexIn] = value;
        }

        /// <summary>
        /// Per-bar hook for derived classes: sourceIndex holds each source's bar index, thisIndex
        /// is the target bar, and results are written through setData(index, series, value).
        /// </summary>
        protected virtual void OnRecalc(int[] sourceIndex, int thisIndex, SetDataDelegate setData)
        { }

        /// <summary>
        /// Replaces all stored series and both time lines, then rebuilds the min/max cache. Lists
        /// beyond the series count are ignored, and series without a list stay empty.
        /// </summary>
        protected void SetSeries(List<List<double>> list, List<long> openTimeLine, List<long> closeTimeLine)
        {
            foreach (IDoubleArray _array in seriesArray)
            {
                _array.Clear();
            }
            for (int i = 0; i < list.Count; i++)
            {
                if (i < seriesArray.Count)
                    seriesArray[i].AddRange(list[i]);
            }
            _openTimeLine.Clear();
            _openTimeLine.AddRange(openTimeLine);
            _closeTimeLine.Clear();
            _closeTimeLine.AddRange(closeTimeLine);
            CalculateMinMaxForAllPoints();
        }

        /// <summary>
        /// Full rebuild: walks the aligned source bars from GetMaxZeroIndexBarTime onward and runs
        /// the per-bar hook into a SeriesBuffer instead of live storage. It records each open time
        /// plus a close time one Period bar length later, then swaps the buffered results in with
        /// SetSeries.
        /// </summary>
        protected virtual void OnRecalc()
        {
            List<long> openList = new List<long>();
            List<long> closeList = new List<long>();
            SeriesBuffer r = new SeriesBuffer(seriesArray.Count);
            int[] sourceIndex;
            long nextTime = GetMaxZeroIndexBarTime(out sourceIndex);
			while (nextTime != long.MaxValue)
            {
                r.NewBarToInsert();
                OnRecalc(sourceIndex, r.ThisIndex - 1, r.setDataHandler);
                openList.Add(nextTime);
                closeList.Add(nextTime + HistoryAssembler.BarLengthTick(Period));
                nextTime = GetMinIndexBarTime(sourceIndex);
            }
            SetSeries(r.valueLists, openList, closeList);
        }

		#region events & event handlers

		#region NextBar

        private EventHandler NextBarEvent;

		/// <summary>
		/// The synchronized accessors lock the instance while the handler list changes.
		/// </summary>
		public event EventHandler NextBar
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				NextBarEvent += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
                NextBarEvent -= value;
			}
        }

        protected virtual void OnBeforeNextBar(IDataCacheAccessProvider sender)
        { }

        protected virtual void OnAfterNextBar(IDataCacheAccessProvider sender, int thisIndex)
        { }

        /// <summary>
        /// Order: before-hook, bar insertion, after-hook with the new index (-1 when none was
        /// added), then children with this indicator as sender, then the event. Children are
        /// notified even when no bar was added.
        /// </summary>
        public void OnNextBar(IDataCacheAccessProvider sender)
        {
            OnBeforeNextBar(sender);
            int insertIndex = InsertNewBar(sender);
            OnAfterNextBar(sender, insertIndex);
            for (int i = 0; i < _childIndicators.Count; ++i)
            {
                _childIndicators[i].OnNextBar(this);
            }
			if (NextBarEvent != null)
			{
                NextBarEvent(this, EventArgs.Empty);
            }                    
        }

		#endregion

		#region NewSeriesData

		private EventHandler NewSeriesDataEvent;

		public event EventHandler NewSeriesData
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				NewSeriesDataEvent += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
                NewSeriesDataEvent -= value;
			}
        }

        /// <summary>
        /// Finds each source's index and this indicator's index for timePoint, then recomputes the
        /// hook and min/max forward from there until no source has a later bar. The do-while always
        /// recomputes at least the first bar, and children and the event are notified after the
        /// lock is released.
        /// </summary>
        public void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
        {
            lock (this)
            {
                int[] sourceIndex = FindInsertIndices(timePoint);
                int thisIndex = Helper.FindInsertIndex(this, Period, RealSeriesLength - 1, timePoint);
                do
                {
                    OnRecalc(sourceIndex, thisIndex, SetData);
                    CalculateMinMax(thisIndex);
                    ++thisIndex;
                }					
                while (GetMinIndexBarTime(sourceIndex) != long.MaxValue);
            }
            for (int i = 0; i < _childIndicators.Count; ++i)
            {
                _childIndicators[i].OnNewSeriesData(this, timePoint);
            }
            if (NewSeriesDataEvent != null)
            {
                NewSeriesDataEvent(this, EventArgs.Empty);
            }
        }

		#endregion

		#region LoadingStart

		private EventHandler LoadingStartEvent;

		public event EventHandler LoadingStart
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				LoadingStartEvent += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
                LoadingStartEvent -= value;
			}
        }

        /// <summary>
        /// Clears DataReady and passes the start notice down before raising the event.
        /// </summary>
        public void OnLoadingStart(IDataCacheAccessProvider sender)
        {
            _isDataReady = false;
            for (int i = 0; i < _childIndicators.Count; ++i)
            {
                _childIndicators[i].OnLoadingStart(this);
            }
            if (LoadingStartEvent != null)
            {
                LoadingStartEvent(this, EventArgs.Empty);
            }
        }

		#endregion

		#region LoadingAccomplished

		private EventHandler LoadingAccomplishedEvent;
      
        /// <summary>
        /// Runs one child's load completion on a worker thread; Complete is set in finally so the
        /// waiting OnLoadingAccomplished is released even if the child throws.
        /// </summary>
        private void RecalcThread(object obj)
        {
            RecalcArgs args = (RecalcArgs)obj;
            try
            {
                args.DataProvider.OnLoadingAccomplished(this);
            }
            finally
            {
                args.Complete.Set();
            }
        }

        /// <summary>
        /// Rebuilds everything under the lock, then lets the children rebuild: child 1 onward on
        /// worker threads, child 0 on this thread. It waits for all of them, so DataReady turns
        /// true only after every child has finished and only if at least one bar exists.
        /// </summary>
        public void OnLoadingAccomplished(IDataCacheAccessProvider sender)
        {
            List<RecalcArgs> list;

            lock (this)
            {
                OnRecalc();
                CreateMinMaxArray();
                CalculateMinMaxForAllPoints();
            }

            list = new List<RecalcArgs>();
            for (int i = 1; i < _childIndicators.Count; ++i)
            {
                RecalcArgs args = new RecalcArgs(_childIndicators[i]);
                list.Add(args);
                SeparateThread.QueueUserWorkItem(RecalcThread, args);
            }

            if (_childIndicators.Count > 0)
            {
                _childIndicators[0].OnLoadingAccomplished(this);
            }

            foreach (RecalcArgs args in list)
            {
                args.Complete.WaitOne();
            }

            _isDataReady = seriesArray[0].Count != 0;

            if(LoadingAccomplishedEvent != null)
                LoadingAccomplishedEvent(this, EventArgs.Empty);
        }

        public event EventHandler LoadingAccomplished
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				LoadingAccomplishedEvent += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
                LoadingAccomplishedEvent -= value;
			}
		}

		#endregion

		#endregion events & event handlers

        private List<IDataCacheAccessProvider> _childIndicators;

        /// <summary>
        /// Indicators fed by this one; SetDataProvider adds and removes entries, and each
        /// notification handler forwards to them.
        /// </summary>
        public List<IDataCacheAccessProvider> ChildIndicators
        {
            get
            {
                return _childIndicators;
            }
        }

		/// <summary>
		/// Replays a full load with source 0's provider as sender, and does nothing when that
		/// provider is unset.
		/// </summary>
		public virtual void Recalculate()
		{
			IDataCacheAccessProvider source = SourceSeries[0].DataProvider;
			
            if (source != null)
			{
                OnLoadingStart(SourceSeries[0].DataProvider);
                OnLoadingAccomplished(SourceSeries[0].DataProvider);
			}
		}

        private bool _isDataReady;

        public bool DataReady
        {
            get
            {
                return _isDataReady;
            }
        }

        /// <summary>
        /// Signature for settings be saved with. The indicators with different signatures may have settings common names
        /// </summary>
        private string _signature;
        /// <summary>
        /// Gets or sets indicator signature. Signature is a string which must by uniqe for every indicator!        
        /// </summary>
        /// <value>The signature.</value>
        public string Signature
        {
            get { return _signature; }
            // Keeps at most 10 characters: "ABCDEFGHIJKL" is stored as "ABCDEFGHIJ".
            set 
            {
                if (value!= null && value.Length > 10)
                {
                    value = value.Substring(0, 10);
                }
                _signature = value;
            }
        }

        /// <summary>
        /// A null or empty signature gives an empty string, otherwise the signature in angle
        /// brackets, such as "&lt;ABC&gt;".
        /// </summary>
        protected String GetSignature()
        {
            return (String.IsNullOrEmpty(_signature) ? String.Empty : '<' + _signature + '>'); 
        }

        public Instrument  Instrument
        {
            get
            { return null; }
        }

		private int _period;

		public int Period
		{
			get
			{
				return _period;
			}
			// Setting the period pushes it recursively to every child that is a SingleIndicator;
			// other providers are skipped.
			protected set
			{
				_period = value;
				for (int i = 0; i < _childIndicators.Count; ++i)
				{
					SingleIndicator indicator = _childIndicators[i] as SingleIndicator;
					if (indicator != null)
					{
						indicator.Period = value;
					}
				}
			}
		}

		public int BasePeriod
		{
			get
			{
				return _period;
			}
		}

		private object _tag;
		public virtual object Tag
        {
            get
            {
                return _tag;
            }
            set
            {
                _tag = value;
            }
        }

        private IDataCacheAccessControl _cacheControl;

        public IDataCacheAccessControl AccessControl
		{
            get
            {
                return _cacheControl;
            }
        }
        #endregion Implementation of IxyProvider

        #region Implementation of SubChart

        /// <summary>
        /// Series 0 gets one fixed StringTable string for description, name and short name alike;
        /// other series get an empty string unless a derived class overrides these.
        /// </summary>
        public virtual string GetSeriesDescr(int indexSeries)
        {
            if (indexSeries == 0)
            {
                return StringTable.DecodeString101();
            }
            return "";
        }

        public virtual string GetSeriesName(int indexSeries)
        {
            if (indexSeries == 0)
            {
                return StringTable.DecodeString101();
            }
            return "";
        }

        public virtual string GetSeriesShortName(int indexSeries)
        {
            if (indexSeries == 0)
            {
                return StringTable.DecodeString101();
            }
            return "";
        }

        public virtual int GetSeriesStyle(int indexSeries)
        {
            return 0;
        }

        public virtual Color GetSeriesColor(int indexSeries)
        {
            return Color.Transparent;
        }

        public virtual bool PlaceInNewWindow
        {
            get { return false; }
        }

        public virtual int GetSeriesWidth(int indexSeries)
        {    
            return 1;
        }

        public virtual string GetSeriesHintTip(DateTime dateTime, int indexSeries)
        {
            return null;
        }

        public virtual Color GetSeriesNodeColor(int indexDateTime, int indexSeries)
        {
            return Color.Empty;
        }

        public virtual bool UseColoredNodes
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Converts the bar index to a storage index by subtracting the series offset, then scales
        /// by the multiplier; offset 2 and bar 10 read stored item 8. An unknown series gives NaN.
        /// </summary>
        public double GetSeriesValue(int indexDateTime, int indexSeries)
        {
            if (indexSeries >= 0 && indexSeries < seriesArray.Count)
            {
                int index = indexDateTime - _offsetArray[indexSeries];
                IDoubleArray array = seriesArray[indexSeries];

                return array[index] * _multiplierArray[indexSeries];
            }

            return double.NaN;
        }

		public DateTime GetSeriesDateTime(int indexDateTime)
        {
            if (indexDateTime >= 0)
            {
				return new DateTime(GetBarOpenTime(indexDateTime), DateTimeKind.Utc); 
            }
			return DateTime.MinValue;
        }

        /// <summary>
        /// Times up to the last bar are matched left-aligned. Later times map to the last index
        /// plus the sessions between; for example, 50 bars and 3 sessions after the last give index
        /// 52.
        /// </summary>
        public double GetSeriesValue(DateTime dateTime, int indexSeries)
        {
            int length = SeriesLength;

            if (length > 0)
            {
                long lastTime = GetBarOpenTime(length - 1);
                long periodTicks = dateTime.Ticks;

                if (periodTicks <= lastTime)
                {
                    DateTime _dateTime = dateTime;
                    int indexDateTime = FindIndexDateTime(ref _dateTime, true);

                    return GetSeriesValue(indexDateTime, indexSeries);
                }
                
                if (periodTicks > lastTime)
                {
                    int indexDateTime = length - 1 + Placeholder.SessionsBetween(
                        lastTime, periodTicks, Period, TimeZone);
                    return GetSeriesValue(indexDateTime, indexSeries);
                }
            }
            
            return double.NaN;
        }

        /// <summary>
        /// Same mapping as GetSeriesValue(DateTime, int). Within range dateTime is rewritten to the
        /// bar's open time; past the end, right alignment adds one. With no bars it returns -1.
        /// </summary>
        public int GetIndexOfDateTime(ref DateTime dateTime, bool alignLeft)
        {
            int length = SeriesLength;

            if (length > 0)
            {
                long lastTime = GetBarOpenTime(length - 1);
                long periodTicks = dateTime.Ticks;

                if (periodTicks <= lastTime)
                {
                    return FindIndexDateTime(ref dateTime, alignLeft);
                }

                if (periodTicks > lastTime)
                {
                    int openMarket = Placeholder.SessionsBetween(lastTime, periodTicks, Period, TimeZone);
                    int indexDateTime = length - 1 + openMarket;
                    return alignLeft ? indexDateTime : indexDateTime + 1;
                }
            }

            return -1;
        }
        
        /// <summary>
        /// Takes the last stored value with its storage index, adds the offset to get a bar index
        /// and applies the multiplier. NaN and -1 mean an unknown series or no bars.
        /// </summary>
        public double GetLastSeriesValue(int indexSeries, out int indexDateTime)
        {
            if (indexSeries >= 0 && indexSeries < seriesArray.Count)
            {
                int offset = _offsetArray[indexSeries];
                int count = SeriesLength;
                if (count > 0)
                {
                    int index;
                    double value = seriesArray[indexSeries].GetLastSeriesValue(out index);
                    indexDateTime = index + offset;
                    return value * _multiplierArray[indexSeries];
                }
            }
            indexDateTime = -1;
            return double.NaN;
        }

        /// <summary>
        /// Length of the min/max cache, which after a rebuild includes MaxOffset extra bars: 100
        /// stored bars with maximum offset 3 give 103, against a RealSeriesLength of 100.
        /// </summary>
        public int SeriesLength
        {
            get
            {
                return _maxArray.Count;
            }
        }

        /// <summary>
        /// Full value of SeriesLength
        /// Used for calculating internal values from chart
        /// </summary>
        public int RealSeriesLength
        {
            get
            {
                return seriesArray[0].Count;
            }
        }

        public int SeriesCount
        {
            get
            {
                return seriesArray.Count;
            }
        }

        /// <summary>
        /// Every copy and export method here throws, so an indicator's data can be read only
        /// through the accessors above.
        /// </summary>
        public void CopyTo(List<double> doubleList, int seriesIndex, List<int> volumeList, List<long> openTimeLine,
            List<long> closeTimeLine, DateTime startTime, int barsCount, bool reversed)
        {
            throw new Exception(Resource.SI_NotImplemented);
        }

        public void CopyTo(List<double> doubleList, int seriesIndex, List<int> volumeList, List<long> openTimeLine, List<long> closeTimeLine,
            DateTime startTime, TimeSpan timePeriod, bool reversed)
        {
            throw new Exception(Resource.SI_NotImplemented);
        }

        public void TryCopyTo(List<double> doubleList, int seriesIndex, List<int> volumeList, List<long> openTimeLine,
            List<long> closeTimeLine, DateTime startTime, int barsCount, bool reversed)
        {
            throw new Exception(Resource.SI_NotImplemented);
        }

        public void TryCopyTo(List<double> doubleList, int seriesIndex, List<int> volumeList, List<long> openTimeLine, 
            List<long> closeTimeLine, DateTime startTime, TimeSpan timePeriod, bool reversed)
        {
            throw new Exception(Resource.SI_NotImplemented);
        }

        public void GetSeries(List<List<double>> dataList, List<int> volumeList, List<long> openTimeLine, List<long> closeTimeLine, 
            DateTime startTime, TimeSpan timePeriod, bool reversed)
        {
            throw new Exception(Resource.SI_NotImplemented);
        }

        public void GetSeries(List<List<double>> dataList, List<int> volumeList, List<long> openTimeLine, List<long> closeTimeLine,
            DateTime startTime, int barsCount, bool reversed)
        {
            throw new Exception(Resource.SI_NotImplemented);
        }

        #endregion Implementation of SubChart

        private partial class SeriesBuffer
        {
            /// <summary>
            /// One output list per series, filled during the full OnRecalc and then passed to
            /// SetSeries; setDataHandler is the delegate given to the per-bar hook there.
            /// </summary>
            internal List<List<double>> valueLists;
            internal SetDataDelegate setDataHandler;

            internal SeriesBuffer(int length)
            {
                valueLists = new List<List<double>>();
                for (int i = 0; i < length; i++)
                    valueLists.Add(new List<double>());

                setDataHandler = Recalculate2;
            }
        }
    }
}
