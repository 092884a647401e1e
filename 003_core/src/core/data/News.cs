/*
 * Holds one news item built from a NewsMessage and can load a missing body in the background. The
 * constructor copies the message fields. GetContent queues a request through the owning data cache
 * when the body is empty. The worker callback stores a successful response through Content, which
 * can reset Link and raises the Update event. Items sort by their UTC timestamp.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using utils;
using interfaces;
using core.interfaces;
using core.messages;
using App.Settings;

namespace core.data
{
    public class News: DataCacheBusinessObject, IComparable
    {
        /// <summary>
        /// Backing delegate for Update; add and remove lock on this instance, so subscribers may
        /// attach from any thread.
        /// </summary>
        private EventHandler onUpdate;
        /// <summary>
        /// Goes through the Content setter rather than the field, so Link may change and Update is
        /// raised.
        /// </summary>
        public void UpdateNews(NewsMessage msg)
        {
            Content = msg.Content;
        }
        public event EventHandler Update
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add{onUpdate+=value;}
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove{onUpdate-=value;}
        }
        protected virtual void OnUpdate()
        {
            // Null when nobody has subscribed; raising it would otherwise throw.
            if(onUpdate != null)
                onUpdate(this, EventArgs.Empty);
        }
        private string newsId = "";
        public string NewsId
        {
            get
            {
                return newsId;
            }
            set
            {
                    newsId = value;
            }
        }
        /// <summary>
        /// Shared by all News instances; it numbers only items whose message has no id, so the
        /// first such item gets id "1".
        /// </summary>
        private static int NEWS_COUNT=0;
        private string content="";
        /// <summary>
        /// Set only by the constructor; stays DateTime.MinValue when it gets a null message.
        /// </summary>
        private DateTime utcDateTime;

        public DateTime DateTimeUTC
        {
            get
            {
                return this.utcDateTime;
            }
        }
        public string Content
        {
            get
            {
                return content;
            }
            set
            {
                content = value;
                if(value != null)
                {
                    // A body that begins with either string-table prefix is also taken as the
                    // item's link, replacing the one from the message.
                    if(value.StartsWith(StringTable.DecodeString136()) || value.StartsWith(StringTable.DecodeString137()))
                        baseLink = value;
                }
                // Raised on every assignment, even when the value is unchanged or null.
                OnUpdate();
            }
        }
        public string WrappedContent
        {
            get
            {
                // Example: an 80-character body gives its first 50 characters plus the suffix; a
                // body of exactly 50 is returned whole.
                if(content != null && content.Length > 50)
                    return content.Substring(0,50) + StringTable.DecodeString135();
                else
                    return content;
            }
        }
        private string headline = "";
        public string Caption
        {
            get
            {
                return headline;
            }
            set
            {
                headline = value;
            }
        }
        private string source = "";
        public string Source
        {
            get
            {
                return source;
            }
            set
            {
                source = value;
            }
        }

        private string baseLink="";
        public string Link
        {
            get
            {
                return baseLink;
            }
        }

        private void GetNewsContentCallBack(Object e)
        {
            GetNewsContentArgs args = (GetNewsContentArgs)e;
            ResponseEventArgs rea = DataCache.ParentMultiCache.SetAction(DataCache.VendorName, this, args);
            // Code 0 is the only result stored as content, which raises Update on this worker
            // thread; other codes leave content empty.
            if(rea.Code == 0)
                Content = rea.Response;
            // The caller's callback runs whether or not the request succeeded, with the full
            // response.
            if(args.CallBack != null)
                args.CallBack(this, rea);
        }
        public void GetContent(EventHandler callBack)
        {
            // With a body already present nothing is queued and the callback is never invoked.
            if(this.content == null || this.content == "")
            {
                if(DataCache != null)
                {
                    GetNewsContentArgs args=new GetNewsContentArgs(newsId, callBack);
                    // async DataCache call here
                    SeparateThread.QueueUserWorkItem(new WaitCallback(GetNewsContentCallBack), args);
                }
            }
        }
        public News(NewsMessage mess, BaseDataCache dataCache): base(dataCache)
        {
            if(mess != null)
            {
                if(mess.NewsId == null || mess.NewsId == "")
                    newsId = (++NEWS_COUNT).ToString();
                else
                    newsId = mess.NewsId;
                content = mess.Content;
                headline = mess.Headline;
                source = mess.Source;
                utcDateTime = mess.UTCDateTime;
                baseLink = mess.Link;
            }
        }
        #region IComparable Members
        public int CompareTo(object obj)
        {
            // Throws if obj is not a News; sorting with this puts the earliest item first.
            return DateTime.Compare(this.utcDateTime, ((News)obj).utcDateTime);
        }

        #endregion
    }
}
