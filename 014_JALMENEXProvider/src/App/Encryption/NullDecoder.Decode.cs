using System;
using System.Collections.Generic;
using core;
using core.data;
using core.messages;

namespace App.Encryption
{
    internal partial class NullDecoder
    {
        // instrument: name, description, type id, base and quote currency, lot size, point size, precision, swaps (buy, sell),
        // open, previous close, high, low, volume, tradable (1/0)
        internal override Message[] Decode(byte[] messageBuffer)
        {
            string[] f = Records(messageBuffer)[0];
            InstrumentMessage message = new InstrumentMessage();
            message.Name = f[0];
            message.Description = Field(f, 1);
            message.TypeId = FormatCache.ToInt(Field(f, 2));
            message.Exp1 = Field(f, 3);
            message.Exp2 = Field(f, 4);
            message.LotSize = FormatCache.ToInt(Field(f, 5));
            message.PointSize = FormatCache.ToDouble(Field(f, 6));
            message.Precision = FormatCache.ToInt(Field(f, 7));
            message.SwapBuy = FormatCache.ToDouble(Field(f, 8));
            message.SwapSell = FormatCache.ToDouble(Field(f, 9));
            message.Open = FormatCache.ToDouble(Field(f, 10));
            message.Close = FormatCache.ToDouble(Field(f, 11));
            message.High = FormatCache.ToDouble(Field(f, 12));
            message.Low = FormatCache.ToDouble(Field(f, 13));
            message.Volume = FormatCache.ToDouble(Field(f, 14));
            message.IsTradable = Field(f, 15) != "0";
            return new Message[] { message };
        }
    }
}
