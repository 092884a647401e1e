/*
 * Holds tick or bar history for one instrument and period in parallel arrays: a list of double
 * value series, open and close timelines, and an int volume line, all sharing one bar index.
 * Readers find an index by time and read those arrays, or copy ranges out under the object's lock.
 * LoadData goes through BeginReload, which uses CheckReloadNeed to choose between queuing a
 * background load and answering the callback at once, while ReplaceHistory splices a loaded block
 * into the arrays. Load start, new data, new bars and load completion are forwarded to consumers
 * and then to event subscribers, with __Recalculate running consumers in parallel.
 * SeriesSourceCache reuses the storage but takes its data and progress from the provider of its
 * first source series.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Threading;

namespace Caching
{
    internal partial class InstrumentCache : interfaces.IDataCacheAccessProvider, utils.settings.ISettable, IDisposable
    {
        /// <summary>
        /// Source of the display name, value formatting, point size and the time zone used by the
        /// time conversions.
        /// </summary>
        private core.data.Instrument instrument;
        /// <summary>
        /// Zero selects tick data with bid, ask and median series; any other value selects bar data
        /// with seven series, and many members branch on this test.
        /// </summary>
        private int period;
        private interfaces.IDataCacheAccessControl _control;
        /// <summary>
        /// One array per series, each kept the same length as openTimeLine; the Count of element 0
        /// serves as the bar count everywhere.
        /// </summary>
        private List<core.utils.IDoubleArray> valuesSeries;
        /// <summary>
        /// Open time of each bar in ticks; ReplaceHistory and CheckReloadNeed treat it as
        /// ascending, with element 0 the oldest bar.
        /// </summary>
        private core.utils.ILongArray openTimeLine;
        private core.utils.ILongArray closeTimeLine;
        /// <summary>
        /// Series index 10 maps to this line in every lookup, name and min/max method.
        /// </summary>
        private core.utils.IIntArray volumeOrZigZag;
        /// <summary>
        /// Copied from the history arguments on each successful ReplaceHistory.
        /// </summary>
        private int lastTickCount = 0;
        private string[] seriesNames;
        private string[] shortSeriesNames;
        /// <summary>
        /// Read only under the object's lock through LoadProgressInfo.
        /// </summary>
        private interfaces.LoadProgressInfo loadProgressInfo;
        /// <summary>
        /// True while a background load started by BeginReload is pending; while set, further
        /// requests only add their callbacks to callBackList.
        /// </summary>
        private bool isReloading = false;

        /// <summary>
        /// Dependents that are notified of loads, bars and new data; consumers that are
        /// InstrumentCache instances get different handling in several notifiers.
        /// </summary>
        private List<interfaces.IDataCacheAccessProvider> consumerList = new List<interfaces.IDataCacheAccessProvider>();
        /// <summary>
        /// Bundles of callers waiting for a load, filled by SetCallbackIntoQueue and emptied by
        /// GetCallbackList; both expect the caller to hold the lock.
        /// </summary>
        private List<TimedEvent> callBackList = new List<TimedEvent>();
        /// <summary>
        /// Reset to 0 whenever ReplaceHistory merges new history.
        /// </summary>
        private long lastOpenTime = 0;
        /// <summary>
        /// Set by ReplaceHistory to whether series 0 holds any bars, and reported through IsLoaded.
        /// </summary>
        private bool isLoadedData = false;
        /// <summary>
        /// Backing delegates for the four events below; NextBar, NewSeriesData and LoadingStarted
        /// change theirs under the object's lock.
        /// </summary>
        private EventHandler newBarHandler;
        private EventHandler newDataHandler;
        private EventHandler loadBeginHandler;
        private EventHandler loadingDoneHandler;
        private object tag;

        // Accessor for key instrument praperties
        public core.data.Instrument Instrument
        {
            get
            {
                return this.instrument;
            }
        }

        public int Period
        {
            get
            {
                return this.period;
            }
        }

        /// <summary>
        /// Matches period here; SeriesSourceCache returns the upstream provider's period, which
        /// DisplayName passes to the period name lookup.
        /// </summary>
        public virtual int BasePeriod
        {
            get
            {
                return period;
            }
        }

        #region IDataCacheAccessProvider Members

        /// <summary>
        /// Always false for this cache.
        /// </summary>
        public bool IsRealTime
        {
            get { return false; }
        }

        /// <summary>
        /// Метод возвращает короткое название всего набора данных.
        /// </summary>
        public string InstrumentName
        {
            get { return instrument.ToString(); }
        }

        /// <summary>
        /// Метод возвращает детальное название всего набора данных.
        /// </summary>
        public string DisplayName
        {
            // Uses the invariant culture, so the separator and format do not vary with the user's
            // locale.
            get { return string.Format(CultureInfo.InvariantCulture, "{0}, {1}", instrument, core.data.Periods.GetPeriodName(period, this.BasePeriod)); }
        }

        public string FormatValue(double price)
        {
            return core.data.Instrument.FormatValue(price, this.instrument);
        }

        public double PointSize
        {
            get { return this.instrument.PointSize; }
        }

        /// <summary>
        /// The Kind is reset to Utc whatever it was, so a Local or Unspecified value is treated as
        /// UTC ticks before conversion to the data cache's zone.
        /// </summary>
        public DateTime ToUserTime(DateTime dt)
        {
            // ticks не толерантны к таймзонам
            dt = new DateTime(dt.Ticks, DateTimeKind.Utc);
            return core.utils.Helper.GetLocalTime(dt, core.utils.Helper.GetTimeZone(instrument.DataCache));
        }

        /// <summary>
        /// Mirror of ToUserTime: the ticks are taken as local to the data cache's zone and
        /// converted back to UTC.
        /// </summary>
        public DateTime ToCoreTime(DateTime dt)
        {
            dt = new DateTime(dt.Ticks, DateTimeKind.Local);
            return core.utils.Helper.GetUTCTime(dt, core.utils.Helper.GetTimeZone(instrument.DataCache));
        }

        public TimeZone TimeZone
        {
            get { return core.utils.Helper.GetTimeZone(instrument.DataCache); }
        }

        /// <summary>
        /// Возвращает интерфейс для управления источником данных
        /// </summary>
        public interfaces.IDataCacheAccessControl AccessControl
        {
            get { return this._control; }
        }

        #endregion

        /// <summary>
        /// Every timeline and series array is created with a capacity of 300000. The name arrays
        /// are built parallel to valuesSeries, so name index i describes series i and their Length
        /// sets the valid series indices for the name getters.
        /// </summary>
        internal InstrumentCache(core.data.Instrument instrument, int period, interfaces.IDataCacheAccessControl control)
        {
            this.instrument = instrument;
            this.period = period;
            this._control = control;
            valuesSeries = new List<core.utils.IDoubleArray>();
            openTimeLine = (core.utils.ILongArray)core.utils.Helper.CreateArray(typeof(long), 300000, false);
            closeTimeLine = (core.utils.ILongArray)core.utils.Helper.CreateArray(typeof(long), 300000, false);
            volumeOrZigZag = (core.utils.IIntArray)core.utils.Helper.CreateArray(typeof(int), 300000, false);
            // Tick cache: three series in bid, ask, median order; GetMinMax relies on bid at index
            // 0 and ask at index 1.
            if (period == 0)
            {
                valuesSeries.Add((core.utils.IDoubleArray)core.utils.Helper.CreateArray(typeof(double), 300000, false));
                valuesSeries.Add((core.utils.IDoubleArray)core.utils.Helper.CreateArray(typeof(double), 300000, false));
                valuesSeries.Add((core.utils.IDoubleArray)core.utils.Helper.CreateArray(typeof(double), 300000, false));
                this.shortSeriesNames = new string[]
                {
                    Resources.SeriesName_Bid,
                    Resources.SeriesName_Ask,
                    Resources.SeriesName_Median
                };
                this.seriesNames = new string[]
                {
                    Resources.SeriesName_Bid,
                    Resources.SeriesName_Ask,
                    Resources.SeriesName_Median
                };
            }
            else
            {
                // Bar cache: seven series in open, close, high, low, turning point, turn and
                // current price order; GetMinMax reads high at index 2 and low at index 3.
                valuesSeries.Add((core.utils.IDoubleArray)core.utils.Helper.CreateArray(typeof(double), 300000, false));
                valuesSeries.Add((core.utils.IDoubleArray)core.utils.Helper.CreateArray(typeof(double), 300000, false));
                valuesSeries.Add((core.utils.IDoubleArray)core.utils.Helper.CreateArray(typeof(double), 300000, false));
                valuesSeries.Add((core.utils.IDoubleArray)core.utils.Helper.CreateArray(typeof(double), 300000, false));
                valuesSeries.Add((core.utils.IDoubleArray)core.utils.Helper.CreateArray(typeof(double), 300000, false));
                valuesSeries.Add((core.utils.IDoubleArray)core.utils.Helper.CreateArray(typeof(double), 300000, false));
                valuesSeries.Add((core.utils.IDoubleArray)core.utils.Helper.CreateArray(typeof(double), 300000, false));
                this.shortSeriesNames = new string[]
                {
                    Resources.SeriesName_Open,
                    Resources.SeriesName_Close,
                    Resources.SeriesName_High,
                    Resources.SeriesName_Low,
                    Resources.SeriesName_TurningPoint,
                    Resources.SeriesName_Turn,
                    Resources.SeriesName_CurrentPrice
                };
                this.seriesNames = new string[]
                {
                    Resources.SeriesName_Open_lb,
                    Resources.SeriesName_Close_lb,
                    Resources.SeriesName_High_lb,
                    Resources.SeriesName_Low_lb,
                    Resources.SeriesName_TurningPoint_lb,
                    Resources.SeriesName_Turn_lb,
                    Resources.SeriesName_CurrentPrice_lb
                };
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Holds nothing that needs releasing, so this does nothing.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion

        #region DataCacheAccessProvider Members		

        public interfaces.DataType DataType
        {
            get
            {
                // Follows the same period test as the constructor: non-zero means bars, zero means
                // ticks.
                if (period != 0)
                    return interfaces.DataType.OHLC;
                else
                    return interfaces.DataType.Tic;
            }
        }

        public bool IsPaused
        {
            // Pausing is not supported; reads are always false and writes are ignored.
            get { return false; }

            set { }
        }

        public override string ToString()
        {
            return instrument.ToString();
        }

        public string GetSeriesDescr(int indexSeries)
        {
            // Returns an empty description for every index, valid or not.
            return "";
        }

        public string GetSeriesName(int indexSeries)
        {
            // Valid indices are 0 up to the number of series minus 1, plus 10 for volume; for a
            // tick cache 0, 1, 2 and 10 resolve and 3 throws ArgumentException.
            if (indexSeries >= 0 && indexSeries < this.seriesNames.Length) return this.seriesNames[indexSeries];
            if (indexSeries == 10) return Resources.SeriesName_Volume;
            throw new ArgumentException(String.Format(Resources.SeriesOrdinal_R_idx_NotSupPrs, ToString(), indexSeries));
        }

        public string GetSeriesShortName(int indexSeries)
        {
            // Same index rules as GetSeriesName, using the short names and the short volume name.
            if (indexSeries >= 0 && indexSeries < this.shortSeriesNames.Length) return this.shortSeriesNames[indexSeries];
            if (indexSeries == 10) return Resources.SeriesName_Vol;
            throw new ArgumentException(String.Format(Resources.SeriesOrdinal_R_idx_NotSupPrs, ToString(), indexSeries));
        }

        public int GetSeriesStyle(int indexSeries)
        {
            // Style depends only on the data type: 2 for bars, 3 for ticks, regardless of the
            // series index.
            if (period != 0)
                return 2;
            return 3;
        }

        public Color GetSeriesColor(int indexSeries)
        {
            return Color.Transparent;
        }

        public double GetSeriesValue(DateTime dateTime, int indexSeries)
        {
            int indexDateTime = -1;
            // Tick and bar caches use different lookup helpers; a result of -1 means no bar
            // matches the time, and the method returns NaN.
            if (this.period == 0) indexDateTime = core.utils.Helper.FindBarIntervalTick(this, dateTime.Ticks, true, true);
            else indexDateTime = core.utils.Helper.FindBarInterval(this, dateTime.Ticks, false, false);
            if (indexDateTime != -1)
            {
                // An index outside the series and other than 10 also yields NaN; volume values are
                // int and widen to double.
                if (indexSeries >= 0 && indexSeries < this.valuesSeries.Count) return valuesSeries[indexSeries][indexDateTime];
                if (indexSeries == 10) return this.volumeOrZigZag[indexDateTime];
            }
            return double.NaN;
        }

        public double GetSeriesValue(int indexDateTime, int indexSeries)
        {
            // The bar index is not range checked here, so an out-of-range value fails in the array
            // indexer rather than returning NaN.
            if (indexSeries >= 0 && indexSeries < this.valuesSeries.Count)
                return valuesSeries[indexSeries][indexDateTime];
            if (indexSeries == 10) return this.volumeOrZigZag[indexDateTime];
            return double.NaN;
        }

        public DateTime GetSeriesDateTime(int indexDateTime)
        {
            long openTime = this.GetBarOpenTime(indexDateTime);
            // An open time of 0 or less is reported as DateTime.MinValue rather than as a date.
            if (openTime > 0)
                return new DateTime(openTime);
            return DateTime.MinValue;
        }

        public int GetIndexOfDateTime(ref DateTime dateTime, bool alignLeft)
        {
            int indexDateTime = -1;
            // The bar lookup passes true as its third flag here, whereas GetSeriesValue passes
            // false, so the two can resolve the same time differently.
            if (this.period == 0) indexDateTime = core.utils.Helper.FindBarIntervalTick(this, dateTime.Ticks, true, alignLeft);
            else indexDateTime = core.utils.Helper.FindBarInterval(this, dateTime.Ticks, true, alignLeft);
            if (indexDateTime != -1)
            {
                // The caller's time is snapped to the open time of the matched bar; on a miss it
                // becomes DateTime.MinValue and -1 is returned.
                dateTime = new DateTime(this.openTimeLine[indexDateTime]);
                return indexDateTime;
            }
            dateTime = DateTime.MinValue;
            return -1;
        }

        public long GetBarOpenTime(int index)
        {
            return this.openTimeLine[index];
        }

        public long GetBarCloseTime(int index)
        {
            return this.closeTimeLine[index];
        }

        /// <summary>
        /// Both counts read the length of series 0, so they are always equal here.
        /// </summary>
        public int BarsCount
        {
            get { return valuesSeries[0].Count; }
        }

        public int TotalBars
        {
            get { return valuesSeries[0].Count; }
        }

        public int ExpectedSeriesCount
        {
            get
            {
                // Reports 7 for bar caches and 2 for tick caches.
                if (period != 0)
                    return 7;
                else
                    return 2;
            }
        }

        #region Functions needed for CDI

        public double GetLastSeriesValue(int indexSeries, out int indexDateTime)
        {
            // The array finds its own last value and index; for volume a result index of -1 falls
            // through to NaN, and unknown series indices return -1 with NaN.
            if (indexSeries >= 0 && indexSeries < this.valuesSeries.Count)
                return valuesSeries[indexSeries].GetLastSeriesValue(out indexDateTime);
            if (indexSeries == 10)
            {
                double res = this.volumeOrZigZag.GetLastSeriesValue(out indexDateTime);
                if (indexDateTime != -1)
                    return res;
            }
            indexDateTime = -1;
            return double.NaN;
        }

        public object Source
        {
            // The cache is its own source.
            get { return this; }
        }

        #endregion

        #region functions of IOFeeder interface

        /// <summary>
        /// Nothing to synchronize, so the call does nothing.
        /// </summary>
        public void SynchronizeSource()
        {
        }

        #endregion

        public void GetMinMax(out double min, out double max, int from, int count)
        {
            // The range is [from, from + count) clipped to the bar count; from is not checked
            // against zero. For example from 90, count 20 with 100 bars scans 90 to 99.
            int indexEnd = from + count;
            if (indexEnd > this.valuesSeries[0].Count) indexEnd = this.valuesSeries[0].Count;

            // Min starts at double.MaxValue and max at 0, so non-positive prices never set the
            // min, and an all non-positive range reports max 0.
            double dblMin = double.MaxValue;
            double dblMax = 0;
            if (this.period == 0)
            {
                for (int i = from; i < indexEnd; i++)
                {
                    // Index 1 is ask and 0 is bid. When both are positive the smaller sets the
                    // min; otherwise whichever is positive is used. For example bid 1.10, ask 1.12
                    // gives min 1.10, and bid 0 with ask 1.12 gives min 1.12.
                    double aValue = valuesSeries[1][i];
                    double bValue = valuesSeries[0][i];
                    double maxValue = utils.Utils.Max(aValue, bValue);
                    if (maxValue > dblMax)
                        dblMax = maxValue;
                    if (aValue > 0 && bValue > 0)
                    {
                        double minValue = Math.Min(aValue, bValue);
                        if (minValue < dblMin)
                            dblMin = minValue;
                    }
                    else if (aValue > 0 && aValue < dblMin) dblMin = aValue;
                    else if (bValue > 0 && bValue < dblMin) dblMin = bValue;
                }
            }
            else
            {
                for (int i = from; i < indexEnd; i++)
                {
                    // Bars use high for the max and low for the min, and skip lows of zero or
                    // below.
                    double highValue = valuesSeries[2][i];
                    double lowValue = valuesSeries[3][i];
                    if (highValue > dblMax) dblMax = highValue;
                    if (lowValue < dblMin && lowValue > 0) dblMin = lowValue;
                }
            }
            // If nothing positive was found, the min is still double.MaxValue, which exceeds
            // float.MaxValue, so 0 is reported instead.
            min = (dblMin > float.MaxValue) ? 0 : dblMin;
            max = dblMax;
        }

        /// <summary>
        /// Same scan as the two-output overload, also tracking the largest volume, which starts at
        /// 0 so negative volumes never count.
        /// </summary>
        public void GetMinMax(out double min, out double max, out double maxVolume, int from, int count)
        {
            int indexEnd = from + count;
            if (indexEnd > this.valuesSeries[0].Count) indexEnd = this.valuesSeries[0].Count;

            double dblMin = double.MaxValue;
            double dblMax = 0;
            int vMax = 0;
            if (this.period == 0)
            {
                for (int i = from; i < indexEnd; i++)
                {
                    double aValue = valuesSeries[1][i];
                    double bValue = valuesSeries[0][i];
                    int volume = volumeOrZigZag[i];
                    double maxValue = utils.Utils.Max(aValue, bValue);
                    if (maxValue > dblMax)
                        dblMax = maxValue;
                    if (aValue > 0 && bValue > 0)
                    {
                        double minValue = Math.Min(aValue, bValue);
                        if (minValue < dblMin)
                            dblMin = minValue;
                    }
                    else if (aValue > 0 && aValue < dblMin) dblMin = aValue;
                    else if (bValue > 0 && bValue < dblMin) dblMin = bValue;
                    if (volume > vMax) vMax = volume;
                }
            }
            else
            {
                for (int i = from; i < indexEnd; i++)
                {
                    double highValue = valuesSeries[2][i];
                    double lowValue = valuesSeries[3][i];
                    int volume = volumeOrZigZag[i];
                    if (highValue > dblMax) dblMax = highValue;
                    if (lowValue < dblMin && lowValue > 0) dblMin = lowValue;
                    if (volume > vMax) vMax = volume;
                }
            }
            min = (dblMin > float.MaxValue) ? 0 : dblMin;
            max = dblMax;
            maxVolume = vMax;
        }

        /// <summary>
        /// Scans one series, or volume for index 10, counting only positive values; an unknown
        /// index scans nothing and returns min 0 and max 0.
        /// </summary>
        public void GetMinMax(out double min, out double max, int from, int count, int indexSeries)
        {
            int indexEnd = from + count;
            if (indexEnd > this.valuesSeries[0].Count) indexEnd = this.valuesSeries[0].Count;

            double dblMin = double.MaxValue;
            double dblMax = 0;
            if (indexSeries == 10)
            {
                for (int i = from; i < indexEnd; i++)
                {
                    int value = this.volumeOrZigZag[i];
                    if (value > 0)
                    {
                        if (value > dblMax) dblMax = value;
                        if (value < dblMin) dblMin = value;
                    }
                }
            }
            else if (indexSeries >= 0 && indexSeries < this.valuesSeries.Count)
            {
                for (int i = from; i < indexEnd; i++)
                {
                    double value = this.valuesSeries[indexSeries][i];
                    if (value > 0)
                    {
                        if (value > dblMax) dblMax = value;
                        if (value < dblMin) dblMin = value;
                    }
                }
            }
            min = (dblMin > float.MaxValue) ? 0 : dblMin;
            max = dblMax;
        }

        #endregion

        /// <summary>
        /// Virtual so SeriesSourceCache can report its upstream provider's progress instead.
        /// </summary>
        public virtual interfaces.ILoadProgressInfo LoadProgressInfo
        {
            get
            {
                lock (this)
                    return this.loadProgressInfo;
            }
        }

        // Важно: metod is protected! Not thread safe
        protected bool CheckReloadNeed(DateTime loadStartTime, TimeSpan loadTimePeriod, int count, bool forceDownload)
        {
            // load from begin
            bool isReloadNeeded = forceDownload || this.valuesSeries[0].Count == 0;
            // A reload is needed when forced or when nothing is held. Otherwise a count request
            // checks that enough bars exist, and a time request checks that the held range covers
            // the window.
            if (!isReloadNeeded)
            {
                // we should discover right time lenth for last interval
                if (count > 0)
                {
                    // DateTime.MaxValue means counting back from the newest bar, so a reload is
                    // needed only when more bars are asked for than are held.
                    if (loadStartTime == DateTime.MaxValue) isReloadNeeded = count > this.openTimeLine.Count;
                    else
                    {
                        // A miss returns -1, which always forces a reload. For example, a start at
                        // index 50 with count 50 gives 0, which reloads, while count 49 gives 1,
                        // which does not.
                        int i = this.GetIndexOfDateTime(ref loadStartTime, true);
                        isReloadNeeded = i - count <= 0;
                    }
                }
                else
                {
                    // DateTime.MaxValue as a start means the window ends at the newest held bar.
                    if (loadStartTime == DateTime.MaxValue) loadStartTime = new DateTime(this.openTimeLine[this.openTimeLine.Count - 1]);

                    // The window runs backward in time from loadStartTime by loadTimePeriod; a
                    // reload is needed if the oldest bar is later than the window start or the
                    // newest bar is earlier than loadStartTime.
                    DateTime loadEndTime = loadStartTime - loadTimePeriod;
                    isReloadNeeded = (openTimeLine[0] > loadEndTime.Ticks) || (openTimeLine.LastValue < loadStartTime.Ticks);
                }
            }
            return isReloadNeeded;
        }

        // Подготовка к перезагрузке: добавляет в очередь callback и запускает перезагрузку
        protected virtual void BeginReload(DateTime startTime, TimeSpan loadTimePeriod, int count, bool forceDownload, EventHandler callBack)
        {
            // The flag test, the need check and the queue update happen under one lock so two
            // callers cannot both start a load.
            lock (this)
            {
                if (!this.isReloading)
                {
                    this.isReloading = true;
                    // The bundle carries the request to LoadDataThreadStart on a separate thread,
                    // and isReloading stays true after this method returns.
                    if (CheckReloadNeed(startTime, loadTimePeriod, count, forceDownload))
                    {
                        TimedEvent newBundle = SetCallbackIntoQueue(startTime, loadTimePeriod, count, callBack);
                        utils.SeparateThread.QueueUserWorkItem(new WaitCallback(LoadDataThreadStart), newBundle);
                    }
                    else
                    {
                        // No load is needed, so the flag is cleared and the callback runs at once
                        // on the calling thread, still inside the lock, with count-based arguments
                        // when count is positive and period-based ones otherwise.
                        this.isReloading = false;
                        if (callBack != null)
                        {
                            if (count > 0) callBack(this, new core.interfaces.HistoryArgs(startTime, count));
                            else callBack(this, new core.interfaces.HistoryArgs(startTime, loadTimePeriod));
                        }
                    }
                }
                else
                {
                    // A load is already running, so only the callback is queued; it waits in
                    // callBackList until the queue is drained through GetCallbackList.
                    SetCallbackIntoQueue(startTime, loadTimePeriod, count, callBack);                
                }
            }
        }

        // Copying fields from args to local fields. Important: not thread safe!
        protected void ReplaceHistory(core.interfaces.GetHistoryArgs getHistoryArgs)
        {
            // Splices a loaded block over the held history: held bars strictly before the block's
            // first open time, then the whole block, then held bars strictly after its last open
            // time. Held bars inside the block's range are dropped. For example, held opens 1 to
            // 10 and a block 5 to 7 give 1 to 4, the new 5 to 7, then 8 to 10.
            this.isLoadedData = false;
            // A null data array or an empty timeline leaves the arrays untouched; isLoadedData is
            // still recomputed from what is held.
            if (getHistoryArgs.DataArray != null && getHistoryArgs.OpenTimeLine.Count > 0)
            {
                long startTime = getHistoryArgs.OpenTimeLine[0];
                long endTime = getHistoryArgs.OpenTimeLine[getHistoryArgs.OpenTimeLine.Count - 1];
                List<long> newOpenTimes = new List<long>(getHistoryArgs.OpenTimeLine.Count);
                List<long> newCloseTimes = new List<long>(getHistoryArgs.OpenTimeLine.Count);
                List<List<double>> newData = new List<List<double>>();
                for (int i = 0; i < getHistoryArgs.DataArray.Count; i++)
                {
                    // One list per incoming series; the refill below indexes these by valuesSeries
                    // position, so the block must carry exactly as many series as valuesSeries.
                    newData.Add(new List<double>(getHistoryArgs.OpenTimeLine.Count));
                }
                List<int> volOrZig = new List<int>(getHistoryArgs.OpenTimeLine.Count);
                // copy initial data
                if (openTimeLine.Count > 0 && startTime >= openTimeLine[0])
                {
                    for (int i = 0; i < openTimeLine.Count && openTimeLine[i] < startTime; i++)
                    {
                        newOpenTimes.Add(openTimeLine[i]);
                        newCloseTimes.Add(closeTimeLine[i]);
                        for (int j = 0; j < newData.Count; j++)
                            newData[j].Add(valuesSeries[j][i]);
                        volOrZig.Add(volumeOrZigZag[i]);
                    }
                }
                // copy loaded data in the middle
                newOpenTimes.AddRange(getHistoryArgs.OpenTimeLine);
                newCloseTimes.AddRange(getHistoryArgs.CloseTimeLine);
                for (int k = 0; k < newData.Count; k++)
                    newData[k].AddRange(getHistoryArgs.DataArray[k]);
                volOrZig.AddRange(getHistoryArgs.VolumeLine);
                // copy final data
                int counter = openTimeLine.Count - 1;
                // Walks back from the newest held bar while open times are later than the block's
                // end; the increment leaves counter at the first bar after the block.
                for (; counter >= 0 && openTimeLine[counter] > endTime; counter--) ;
                counter++;
                for (; counter < openTimeLine.Count; counter++)
                {
                    newOpenTimes.Add(openTimeLine[counter]);
                    newCloseTimes.Add(closeTimeLine[counter]);
                    volOrZig.Add(volumeOrZigZag[counter]);
                    for (int i = 0; i < getHistoryArgs.DataArray.Count; i++)
                        newData[i].Add(valuesSeries[i][counter]);
                }
                // Replace all calues by new values
                openTimeLine.Clear();
                closeTimeLine.Clear();
                volumeOrZigZag.Clear();
                for (int j = 0; j < valuesSeries.Count; j++) valuesSeries[j].Clear();
                openTimeLine.AddRange(newOpenTimes);
                closeTimeLine.AddRange(newCloseTimes);
                volumeOrZigZag.AddRange(volOrZig);
                for (int i = 0; i < valuesSeries.Count; i++)
                    valuesSeries[i].AddRange(newData[i]);
                // lastTickCount is taken from the block, and lastOpenTime is reset because the
                // newest bar may have changed.
                this.lastTickCount = getHistoryArgs.LastTickCount;
                this.lastOpenTime = 0;
            }

            isLoadedData = this.valuesSeries[0].Count == 0 ? false : true;
        }

        // создать новый бандл с заданными параметрами и представлением и поместить его в очередь вызовов[этот код не тред-сэйф]
        protected TimedEvent SetCallbackIntoQueue(DateTime startTime, TimeSpan loadTimePeriod, int count, EventHandler callBack)
        {
            // The bundle is built by count when count is positive, otherwise by time period. It is
            // always returned so BeginReload can hand it to the worker thread, but it is queued
            // only when there is a callback to call.
            TimedEvent newBundle = null;
            if (count > 0)
                newBundle = new TimedEvent(callBack, new core.interfaces.HistoryArgs(startTime, count), startTime, count);
            else
                newBundle = new TimedEvent(callBack, new core.interfaces.HistoryArgs(startTime, loadTimePeriod), startTime, loadTimePeriod);
            if (callBack != null)
                callBackList.Add(newBundle);
            return newBundle;
        }

        // Извлечение бандлов из очереди: 
        // 1 если в очереди было хоть что-то, то структура бандлов перевыделается и метод возвращает сформированный, старый список.
        // 2 если в очереди не было ни одного callback возвращает null.
        protected List<TimedEvent> GetCallbackList()
        {
            // Returns a separate list so callers can run the callbacks after leaving the lock, as
            // SeriesSourceCache.OnLoadingAccomplished does.
            List<TimedEvent> res = null;
            if (this.callBackList.Count > 0)
            {
                res = new List<TimedEvent>();
                res.AddRange(this.callBackList);
                this.callBackList.Clear();
            }
            return res;
        }

        protected internal virtual void ResetLoading()
        {
            // The base version changes no state of its own; it only passes the reset to consumers
            // that are InstrumentCache instances, and the SeriesSourceCache override clears its
            // flag.
            for (int i = 0; i < this.consumerList.Count; i++)
            {
                InstrumentCache instrumentResource = this.consumerList[i] as InstrumentCache;
                if (instrumentResource != null) instrumentResource.ResetLoading();
            }
        }

        #region ICloneable Members

        public ICloneable Settings
        {
            // No settings are exposed: the getter returns null and the setter ignores its value.
            get { return null; }
            set { }
        }

        #endregion

        public bool IsLoaded
        {
            get
            {
                bool waitLoad = false;
                try
                {
                    // TryEnter never blocks, so while another thread holds the lock this reports
                    // false even if data is already held.
                    waitLoad = Monitor.TryEnter(this);
                    if (waitLoad) return this.isLoadedData;
                    return false;
                }
                finally
                {
                    if (waitLoad) Monitor.Exit(this);
                }
            }
        }

        #region IDataProvider methods
        /// <summary>
        /// Without progress info there is nothing to cancel.
        /// </summary>
        public virtual void CancelLoadData()
        {
            interfaces.ILoadProgressInfo lp = this.LoadProgressInfo;
            if (lp != null) lp.CancelLoad();
        }

        /// <summary>
        /// Reports 0 when no progress info is available.
        /// </summary>
        public virtual double GetLoadingDataPercent()
        {
            interfaces.ILoadProgressInfo lp = this.LoadProgressInfo;
            if (lp != null) return lp.PercentLoaded;
            return 0;
        }

        /// <summary>
        /// A forced download first notifies consumers and subscribers that loading starts; a count
        /// of -1 selects the time-period path in BeginReload.
        /// </summary>
        public virtual void LoadData(DateTime startTime, TimeSpan loadTimePeriod, bool forceDownload, EventHandler loadingAccomplished)
        {
            if (forceDownload) OnLoadingStart(this);
            BeginReload(startTime, loadTimePeriod, -1, forceDownload, loadingAccomplished);
        }

        /// <summary>
        /// TimeSpan.MinValue is passed as the period, so count must be positive; with zero or less
        /// the period path runs with that value.
        /// </summary>
        public virtual void LoadData(DateTime startTime, int count, bool forceDownload, EventHandler loadingAccomplished)
        {
            if (forceDownload) OnLoadingStart(this);
            BeginReload(startTime, TimeSpan.MinValue, count, forceDownload, loadingAccomplished);
        }

        #endregion


        #region IDataObtainer methods

        /// <summary>
        /// Holding the lock keeps the index range and the copy consistent with one state of the
        /// arrays; nothing is copied when CheckIndicesToCopy fails.
        /// </summary>
        public void GetSeries(List<List<double>> dataList, List<int> volumeList, List<long> openTimeLine, List<long> closeTimeLine, DateTime startTime, TimeSpan timePeriod, bool reversed)
        {
            int indexBegin; int indexEnd;
            lock (this)
            {
                if (CheckIndicesToCopy(startTime, timePeriod, out indexBegin, out indexEnd))
                    CopySeries(indexBegin, indexEnd, dataList, volumeList, openTimeLine, closeTimeLine, reversed);
            }
        }

        /// <summary>
        /// Same as the period overload, with the range given as a bar count from startTime.
        /// </summary>
        public void GetSeries(List<List<double>> dataList, List<int> volumeList, List<long> openTimeLine, List<long> closeTimeLine, DateTime startTime, int barsCount, bool reversed)
        {
            int indexBegin; int indexEnd;
            lock (this)
            {
                if (CheckIndicesToCopy(startTime, barsCount, out indexBegin, out indexEnd))
                    CopySeries(indexBegin, indexEnd, dataList, volumeList, openTimeLine, closeTimeLine, reversed);
            }
        }

        /// <summary>
        /// Copies a single series, chosen by seriesIndex, together with the volume and time lines
        /// for the matched range.
        /// </summary>
        public void CopyTo(List<double> seriesList, int seriesIndex, List<int> volumeList, List<long> openTimeLine, List<long> closeTimeLine, DateTime startTime, int barsCount, bool reversed)
        {
            int indexBegin; int indexEnd;
            lock (this)
            {
                if (CheckIndicesToCopy(startTime, barsCount, out indexBegin, out indexEnd))
                    CopySeries(indexBegin, indexEnd, seriesIndex, seriesList, volumeList, openTimeLine, closeTimeLine, reversed);
            }
        }

        /// <summary>
        /// Single-series copy with the range given as a time period from startTime.
        /// </summary>
        public void CopyTo(List<double> seriesList, int seriesIndex, List<int> volumeList, List<long> openTimeLine, List<long> closeTimeLine, DateTime startTime, TimeSpan timePeriod, bool reversed)
        {
            int indexBegin; int indexEnd;
            lock (this)
            {
                if (CheckIndicesToCopy(startTime, timePeriod, out indexBegin, out indexEnd))
                    CopySeries(indexBegin, indexEnd, seriesIndex, seriesList, volumeList, openTimeLine, closeTimeLine, reversed);
            }
        }

        /// <summary>
        /// Copies nothing and returns at once if another thread holds the lock, leaving the
        /// caller's lists unchanged, the same as when no range matches.
        /// </summary>
        public void TryCopyTo(List<double> seriesList, int seriesIndex, List<int> volumeList, List<long> openTimeLine, List<long> closeTimeLine, DateTime startTime, int barsCount, bool reversed)
        {
            bool waitLock = false;
            try
            {
                waitLock = System.Threading.Monitor.TryEnter(this);
                if (waitLock) // atomic work
                {
                    int indexBegin; int indexEnd;
                    if (CheckIndicesToCopy(startTime, barsCount, out indexBegin, out indexEnd))
                        CopySeries(indexBegin, indexEnd, seriesIndex, seriesList, volumeList, openTimeLine, closeTimeLine, reversed);
                }
            }
            finally
            {
                if (waitLock)
                    System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Non-blocking variant of the period-based CopyTo, with the same skip when the lock is
        /// busy.
        /// </summary>
        public void TryCopyTo(List<double> seriesList, int seriesIndex, List<int> volumeList, List<long> openTimeLine, List<long> closeTimeLine, DateTime startTime, TimeSpan timePeriod, bool reversed)
        {
            bool waitLock = false;
            try
            {
                waitLock = System.Threading.Monitor.TryEnter(this);
                if (waitLock) // atomic work
                {
                    int indexBegin; int indexEnd;
                    if (CheckIndicesToCopy(startTime, timePeriod, out indexBegin, out indexEnd))
                        CopySeries(indexBegin, indexEnd, seriesIndex, seriesList, volumeList, openTimeLine, closeTimeLine, reversed);
                }
            }
            finally
            {
                if (waitLock)
                    System.Threading.Monitor.Exit(this);
            }
        }



        #endregion

        /// <summary>
        /// The Synchronized attribute makes add and remove take the lock on this instance, so
        /// subscribing waits while a load holds it.
        /// </summary>
        public event EventHandler NextBar
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.newBarHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.newBarHandler -= value;
            }
        }

        /// <summary>
        /// Consumers that are InstrumentCache instances are skipped; the rest are told of the new
        /// bar with this cache as sender, then local subscribers are raised. The sender argument is
        /// not used.
        /// </summary>
        public void OnNextBar(interfaces.IDataCacheAccessProvider sender)
        {
            foreach (interfaces.IDataCacheAccessProvider cacheConsumer in this.consumerList)
            {
                if (cacheConsumer is InstrumentCache) continue; // do not act with InstrumentCache;
                cacheConsumer.OnNextBar(this);
            }
            if (this.newBarHandler != null) this.newBarHandler(this, EventArgs.Empty);
        }

        public event EventHandler NewSeriesData
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.newDataHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.newDataHandler -= value;
            }
        }

        /// <summary>
        /// InstrumentCache consumers recalculate their own consumers instead of receiving the time
        /// point; the other consumers get it forwarded.
        /// </summary>
        public void OnNewSeriesData(interfaces.IDataCacheAccessProvider sender, long timePoint)
        {
            foreach (interfaces.IDataCacheAccessProvider cacheConsumer in this.consumerList)
            {
                if (cacheConsumer is InstrumentCache) ((InstrumentCache)cacheConsumer).RecalculateConsumers();
                else cacheConsumer.OnNewSeriesData(this, timePoint);
            }
            if (this.newDataHandler != null) this.newDataHandler(this, EventArgs.Empty);
        }

        public event EventHandler LoadingStarted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.loadBeginHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.loadBeginHandler -= value;
            }
        }

        /// <summary>
        /// Unlike OnNextBar, every consumer is notified here, including InstrumentCache instances,
        /// before local subscribers.
        /// </summary>
        public virtual void OnLoadingStart(interfaces.IDataCacheAccessProvider sender)
        {
            for (int i = 0; i < this.consumerList.Count; i++)
                this.consumerList[i].OnLoadingStart(this);
            if (this.loadBeginHandler != null)
                this.loadBeginHandler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Unlike the other events, these accessors take no lock; removal is skipped when no
        /// handler is attached.
        /// </summary>
        public event EventHandler LoadingAccomplished
        {
            add
            {
                this.loadingDoneHandler += value;
            }
            remove
            {
                if (this.loadingDoneHandler != null)
                    this.loadingDoneHandler -= value;
            }
        }

        /// <summary>
        /// Consumers are recalculated first, and subscribers hear of completion only after the
        /// recalculation has finished.
        /// </summary>
        public virtual void OnLoadingAccomplished(interfaces.IDataCacheAccessProvider sender)
        {
            this.__Recalculate();            
            this.__OnLoadingAccomplished();
        }

        protected void __OnLoadingAccomplished()
        {
            if (this.loadingDoneHandler != null)
                this.loadingDoneHandler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Consumers from index 1 onward are each queued to a separate thread with their own
        /// RecalcArgs, consumer 0 runs on the calling thread, and the method then blocks until
        /// every queued item signals Complete. With three consumers, 1 and 2 run in the background,
        /// 0 runs here, and then two waits follow.
        /// </summary>
        protected void __Recalculate()
        {
            List<interfaces.RecalcArgs> recalcList = new List<interfaces.RecalcArgs>();
            for (int i = 1; i < this.consumerList.Count; i++) // start from the second element
            {
                interfaces.RecalcArgs recalcArgs = new interfaces.RecalcArgs(this.consumerList[i]);
                recalcList.Add(recalcArgs);
                utils.SeparateThread.QueueUserWorkItem(new WaitCallback(this.__Recalculate), recalcArgs);
            }
            if (this.consumerList.Count > 0)
                this.consumerList[0].OnLoadingAccomplished(this); // start embeded recalculate directly

            foreach (interfaces.RecalcArgs ra in recalcList) // wait rest
                ra.Complete.WaitOne();
        }

        /// <summary>
        /// Public entry to the same blocking recalculation of consumers.
        /// </summary>
        public void Recalculate()
        {
            this.__Recalculate();
        }

        // dependency resolution
        public List<interfaces.IDataCacheAccessProvider> Providers
        {
            // Returns the live consumer list rather than a copy, so changes made through it change
            // who gets notified.
            get
            {
                return this.consumerList;
            }
        }
        /// <summary>
        /// The base cache has no source series; SeriesSourceCache returns its own array.
        /// </summary>
        public virtual interfaces.SeriesObject[] SourceSeries
        {
            // must be override in all calculation series
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Accepts no data provider and reports any settings as not applicable.
        /// </summary>
        public void SetDataProvider(int index, interfaces.SeriesObject newSeries) { }
        public bool CheckSettings(ICloneable settings)
        {
            return false;
        }

        #region IDataCacheAccessProvider Members(add. 2005 version)

        /// <summary>
        /// Defaults for the extra series attributes: width 0, no hint text, an empty node color and
        /// no stepping.
        /// </summary>
        public int GetSeriesWidth(int indexSeries)
        {
            return 0;
        }

        public string GetSeriesHintTip(DateTime dateTime, int indexSeries)
        {
            return null;
        }

        public Color GetSeriesNodeColor(int indexDateTime, int indexSeries)
        {
            return Color.Empty;
        }

        public bool IsStepped
        {
            get { return false; }
        }

        public object Tag
        {
            // A free slot for callers; the cache never reads it.
            get { return this.tag; }
            set { this.tag = value; }
        }
        #endregion

        #region IDataCacheAccessProvider Members(Gen2.0 version)

        /// <summary>
        /// No offsets or multipliers are supported: offsets read 0, multipliers read 1 and setters
        /// ignore their values.
        /// </summary>
        public int DefaultOffset
        {
            get { return 0; }
        }

        public int GetOffset(int seriesIndex)
        {
            return 0;
        }

        public void SetOffset(int seriesIndex, int value) { }

        public double GetMultiplier(int seriesIndex)
        {
            return 1;
        }

        public void SetMultiplier(int seriesIndex, double value) { }
        #endregion
    }

    internal partial class SeriesSourceCache : InstrumentCache
    {
        /// <summary>
        /// Element 0's data provider is the upstream cache that this class loads through and
        /// reports progress and base period from.
        /// </summary>
        private interfaces.SeriesObject[] sourceSeries;
        /// <summary>
        /// Separate from the base class's private flag of the same name; this class's reload, reset
        /// and completion code use only this one.
        /// </summary>
        private bool isReloading;

        public override interfaces.SeriesObject[] SourceSeries
        {
            get
            {
                return this.sourceSeries;
            }
        }

        /// <summary>
        /// Cancelling and progress are forwarded to the upstream provider.
        /// </summary>
        public override void CancelLoadData()
        {
            this.sourceSeries[0].DataProvider.CancelLoadData();
        }

        public override double GetLoadingDataPercent()
        {
            return this.sourceSeries[0].DataProvider.GetLoadingDataPercent();
        }

        public override interfaces.ILoadProgressInfo LoadProgressInfo
        {
            get
            {
                // The upstream provider is cast to InstrumentCache, so any other provider type
                // raises an InvalidCastException here.
                return ((InstrumentCache)this.sourceSeries[0].DataProvider).LoadProgressInfo;
            }
        }

        public override int BasePeriod
        {
            get
            {
                // Reports the upstream period, so DisplayName builds the period name relative to
                // the source.
                return this.sourceSeries[0].DataProvider.Period;
            }
        }

        protected internal override void ResetLoading()
        {
            // Clears only this cache's flag under the lock and does not pass the reset on to
            // consumers.
            lock (this)
                isReloading = false;
        }

        /// <summary>
        /// Same gating as the base, but instead of starting a worker it may ask the upstream
        /// provider to load and then waits for completion.
        /// </summary>
        protected override void BeginReload(DateTime loadStartTime, TimeSpan loadTimePeriod, int count, bool forceDownload, EventHandler callBack)
        {
            lock (this)
            {
                if (!this.isReloading)
                {
                    this.isReloading = true;
                    if (CheckReloadNeed(loadStartTime, loadTimePeriod, count, forceDownload))
                    {
                        interfaces.IDataCacheAccessProvider sourceCacheProvider = this.SourceSeries[0].DataProvider;
                        // Starts as the requested count; CacheCalculatingData may change it
                        // through ref, and the count path passes the changed value upstream.
                        int indexLoad = count;
                        if (CacheCalculatingData(
                            sourceCacheProvider, loadStartTime, loadTimePeriod, forceDownload, ref indexLoad))
                        {
                            // The upstream load is started without a callback, so this cache's
                            // callback waits in the queue and the flag stays set until
                            // OnLoadingAccomplished or ResetLoading clears it.
                            SetCallbackIntoQueue(loadStartTime, loadTimePeriod, count, callBack);
                            if (count > 0)
                                sourceCacheProvider.LoadData(loadStartTime, indexLoad, true, null);
                            else
                                sourceCacheProvider.LoadData(loadStartTime, loadTimePeriod, true, null);
                        }
                        else
                        {
                            // The upstream needs no load, so caching is completed now, the flag is
                            // cleared and the callback runs on the calling thread.
                            CompleteCachingProcess(sourceCacheProvider);
                            this.isReloading = false;
                            if (callBack != null)
                            {
                                if (count > 0) callBack(this, new core.interfaces.HistoryArgs(loadStartTime, count));
                                else callBack(this, new core.interfaces.HistoryArgs(loadStartTime, loadTimePeriod));
                            }
                        }
                    }
                    else
                    {
                        // The held data already covers the request, so the caller is answered at
                        // once.
                        this.isReloading = false;
                        if (callBack != null)
                        {
                            if (count > 0) callBack(this, new core.interfaces.HistoryArgs(loadStartTime, count));
                            else callBack(this, new core.interfaces.HistoryArgs(loadStartTime, loadTimePeriod));
                        }
                    }
                }
                else
                    SetCallbackIntoQueue(loadStartTime, loadTimePeriod, count, callBack);
            }
        }

        public override void OnLoadingAccomplished(interfaces.IDataCacheAccessProvider sender)
        {
            // Caching is completed, consumers are recalculated, the queue is drained and the flag
            // is cleared under one lock, so a new request cannot start a load in the middle of
            // this step.
            List<TimedEvent> callbackList = null;

            lock (this)
            {
                CompleteCachingProcess(SourceSeries[0].DataProvider);
                __Recalculate();
                callbackList = GetCallbackList();
                this.isReloading = false;
            }

            // Callbacks run after the lock is released, so they can call back into the cache;
            // subscribers are raised last, after every queued caller.
            if (callbackList != null)
                Callback(callbackList);

            base.__OnLoadingAccomplished();
        }
    }
}
