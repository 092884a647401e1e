using System;
using System.Collections.Generic;
using core;
using core.data;
using core.messages;

namespace App.Encryption
{
    internal partial class NoticeDecoder
    {
        // position: order id, account, symbol, side, price, amount, time, stop loss order id, stop loss, take profit order id,
        // take profit, swaps
        internal override Message[] Decode(byte[] messageBuffer)
        {
            string[] f = Records(messageBuffer)[0];
            PositionMessage message = new PositionMessage();
            message.OrderNumber = f[0];
            message.Account = Field(f, 1);
            message.Symbol = Field(f, 2);
            message.BuySell = FormatCache.ToInt(Field(f, 3));
            message.OrderType = Const.VALUE_POSITION;
            message.Price = (float)FormatCache.ToDouble(Field(f, 4));
            message.Quantity = (float)FormatCache.ToDouble(Field(f, 5));
            message.UTCDateTime = FormatCache.ToTime(Field(f, 6));
            message.Active = true;
            if (Field(f, 7) != "") message.StopLossOrderId = Field(f, 7);
            message.StopLossLimit = (float)FormatCache.ToDouble(Field(f, 8));
            if (Field(f, 9) != "") message.TakeProfitOrderId = Field(f, 9);
            message.TakeProfitLimit = (float)FormatCache.ToDouble(Field(f, 10));
            message.Swaps = (float)FormatCache.ToDouble(Field(f, 11));
            return new Message[] { message };
        }
    }
}
