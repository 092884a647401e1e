using System;
using System.Collections.Generic;
using core;
using core.data;
using core.messages;

namespace App.Encryption
{
    internal partial class TextParser
    {
        // news: key, id, time, source, headline, content (empty until asked for), link
        internal override Message[] DecodeText(string text)
        {
            string[] f = FormatCache.Split(text)[0];
            NewsMessage message = new NewsMessage();
            message.NewsId = Field(f, 1);
            message.UTCDateTime = FormatCache.ToTime(Field(f, 2));
            message.Source = Field(f, 3);
            message.Headline = Field(f, 4);
            message.Content = Field(f, 5);
            message.Link = Field(f, 6);
            return new Message[] { message };
        }
    }
}
