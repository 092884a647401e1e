/*
 * Event argument types that carry a connection state string, a news search request or an
 * exception, each built on ParamEventArgs with an optional callback.
 */
using System;
using interfaces;
using core;
using core.data;
using App.Settings;

namespace core.interfaces
{
    public class ConnectionStateArgs : ParamEventArgs
    {
        public String ConnState
        {
            get { return _connState; }
        }

        /// <summary>
        /// The constructor always overwrites this initializer, so the StringTable value never
        /// reaches callers.
        /// </summary>
        private String _connState = StringTable.DecodeString005();

        public ConnectionStateArgs(String connState, EventHandler callBack)
            : base(callBack)
        {
            _connState = connState;
        }
    }

    public class GetNewsArgs : GetEventsArgs
    {
        private GetNewsOptions _searchOptions;
        public GetNewsOptions SearchOptions
        {
            get { return _searchOptions; }
        }

        public String Text
        {
            get { return _text; }
        }
        private String _text = "";

        public GetNewsArgs(GetNewsOptions searchOptions, String text, DateTime beginDateTime, DateTime endDateTime, BaseDataCache dataCache, EventHandler callBack)
            : base(beginDateTime, endDateTime, dataCache, callBack)
        {
            _searchOptions = searchOptions;
            _text = text;
        }

        /// <summary>
        /// Passes the same options object and base values into a new instance, so the copy shares
        /// its GetNewsOptions reference with the original.
        /// </summary>
        public override Object Clone()
        {
            return new GetNewsArgs(_searchOptions, _text, BeginDateTime, EndDateTime, DataCache, CallBack);
        }
    }

    public class ExceptionArgs : ParamEventArgs
    {
        private Exception exception;
        public Exception Exception
        {
            get { return exception; }
        }

        public ExceptionArgs(Exception ex)
            : base(null)
        {
            exception = ex;
        }
    }
}
