using core.data;
using interfaces;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace App.Charting
{
    /// <summary>
    /// A series read from a text file: one bar a line, "time;open;high;low;close;volume" (or "time;bid;ask" for
    /// ticks), as the chart's properties dialog saves them; a first line without a time is a header. A chart
    /// whose symbol is the path of such a file shows it.
    /// </summary>
    internal partial class SeriesDataCache
    {
        private static readonly string[] BarNames = new string[] { "Open", "Close", "High", "Low" };
        private static readonly string[] TickNames = new string[] { "Bid", "Ask", "Median" };
        private IDataCacheAccessControl _control;
        private List<IDataCacheAccessProvider> _children = new List<IDataCacheAccessProvider>();
        private ICloneable _settings;
        private Instrument _instrument;
        private object _tag;
        private Dictionary<int, int> _offsets = new Dictionary<int, int>();
        private Dictionary<int, double> _multipliers = new Dictionary<int, double>();
        private bool _ticks;
        private bool _enabled = true;

        /// <summary>The file is a series the chart can show (it exists).</summary>
        internal static bool IsSeriesFile(string path)
        {
            try
            {
                return !string.IsNullOrEmpty(path) && path.IndexOfAny(Path.GetInvalidPathChars()) < 0 && File.Exists(path);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private string SeriesName(int indexSeries, bool shortName)
        {
            if (indexSeries == 10)
                return shortName ? "Vol" : "Volume";
            string[] names = _ticks ? TickNames : BarNames;
            if (indexSeries < 0 || indexSeries >= names.Length)
                return string.Empty;
            return shortName ? names[indexSeries].Substring(0, 1) : names[indexSeries];
        }

        /// <summary>The period, or the time between the last two bars of a file without one.</summary>
        private TimeSpan BarSpan
        {
            get
            {
                if (_barTime > 0)
                    return TimeSpan.FromSeconds(_barTime);
                if (_times != null && _times.Count > 1)
                    return _times[_times.Count - 1] - _times[_times.Count - 2];
                return TimeSpan.FromMinutes(1);
            }
        }

        /// <summary>Reads the file (once, or again when forced) and tells the caller it has the data.</summary>
        private void LoadFile(bool force, EventHandler loadingAccomplished)
        {
            if (force || !_dataReady)
            {
                OnLoadingStart(this);
                Load();
                OnLoadingAccomplished(this);
            }
            if (loadingAccomplished != null)
                loadingAccomplished(this, EventArgs.Empty);
        }

        /// <summary>
        /// Reads the bars of the file: time, then open, high, low, close and volume (stored as open, close, high,
        /// low as the program's series are, volume at 10); or time, bid and ask (stored as bid, ask and their median).
        /// At most _maxLength bars, the last ones.
        /// </summary>
        internal void Load()
        {
            List<DateTime> times = new List<DateTime>();
            List<double[]> buffer = new List<double[]>();
            bool ticks = false;
            _busyPercent = 0;
            lock (_syncRoot)
            {
                _dataReady = false;
                string[] lines = File.ReadAllLines(_fileName);
                for (int n = 0; n < lines.Length; n++)
                {
                    string[] parts = lines[n].Split(new char[] { ';', ',', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    DateTime time;
                    if (parts.Length < 3 || !DateTime.TryParse(parts[0], CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
                        continue;
                    double[] values = new double[11];
                    for (int i = 0; i < values.Length; i++)
                        values[i] = double.NaN;
                    if (parts.Length >= 5)
                    {
                        values[0] = Parse(parts[1]);
                        values[2] = Parse(parts[2]);
                        values[3] = Parse(parts[3]);
                        values[1] = Parse(parts[4]);
                        values[10] = parts.Length > 5 ? Parse(parts[5]) : 0;
                    }
                    else
                    {
                        ticks = true;
                        values[0] = Parse(parts[1]);
                        values[1] = Parse(parts[2]);
                        values[2] = (values[0] + values[1]) / 2;
                    }
                    times.Add(time);
                    buffer.Add(values);
                    _busyPercent = 100.0 * (n + 1) / lines.Length;
                }
                _times = times;
                _buffer = buffer;
                SortByTime();
                if (times.Count > _maxLength)
                {
                    int skip = times.Count - (int)_maxLength;
                    times.RemoveRange(0, skip);
                    buffer.RemoveRange(0, skip);
                }
                _times = times;
                _buffer = buffer;
                _ticks = ticks;
                _count = times.Count;
                _insertIndex = times.Count;
                SortByTime();
                _step = BarSpan;
                _dataReady = true;
                _busyPercent = 100;
            }
        }

        private static double Parse(string text)
        {
            double value;
            return double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : double.NaN;
        }

        /// <summary>Bars in order of time (a file may list them newest first).</summary>
        private void SortByTime()
        {
            if (_times == null || _times.Count < 2 || _times[0] <= _times[_times.Count - 1])
                return;
            _times.Reverse();
            _buffer.Reverse();
        }

        #region IDataCacheAccessProvider members under the interface's names

        public string Description
        {
            get { return _fileName; }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        public DataType DataType
        {
            get { return SeriesDataType; }
        }

        public int BasePeriod
        {
            get { return _ticks ? 0 : _barTime; }
        }

        public IDataCacheAccessControl AccessControl
        {
            get { return DataCacheControl; }
        }

        public object AccessSync
        {
            get { return SyncRoot; }
        }

        public List<IDataCacheAccessProvider> ChildIndicators
        {
            get { return ChildProviders; }
        }

        public int SeriesLength
        {
            get { return _buffer != null ? BarCount : 0; }
        }

        public int RealSeriesLength
        {
            get { return SeriesLength; }
        }

        public double DeltaValue
        {
            get { return PriceTolerance; }
        }

        public bool DataReady
        {
            get { return IsDataReady; }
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
            get { return 0; }
        }

        public event EventHandler NextBar
        {
            add { NextBarReceived += value; }
            remove { NextBarReceived -= value; }
        }

        public event EventHandler NewSeriesData
        {
            add { SeriesDataChanged += value; }
            remove { SeriesDataChanged -= value; }
        }

        #endregion

        public override string ToString()
        {
            return _name;
        }
    }
}
