/*
 * XML message for a news item: public fields carry id, UTC time, content, headline, source and
 * link, and Code returns CODE_XML_NEWS.
 */
using System;
using core;
using core.data;
using core.connection;
namespace core.messages
{
    public class NewsMessage : XMLMessage
    {
        public NewsMessage()
        {
        }

        public string NewsId;
        public DateTime UTCDateTime;
        public string Content;
        public string Headline;
        public string Source;
        public string Link;

        public override int Code
        {
            get
            {
                return CODE_XML_NEWS;
            }
        }
    }
}
