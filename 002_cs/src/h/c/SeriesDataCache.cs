using core.data;
using core.interfaces;
using interfaces;
using System;
using System.Collections.Generic;

namespace App.Charting
{
    internal class SeriesDataCache : interfaces.IDataCacheAccessProvider, utils.settings.ISettable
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


        public string GetSeriesShortName(int indexSeries)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string GetSeriesName(int indexSeries)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string GetSeriesDescr(int indexSeries)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string Title
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public string Name
        {
            get { return _name; }
        }

        public double GetSeriesValue(System.DateTime dateTime, int indexSeries)
        {
            return 0d;
        }

        public void OnLoadingStart(IDataCacheAccessProvider sender)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void OnLoadingAccomplished(IDataCacheAccessProvider sender)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public IDataCacheAccessControl DataCacheControl
        {
            get { throw new Exception("The method or operation is not implemented."); }
            set { throw new Exception("The method or operation is not implemented."); }
        }

        public long GetBarOpenTime(int index)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public long GetBarCloseTime(int index)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void OnNextBar(IDataCacheAccessProvider sender)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int Period
        {
            get { return _barTime; }
        }

        public System.Collections.Generic.List<IDataCacheAccessProvider> ChildProviders
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }



        public void SetDataProvider(int index, SeriesObject seriesObject)
        {
        }

        public System.ICloneable Settings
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

        public bool CheckSettings(System.ICloneable settings)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        SeriesObject[] IDataCacheAccessProvider.SourceSeries
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }


        #endregion

        private System.Threading.Thread _checkNewStep;

        private TimeSpan _step;

        #region IDataCacheAccessProvider Members


        public double GetSeriesValue(int indexDateTime, int indexSeries)
        {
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
            get { return _buffer[0].Length; }
        }

        public object SyncRoot
        {
            get { return _syncRoot; }
        }

        public void GetMinMax(out double min, out double max, int from, int count)
        {
            min = double.MaxValue;
            max = double.MinValue;


            for (int i = from, to = from + count; i < to; i++)
            {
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
            throw new Exception("The method or operation is not implemented.");
        }

        public DateTime ToUserTime(DateTime dt)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public DateTime ToCoreTime(DateTime dt)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public event EventHandler SeriesDataChanged;

        public core.data.Instrument Instrument
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public double GetLastSeriesValue(int indexSeries, out int indexDateTime)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Recalculate()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int GetSeriesStyle(int indexSeries)
        {
            return 0;
        }

        public System.Drawing.Color GetSeriesColor(int indexSeries)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int GetSeriesWidth(int indexSeries)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string GetSeriesHintTip(System.DateTime dateTime, int indexSeries)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool IsVisible
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public System.Drawing.Color GetSeriesNodeColor(int indexDateTime, int indexSeries)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool IsReadOnly
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public object Tag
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

        public void LoadData(System.DateTime startTime, System.TimeSpan loadTimePeriod, bool forceDownload, EventHandler loadingAccomplished)
        {
            throw new Exception("The method or operation is not implemented.");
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
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public int LastIndex
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public int VisibleBarsCount
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public int GetOffset(int seriesIndex)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetOffset(int seriesIndex, int value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public double GetMultiplier(int seriesIndex)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetMultiplier(int seriesIndex, double value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void LoadData(System.DateTime startTime, int count, bool forceDownload, EventHandler loadingAccomplished)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public System.TimeZone TimeZone
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public DataType SeriesDataType
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public bool IsSorted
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

        #endregion
    }
}
