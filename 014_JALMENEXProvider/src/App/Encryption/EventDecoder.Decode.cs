using System;
using System.Collections.Generic;
using core;
using core.data;
using core.messages;

namespace App.Encryption
{
    internal partial class EventDecoder
    {
        // instrument type: type id, super type id, name, sort order
        internal override Message[] Decode(byte[] messageBuffer)
        {
            string[] f = Records(messageBuffer)[0];
            return new Message[] { new InstrumentTypeMessage(FormatCache.ToInt(Field(f, 1)), FormatCache.ToInt(f[0]), Field(f, 2), FormatCache.ToInt(Field(f, 3))) };
        }
    }
}
