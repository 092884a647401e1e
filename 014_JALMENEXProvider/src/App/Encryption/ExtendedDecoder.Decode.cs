using System;
using System.Collections.Generic;
using core;
using core.data;
using core.messages;

namespace App.Encryption
{
    internal partial class ExtendedDecoder
    {
        // a part of the data a request loads (history bars): request id, then a record per item
        internal override int ExpectedLength
        {
            get { return 1; }
        }

        internal override Message[] Decode(byte[] messageBuffer)
        {
            string[][] records = Records(messageBuffer);
            LoadRequest request = Parent.FindResult(FormatCache.ToInt(records[0][0]));
            if (request != null) request.Add(records, 1);
            return NoMessages;
        }
    }
}
