/*
 * Serves bars held in memory through the data provider interface. _times holds each bar's open
 * time in ascending order, and _buffer holds a row of doubles for the bar at the same index.
 * Lookups by index read the lists directly, while lookups by time use a binary search over _times.
 * Range scans find extremes over fixed columns. Loading is forwarded to LoadFile and Load, and the
 * On* methods raise the matching events with EventArgs.Empty.
 */
using core.data;
using core.interfaces;
using interfaces;
using System;
using System.Collections.Generic;

namespace App.Charting
{
    internal partial class SeriesDataCache : interfaces.IDataCacheAccessProvider, utils.settings.ISettable
    {

        public static int InstanceCount;
        private readonly long _maxLength = 40000L;

        private Random _work = new Random();

        private int _insertIndex;
        private int _count;

        private List<DateTime> _times;
        private List<double[]> _buffer;


        private string _name;
        private int _barTime;
        private bool _onLine = false;
        private string _fileName;

        /// <summary>
        /// Lock object handed out through SyncRoot.
        /// </summary>
        private object _syncRoot = new object();
        private bool _dataReady;
        private double _busyPercent;

        public SeriesDataCache(string name, int period, string fileName)
        {
            _name = name;
            _barTime = period;
            _fileName = fileName;
        }

        #region IDataCacheAccessProvider Members


        /// <summary>
        /// Short names come from SeriesName with the short flag; the full name and the description
        /// both use the long form.
        /// </summary>
        public string GetSeriesShortName(int indexSeries)
        {
            return SeriesName(indexSeries, true);
        }

        public string GetSeriesName(int indexSeries)
        {
            return SeriesName(indexSeries, false);
        }

        public string GetSeriesDescr(int indexSeries)
        {
            return SeriesName(indexSeries, false);
        }

        public string Title
        {
            get { return _name; }
        }

        public string Name
        {
            get { return _name; }
        }

        public double GetSeriesValue(System.DateTime dateTime, int indexSeries)
        {
            // Aligns left, so a time between bars reads the latest bar opening at or before it; a
            // time before the first bar gives NaN.
            int index = GetIndexOfDateTime(ref dateTime, true);
            return index >= 0 ? GetSeriesValue(index, indexSeries) : double.NaN;
        }

        public void OnLoadingStart(IDataCacheAccessProvider sender)
        {
            if (LoadingStarted != null) LoadingStarted(sender, EventArgs.Empty);
        }

        public void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
        {
            // timePoint is not passed on; handlers only receive the sender.
            if (SeriesDataChanged != null) SeriesDataChanged(sender, EventArgs.Empty);
        }

        public void OnLoadingAccomplished(IDataCacheAccessProvider sender)
        {
            if (LoadingAccomplished != null) LoadingAccomplished(sender, EventArgs.Empty);
        }

        public IDataCacheAccessControl DataCacheControl
        {
            get { return _control; }
            set { _control = value; }
        }

        public long GetBarOpenTime(int index)
        {
            return _times[index].Ticks;
        }

        public long GetBarCloseTime(int index)
        {
            // A bar closes when the next one opens; the last bar closes BarSpan after its own
            // open. Example: bars opening at 10:00 and 10:05 give 10:05 as the first bar's close.
            return index + 1 < _times.Count ? _times[index + 1].Ticks : (_times[index] + BarSpan).Ticks;
        }

        public void OnNextBar(IDataCacheAccessProvider sender)
        {
            if (NextBarReceived != null) NextBarReceived(sender, EventArgs.Empty);
        }

        public int Period
        {
            get { return _barTime; }
        }

        public System.Collections.Generic.List<IDataCacheAccessProvider> ChildProviders
        {
            get { return _children; }
        }



        public void SetDataProvider(int index, SeriesObject seriesObject)
        {
        }

        public System.ICloneable Settings
        {
            get
            {
                return _settings;
            }
            set
            {
                _settings = value;
            }
        }

        public bool CheckSettings(System.ICloneable settings)
        {
            // Reference comparison: true for null or the very object held, not for an equal copy.
            return settings == null || settings == _settings;
        }

        SeriesObject[] IDataCacheAccessProvider.SourceSeries
        {
            // A new empty array is returned on every call.
            get { return new SeriesObject[0]; }
        }


        #endregion

