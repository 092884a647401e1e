using System;
using System.Collections.Generic;
using core;
using core.data;
using core.messages;

namespace App.Encryption
{
    internal partial class TickDecoder
    {
        // order: order id, account, symbol, side, type, price, amount, time in force, time, active (1/0), bound to order id
        internal override Message[] Decode(byte[] messageBuffer)
        {
            string[] f = Records(messageBuffer)[0];
            OpenOrderMessage message = new OpenOrderMessage();
            message.OrderNumber = f[0];
            message.Account = Field(f, 1);
            message.Symbol = Field(f, 2);
            message.BuySell = FormatCache.ToInt(Field(f, 3));
            message.OrderType = FormatCache.ToInt(Field(f, 4));
            message.Price = (float)FormatCache.ToDouble(Field(f, 5));
            message.Quantity = (float)FormatCache.ToDouble(Field(f, 6));
            message.TimeInForce = FormatCache.ToInt(Field(f, 7));
            message.UTCDateTime = FormatCache.ToTime(Field(f, 8));
            message.Active = Field(f, 9) == "1";
            if (Field(f, 10) != "") message.BoundToOrderId = Field(f, 10);
            return new Message[] { message };
        }
    }
}
