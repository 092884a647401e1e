/*
 * Carries a begin/end time range and a data cache as read-only arguments for an events request,
 * with a callback passed to ParamEventArgs. Clone builds a new instance from the same values.
 */
using System;
using System.Drawing.Design;
using core.data;
using utils;
using interfaces;
using b = utils.resources.ResourceConverter;

namespace core.interfaces
{
    public class GetEventsArgs : ParamEventArgs, ICloneable
    {
        private DateTime beginDateTime;
        private DateTime endDateTime;
        private BaseDataCache dataCache;

        public DateTime BeginDateTime
        {
            get { return beginDateTime; }
        }
        public DateTime EndDateTime
        {
            get { return endDateTime; }
        }
        public BaseDataCache DataCache
        {
            get { return dataCache; }
        }
        public GetEventsArgs(DateTime beginDateTime, DateTime endDateTime, BaseDataCache dataCache, EventHandler callBack)
            : base(callBack)
        {
            this.dataCache = dataCache;
            this.beginDateTime = beginDateTime;
            this.endDateTime = endDateTime;
        }

        public virtual Object Clone()
        {
            // Only the instance is new: the copy shares the same cache and CallBack references,
            // and the DateTime values are copied.
            return new GetEventsArgs(beginDateTime, endDateTime, dataCache, CallBack);
        }
    }
}
