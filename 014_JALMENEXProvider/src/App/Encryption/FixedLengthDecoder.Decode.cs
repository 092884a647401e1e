using System;
using System.Collections.Generic;
using core;
using core.data;
using core.messages;

namespace App.Encryption
{
    internal partial class FixedLengthDecoder
    {
        // end of the data a request loads: request id, number of items
        internal override int ExpectedLength
        {
            get { return 2; }
        }

        internal override Message[] Decode(byte[] messageBuffer)
        {
            string[] f = Fields(messageBuffer);
            if (f == null) return null;
            LoadRequest request = Parent.TakeResult(FormatCache.ToInt(f[0]));
            if (request != null) request.Complete();
            return NoMessages;
        }
    }
}
