/*
 * Describes a request to load history for an instrument and period. The start time, time span,
 * count and progress sink are set once by the constructor and are read-only. The result series and
 * LastTickCount are writable slots that start as null and 0 for whoever serves the request to
 * fill. The callback is handed to the ParamEventArgs base.
 */
using System;
using System.Collections.Generic;
using core.data;
using interfaces;

namespace core.interfaces
{
    public class GetHistoryArgs : ParamEventArgs
    {
        public Instrument Instrument {get {return instrument;}} Instrument instrument;
		public int Period {get {return period;}} int period;
		public DateTime StartTime {get {return startTime;}} DateTime startTime;
		public TimeSpan TimePeriodToLoad {get {return timePeriodToLoad;}} TimeSpan timePeriodToLoad;
		public int Count {get {return count;}} int count;
		public ILoadProgressInfo LoadProgressInfo {get {return loadProgressInfo;}} ILoadProgressInfo loadProgressInfo;

        /// <summary>
        /// These lists are replaced whole through the setters and never allocated here, so they
        /// stay null until a handler assigns them.
        /// </summary>
        public List<long> OpenTimeLine { get { return openTimeLine; } set { openTimeLine = value; } }
        public List<long> CloseTimeLine { get { return closeTimeLine; } set { closeTimeLine = value; } }
        public List<int> VolumeLine { get { return volumeLine; } set { volumeLine = value; } }
        public List<List<double>> DataArray { get { return dataArray; } set { dataArray = value; } }
        List<long> openTimeLine;
        List<long> closeTimeLine;
        List<int> volumeLine;
        List<List<double>> dataArray;
        public int LastTickCount { get { return lastTickCount; } set { lastTickCount = value; } }
        int lastTickCount;
        public GetHistoryArgs(Instrument instrument, int period, DateTime startTime, TimeSpan timePeriodToLoad, int count, ILoadProgressInfo loadProgressInfo, EventHandler callBack)
			: base(callBack)
		{
            this.instrument = instrument;
            this.period = period;
            this.startTime = startTime;
            this.timePeriodToLoad = timePeriodToLoad;
            this.loadProgressInfo = loadProgressInfo;
            this.count = count;
		}
    }
}
