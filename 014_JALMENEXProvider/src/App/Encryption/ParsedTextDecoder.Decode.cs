using System;
using System.Collections.Generic;
using core;
using core.data;
using core.messages;

namespace App.Encryption
{
    internal partial class ParsedTextDecoder
    {
        // server property: key, name, value
        internal override Message[] DecodeText(string text)
        {
            string[] f = FormatCache.Split(text)[0];
            PropertyMessage message = new PropertyMessage();
            message.Name = Field(f, 1);
            message.Value = Field(f, 2);
            return new Message[] { message };
        }
    }
}
