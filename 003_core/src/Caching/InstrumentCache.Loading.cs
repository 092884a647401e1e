using System;
using System.Collections.Generic;
using System.Threading;

namespace Caching
{
    /// <summary>
    /// The loading half of InstrumentCache: history requests through the instrument's data cache,
    /// live quotes (nc) and copying series out. Series of a bar cache: open, high, low, close,
    /// turning point, turn, current price; of the tick cache: bid, ask, median. Index 10 is the volume.
    /// </summary>
    internal partial class InstrumentCache
    {
        private core.interfaces.GetHistoryArgs pendingHistory;
        private bool enabled = true;

        #region IDataCacheAccessProvider members under the current names

        public string Name
        {
            get { return this.InstrumentName; }
        }

        public string Description
        {
            get { return this.DisplayName; }
        }

        public bool Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; }
        }

        public int SeriesLength
        {
            get { return this.BarsCount; }
        }

        public int RealSeriesLength
        {
            get { return this.TotalBars; }
        }

        public int SeriesCount
        {
            get { return this.valuesSeries.Count; }
        }

        public List<interfaces.IDataCacheAccessProvider> ChildIndicators
        {
            get { return this.consumerList; }
        }

        public object AccessSync
        {
            get { return this; }
        }

        public bool DataReady
        {
            get { return this.IsLoaded; }
        }

        public double DeltaValue
        {
            get { return this.PointSize; }
        }

        public bool PlaceInNewWindow
        {
            get { return false; }
        }

        public bool UseColoredNodes
        {
            get { return false; }
        }

        public int MaxOffset
        {
            get { return this.DefaultOffset; }
        }

        #endregion

        #region history loading

        /// <summary>
        /// Load thread: asks the instrument's data cache (and so the provider) for the history of the bundle,
        /// waits for the answer, puts it in and raises the callbacks waiting for it.
        /// </summary>
        protected void LoadDataThreadStart(object state)
        {
            TimedEvent bundle = (TimedEvent)state;
            core.interfaces.GetHistoryArgs args;
            lock (this)
            {
                this.loadProgressInfo = new interfaces.LoadProgressInfo(this.instrument.Name, this.period, Thread.CurrentThread);
                args = new core.interfaces.GetHistoryArgs(this.instrument, this.period, bundle.StartTime,
                    bundle.TimePeriod, bundle.Count, this.loadProgressInfo, null);
                this.pendingHistory = args;
            }
            try
            {
                List<core.interfaces.GetHistoryArgs> list = new List<core.interfaces.GetHistoryArgs>();
                list.Add(args);
                this.instrument.DataCache.RaiseHistoryReload(list);
                args.Complete.WaitOne();
                ProcessHistory(args);
            }
            catch (ThreadAbortException)
            {
                Thread.ResetAbort();
                ProcessHistory(null);
            }
        }

        /// <summary>
        /// Puts a loaded history in (null: the load was cancelled) and ends the loading.
        /// </summary>
        private void ProcessHistory(core.interfaces.GetHistoryArgs args)
        {
            List<TimedEvent> callbackList;
            lock (this)
            {
                if (args != null && args.DataArray != null && args.OpenTimeLine != null)
                {
                    if (this.period == 0)
                        core.utils.HistoryAssembler.ProcessRawTickHistory(args.DataArray, args.VolumeLine, args.OpenTimeLine, args.CloseTimeLine);
                    else
                        core.utils.HistoryAssembler.ProcessRawHistory(this.period, args.DataArray, args.VolumeLine, args.OpenTimeLine, args.CloseTimeLine);
                    ReplaceHistory(args);
                }
                if (this.loadProgressInfo != null)
                    this.loadProgressInfo.StopCancel();
                this.loadProgressInfo = null;
                this.pendingHistory = null;
                this.isReloading = false;
                callbackList = GetCallbackList();
            }
            OnLoadingAccomplished(this);
            if (callbackList != null)
                Callback(callbackList);
        }

        /// <summary>
        /// Raises the handlers of the bundles.
        /// </summary>
        protected void Callback(List<TimedEvent> callbackList)
        {
            foreach (TimedEvent bundle in callbackList)
                bundle.Raise(this);
        }

        /// <summary>
        /// The history request still waiting for its answer (sent again when the instrument is subscribed anew).
        /// </summary>
        internal core.interfaces.GetHistoryArgs GetPendingHistory()
        {
            lock (this)
                return this.pendingHistory;
        }

        /// <summary>
        /// The instrument is unsubscribed or no more available.
        /// </summary>
        internal void ResetLoader()
        {
            lock (this)
                ResetLoading();
        }

        #endregion

        #region live quotes

        /// <summary>
        /// A new quote of the instrument: the tick cache adds a tick, a bar cache updates its last bar
        /// or opens the next one.
        /// </summary>
        internal void AddQuote()
        {
            double bid = this.instrument.Bid;
            double ask = this.instrument.Ask;
            long time = this.instrument.DateTime.Ticks;
            bool newBar = false;
            lock (this)
            {
                if (this.period == 0)
                {
                    valuesSeries[0].Add(bid);
                    valuesSeries[1].Add(ask);
                    valuesSeries[2].Add((bid + ask) / 2);
                    openTimeLine.Add(time);
                    closeTimeLine.Add(time);
                    volumeOrZigZag.Add(1);
                    newBar = true;
                }
                else
                {
                    long open = core.utils.HistoryAssembler.GetOpenFutureTime(time, null, this.period, 0);
                    int last = openTimeLine.Count - 1;
                    if (last >= 0 && openTimeLine[last] == open)
                    {
                        if (bid > valuesSeries[2][last]) valuesSeries[2][last] = bid;
                        if (bid < valuesSeries[3][last]) valuesSeries[3][last] = bid;
                        valuesSeries[1][last] = bid;
                        valuesSeries[6][last] = bid;
                        volumeOrZigZag[last] = volumeOrZigZag[last] + 1;
                    }
                    else if (last < 0 || open > openTimeLine[last])
                    {
                        valuesSeries[0].Add(bid);
                        valuesSeries[1].Add(bid);
                        valuesSeries[2].Add(bid);
                        valuesSeries[3].Add(bid);
                        valuesSeries[4].Add(0);
                        valuesSeries[5].Add(0);
                        valuesSeries[6].Add(bid);
                        openTimeLine.Add(open);
                        closeTimeLine.Add(core.utils.HistoryAssembler.GetCloseFutureTime(open, null, this.period, 0));
                        volumeOrZigZag.Add(1);
                        newBar = true;
                    }
                    this.lastOpenTime = open;
                }
            }
            if (newBar)
                OnNextBar(this);
            OnNewSeriesData(this, time);
        }

        #endregion

        #region copying series out

        /// <summary>
        /// Indices of the bars from (startTime - timePeriod) up to startTime (DateTime.MaxValue: the last bar).
        /// </summary>
        protected bool CheckIndicesToCopy(DateTime startTime, TimeSpan timePeriod, out int indexBegin, out int indexEnd)
        {
            indexEnd = LastIndexAtOrBefore(startTime);
            indexBegin = indexEnd + 1;
            if (indexEnd < 0)
                return false;
            long from = startTime == DateTime.MaxValue ? openTimeLine[indexEnd] - timePeriod.Ticks : (startTime - timePeriod).Ticks;
            while (indexBegin > 0 && openTimeLine[indexBegin - 1] >= from)
                indexBegin--;
            return indexBegin <= indexEnd;
        }

        /// <summary>
        /// Indices of the barsCount bars that end at startTime (DateTime.MaxValue: the last bar).
        /// </summary>
        protected bool CheckIndicesToCopy(DateTime startTime, int barsCount, out int indexBegin, out int indexEnd)
        {
            indexEnd = LastIndexAtOrBefore(startTime);
            indexBegin = Math.Max(0, indexEnd - barsCount + 1);
            return indexEnd >= 0 && barsCount > 0;
        }

        private int LastIndexAtOrBefore(DateTime time)
        {
            int last = openTimeLine.Count - 1;
            if (time == DateTime.MaxValue)
                return last;
            int lo = 0, hi = last, found = -1;
            while (lo <= hi)
            {
                int middle = (lo + hi) / 2;
                if (openTimeLine[middle] <= time.Ticks)
                {
                    found = middle;
                    lo = middle + 1;
                }
                else
                    hi = middle - 1;
            }
            return found;
        }

        private void CopyTimes(int i, List<int> volumeList, List<long> openTimeLine, List<long> closeTimeLine)
        {
            if (volumeList != null) volumeList.Add(this.volumeOrZigZag[i]);
            if (openTimeLine != null) openTimeLine.Add(this.openTimeLine[i]);
            if (closeTimeLine != null) closeTimeLine.Add(this.closeTimeLine[i]);
        }

        protected void CopySeries(int indexBegin, int indexEnd, List<List<double>> dataList, List<int> volumeList,
            List<long> openTimeLine, List<long> closeTimeLine, bool reversed)
        {
            while (dataList.Count < valuesSeries.Count)
                dataList.Add(new List<double>());
            for (int k = 0; k <= indexEnd - indexBegin; k++)
            {
                int i = reversed ? indexEnd - k : indexBegin + k;
                for (int j = 0; j < valuesSeries.Count; j++)
                    dataList[j].Add(valuesSeries[j][i]);
                CopyTimes(i, volumeList, openTimeLine, closeTimeLine);
            }
        }

        protected void CopySeries(int indexBegin, int indexEnd, int seriesIndex, List<double> seriesList, List<int> volumeList,
            List<long> openTimeLine, List<long> closeTimeLine, bool reversed)
        {
            for (int k = 0; k <= indexEnd - indexBegin; k++)
            {
                int i = reversed ? indexEnd - k : indexBegin + k;
                if (seriesList != null)
                    seriesList.Add(seriesIndex == 10 ? volumeOrZigZag[i] : valuesSeries[seriesIndex][i]);
                CopyTimes(i, volumeList, openTimeLine, closeTimeLine);
            }
        }

        #endregion

        #region caches calculated from another cache

        /// <summary>
        /// Says whether the source cache must load more history before this cache can be calculated;
        /// indexLoad gets the number of source bars to load.
        /// </summary>
        protected bool CacheCalculatingData(interfaces.IDataCacheAccessProvider source, DateTime loadStartTime,
            TimeSpan loadTimePeriod, bool forceDownload, ref int indexLoad)
        {
            if (indexLoad > 0)
            {
                indexLoad = core.data.Periods.GetBaseBarsCount(this.period, source.BasePeriod, indexLoad);
                return forceDownload || source.SeriesLength < indexLoad;
            }
            if (source.SeriesLength == 0)
                return true;
            DateTime end = loadStartTime == DateTime.MaxValue ? new DateTime(source.GetBarOpenTime(source.SeriesLength - 1)) : loadStartTime;
            return forceDownload || source.GetBarOpenTime(0) > (end - loadTimePeriod).Ticks;
        }

        /// <summary>
        /// Calculates this cache's bars from all the bars of the source cache.
        /// </summary>
        protected void CompleteCachingProcess(interfaces.IDataCacheAccessProvider source)
        {
            InstrumentCache sourceCache = source as InstrumentCache;
            if (sourceCache == null)
                return;
            List<List<double>> data = new List<List<double>>();
            List<int> volumes = new List<int>();
            List<long> opens = new List<long>();
            List<long> closes = new List<long>();
            List<List<double>> newData = new List<List<double>>();
            List<int> newVolumes = new List<int>();
            List<long> newOpens = new List<long>();
            List<long> newCloses = new List<long>();
            lock (sourceCache)
            {
                if (sourceCache.SeriesLength > 0)
                    sourceCache.CopySeries(0, sourceCache.SeriesLength - 1, data, volumes, opens, closes, false);
            }
            if (opens.Count > 0)
            {
                if (this.period < 0 && this.period != core.data.Periods.MONTH && this.period != core.data.Periods.YEAR)
                    core.utils.HistoryAssembler.CreateTickIntervalHistory(this.TimeZone, -this.period, ref this.lastTickCount,
                        data[0], volumes, opens, newData, newVolumes, newOpens, newCloses);
                else if (sourceCache.Period == 0)
                    core.utils.HistoryAssembler.CreateBarIntervalHistory(this.TimeZone, this.period, data[0], volumes, opens,
                        newData, newVolumes, newOpens, newCloses);
                else
                    core.utils.HistoryAssembler.CreateBarIntervalHistory(this.TimeZone, this.period, data, volumes, opens,
                        newData, newVolumes, newOpens, newCloses);
            }
            openTimeLine.Clear();
            closeTimeLine.Clear();
            volumeOrZigZag.Clear();
            for (int j = 0; j < valuesSeries.Count; j++)
            {
                valuesSeries[j].Clear();
                if (j < newData.Count)
                    valuesSeries[j].AddRange(newData[j]);
            }
            openTimeLine.AddRange(newOpens);
            closeTimeLine.AddRange(newCloses);
            volumeOrZigZag.AddRange(newVolumes);
            this.isLoadedData = newOpens.Count > 0;
        }

        /// <summary>
        /// The source has new data: a calculated cache rebuilds its bars, then tells its own consumers.
        /// </summary>
        internal void RecalculateConsumers()
        {
            int count, before;
            lock (this)
            {
                before = this.BarsCount;
                if (this.SourceSeries != null && this.SourceSeries[0].DataProvider != null)
                    CompleteCachingProcess(this.SourceSeries[0].DataProvider);
                count = this.BarsCount;
            }
            for (int i = before; i < count; i++)
                OnNextBar(this);
            long time = count > 0 ? this.GetBarOpenTime(count - 1) : 0;
            foreach (interfaces.IDataCacheAccessProvider consumer in this.consumerList.ToArray())
            {
                if (consumer is InstrumentCache) ((InstrumentCache)consumer).RecalculateConsumers();
                else consumer.OnNewSeriesData(this, time);
            }
            if (this.newDataHandler != null) this.newDataHandler(this, EventArgs.Empty);
        }

        #endregion

        protected void __Recalculate(object state)
        {
            interfaces.RecalcArgs args = (interfaces.RecalcArgs)state;
            try
            {
                args.DataProvider.OnLoadingAccomplished(this);
            }
            finally
            {
                args.Complete.Set();
            }
        }
    }

    internal partial class SeriesSourceCache
    {
        /// <summary>
        /// A cache of the given period calculated from the bars (or ticks) of baseCache.
        /// </summary>
        internal SeriesSourceCache(InstrumentCache baseCache, core.data.Instrument instrument, int period,
            interfaces.IDataCacheAccessControl control)
            : base(instrument, period, control)
        {
            this.sourceSeries = new interfaces.SeriesObject[] { new interfaces.SeriesObject(baseCache, 0, control, this) };
            lock (baseCache)
                baseCache.ChildIndicators.Add(this);
            lock (this)
                CompleteCachingProcess(baseCache);
        }
    }
}