        private System.Threading.Thread _checkNewStep;

        private TimeSpan _step;

        #region IDataCacheAccessProvider Members


        public double GetSeriesValue(int indexDateTime, int indexSeries)
        {
            // Indexed by bar first, then by column.
            return _buffer[indexDateTime][indexSeries];
        }

        public System.DateTime GetSeriesDateTime(int indexDateTime)
        {
            return _times[indexDateTime];
        }

        public int BarCount
        {
            get { return _buffer.Count; }
        }

        public int SeriesCount
        {
            // Reads the first row's length, so at least one bar must be present, and all rows are
            // taken to have the same length.
            get { return _buffer[0].Length; }
        }

        public object SyncRoot
        {
            get { return _syncRoot; }
        }

        public void GetMinMax(out double min, out double max, int from, int count)
        {
            // With count 0, or when every row in range has 0 in column 3, min stays
            // double.MaxValue and max stays double.MinValue.
            min = double.MaxValue;
            max = double.MinValue;


            for (int i = from, to = from + count; i < to; i++)
            {
                // Column 3 supplies the minimum and column 2 the maximum; rows whose column 3 is 0
                // are left out of both.
                double l = _buffer[i][3];
                if (l != 0)
                {
                    double h = _buffer[i][2];

                    min = Math.Min(min, l);
                    max = Math.Max(max, h);
                }

            }
        }

        public void GetMinMax(out double min, out double max, out double maxVolume, int from, int count)
        {
            min = double.MaxValue;
            max = double.MinValue;
            maxVolume = double.MinValue;

            for (int i = from, to = from + count; i < to; i++)
            {
                double l = _buffer[i][3];
                if (l != 0)
                {
                    double h = _buffer[i][2];
                    // Column 10 supplies the largest volume, from the same rows that pass the
                    // column 3 check.
                    double v = _buffer[i][10];

                    min = Math.Min(min, l);
                    max = Math.Max(max, h);
                    maxVolume = Math.Max(maxVolume, v);
                }

            }
        }

        public void GetMinMax(out double min, out double max, int from, int count, int indexSeries)
        {
            min = double.MaxValue;
            max = double.MinValue;

            for (int i = from, to = from + count; i < to; i++)
            {
                // One column supplies both extremes; zero values are skipped.
                double l = _buffer[i][indexSeries];
                if (l != 0)
                {
                    min = Math.Min(min, l);
                    max = Math.Max(max, l);
                }

            }
        }

        public string FormatValue(double price)
        {
            // Five decimals in the current culture, so 1.234567 prints as "1.23457".
            return price.ToString("F5");
        }

        public double PriceTolerance
        {
            get { return 0.00001F; }
        }

        public event EventHandler LoadingStarted;

        public bool IsDataReady
        {
            get { return _dataReady; }
        }

        public void CancelLoadData()
        {

        }

        public double GetLoadingDataPercent()
        {
            return _busyPercent;
        }

        public event EventHandler LoadingAccomplished;

        public event EventHandler NextBarReceived;

        public void SynchronizeSource()
        {

        }

        public int GetIndexOfDateTime(ref DateTime dateTime, bool alignLeft)
        {
            // Needs _times sorted ascending. Example with bars at 10:00, 10:05 and 10:10:
            // searching 10:07 yields ~2, which gives index 2 (10:10), or 1 (10:05) when aligning
            // left.
            int index = _times.BinarySearch(dateTime);
            if (index < 0)
            {
                index = ~index;
                if (alignLeft)
                    index--;
            }
            // A time before the first bar with alignLeft, or after the last without it, falls
            // outside and returns -1 with dateTime set to MinValue.
            if (index < 0 || index >= _times.Count)
            {
                dateTime = DateTime.MinValue;
                return -1;
            }
            // On success the caller's time is replaced by the bar's own open time.
            dateTime = _times[index];
            return index;
        }

        public DateTime ToUserTime(DateTime dt)
        {
            return dt;
        }

        public DateTime ToCoreTime(DateTime dt)
        {
            return dt;
        }

        public event EventHandler SeriesDataChanged;

        public core.data.Instrument Instrument
        {
            get { return _instrument; }
        }

