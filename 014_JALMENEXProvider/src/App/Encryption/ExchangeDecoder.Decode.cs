using System;
using System.Collections.Generic;
using core;
using core.data;
using core.messages;

namespace App.Encryption
{
    internal partial class ExchangeDecoder
    {
        // user group: group id, super group id, name
        internal override Message[] Decode(byte[] messageBuffer)
        {
            string[] f = Records(messageBuffer)[0];
            return new Message[] { new UserGroupMessage(FormatCache.ToInt(Field(f, 1)), FormatCache.ToInt(f[0]), Field(f, 2)) };
        }
    }
}
