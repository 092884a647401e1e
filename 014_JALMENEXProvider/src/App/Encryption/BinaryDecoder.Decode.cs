using System;
using System.Collections.Generic;
using core;
using core.data;
using core.messages;

namespace App.Encryption
{
    internal partial class BinaryDecoder
    {
        // position closed: order id, closing order id, close price, time, symbol
        internal override Message[] Decode(byte[] messageBuffer)
        {
            string[] f = Records(messageBuffer)[0];
            ClosePositionMessage message = new ClosePositionMessage();
            message.OpenOrderId = f[0];
            message.CloseOrderId = Field(f, 1);
            message.ClosePrice = (float)FormatCache.ToDouble(Field(f, 2));
            message.CloseTime = FormatCache.ToTime(Field(f, 3));
            message.Symbol = Field(f, 4);
            return new Message[] { message };
        }
    }
}
