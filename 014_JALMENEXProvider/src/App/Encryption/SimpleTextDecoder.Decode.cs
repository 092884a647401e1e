using System;
using System.Collections.Generic;
using core;
using core.data;
using core.messages;

namespace App.Encryption
{
    internal partial class SimpleTextDecoder
    {
        // chat: key, sender, recipient, time, text
        internal override Message[] DecodeText(string text)
        {
            string[] f = FormatCache.Split(text)[0];
            TextMessage message = new TextMessage();
            message.Sender = Field(f, 1);
            message.Recepient = Field(f, 2);
            message.UTCDateTime = FormatCache.ToTime(Field(f, 3));
            message.Text = Field(f, 4);
            return new Message[] { message };
        }
    }
}