        public double GetLastSeriesValue(int indexSeries, out int indexDateTime)
        {
            indexDateTime = _buffer.Count - 1;
            // With no bars the index is -1 and NaN is returned.
            return indexDateTime >= 0 ? _buffer[indexDateTime][indexSeries] : double.NaN;
        }

        public void Recalculate()
        {
            // Loads before raising LoadingAccomplished, so handlers see the new data.
            Load();
            OnLoadingAccomplished(this);
        }

        public int GetSeriesStyle(int indexSeries)
        {
            return 0;
        }

        public System.Drawing.Color GetSeriesColor(int indexSeries)
        {
            return System.Drawing.Color.Transparent;
        }

        public int GetSeriesWidth(int indexSeries)
        {
            return 1;
        }

        public string GetSeriesHintTip(System.DateTime dateTime, int indexSeries)
        {
            return GetSeriesName(indexSeries) + ": " + FormatValue(GetSeriesValue(dateTime, indexSeries));
        }

        public bool IsVisible
        {
            get { return true; }
        }

        public System.Drawing.Color GetSeriesNodeColor(int indexDateTime, int indexSeries)
        {
            return System.Drawing.Color.Transparent;
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        public object Tag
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

        public void LoadData(System.DateTime startTime, System.TimeSpan loadTimePeriod, bool forceDownload, EventHandler loadingAccomplished)
        {
            // Only forceDownload and the callback are passed on to LoadFile; the requested start
            // and period are not used here.
            LoadFile(forceDownload, loadingAccomplished);
        }

        public void CopyTo(List<double> doubleList, int seriesIndex, List<int> volumeList, List<long> openTimeLine, List<long> closeTimeLine, System.DateTime startTime, int barsCount, bool reversed)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void CopyTo(List<double> doubleList, int seriesIndex, List<int> volumeList, List<long> openTimeLine, List<long> closeTimeLine, System.DateTime startTime, TimeSpan timePeriod, bool reversed)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void TryCopyTo(List<double> doubleList, int seriesIndex, List<int> volumeList, List<long> openTimeLine, List<long> closeTimeLine, System.DateTime startTime, int barsCount, bool reversed)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void TryCopyTo(List<double> doubleList, int seriesIndex, List<int> volumeList, List<long> openTimeLine, List<long> closeTimeLine, System.DateTime startTime, TimeSpan timePeriod, bool reversed)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void GetSeries(List<List<double>> dataList, List<int> volumeList, List<long> openTimeLine, List<long> closeTimeLine, System.DateTime startTime, TimeSpan timePeriod, bool reversed)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void GetSeries(List<List<double>> dataList, List<int> volumeList, List<long> openTimeLine, List<long> closeTimeLine, System.DateTime startTime, int barsCount, bool reversed)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int FirstIndex
        {
            get { return 0; }
        }

        public int LastIndex
        {
            get { return _buffer.Count - 1; }
        }

        public int VisibleBarsCount
        {
            get { return _buffer.Count; }
        }

        public int GetOffset(int seriesIndex)
        {
            int offset;
            // Series without an entry get offset 0; the multipliers below default to 1.
            return _offsets.TryGetValue(seriesIndex, out offset) ? offset : 0;
        }

        public void SetOffset(int seriesIndex, int value)
        {
            _offsets[seriesIndex] = value;
        }

        public double GetMultiplier(int seriesIndex)
        {
            double multiplier;
            return _multipliers.TryGetValue(seriesIndex, out multiplier) ? multiplier : 1d;
        }

        public void SetMultiplier(int seriesIndex, double value)
        {
            _multipliers[seriesIndex] = value;
        }

        public void LoadData(System.DateTime startTime, int count, bool forceDownload, EventHandler loadingAccomplished)
        {
            // As in the other overload, the start time and count are not passed on to LoadFile.
            LoadFile(forceDownload, loadingAccomplished);
        }

        public System.TimeZone TimeZone
        {
            get { return TimeZone.CurrentTimeZone; }
        }

        public DataType SeriesDataType
        {
            // Tic when tick data is held, otherwise OHLC.
            get { return _ticks ? DataType.Tic : DataType.OHLC; }
        }

        public bool IsSorted
        {
            get
            {
                return true;
            }
            set
            {
                // Setting true sorts the bars by time, setting false does nothing, and reading
                // returns true.
                if (value) SortByTime();
            }
        }

        #endregion
    }
}
