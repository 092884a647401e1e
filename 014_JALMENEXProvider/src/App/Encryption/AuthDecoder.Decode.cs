using System;
using System.Collections.Generic;
using core;
using core.data;
using core.messages;

namespace App.Encryption
{
    internal partial class AuthDecoder
    {
        // quote: symbol, bid, ask, open, high, low, volume, time, previous close
        internal override Message[] Decode(byte[] messageBuffer)
        {
            string[] f = Records(messageBuffer)[0];
            QuoteMessage quote = QuoteMessage.GetQuote();
            quote.Symbol = f[0];
            quote.Bid = (float)FormatCache.ToDouble(Field(f, 1));
            quote.Ask = (float)FormatCache.ToDouble(Field(f, 2));
            quote.Open = (float)FormatCache.ToDouble(Field(f, 3));
            quote.High = (float)FormatCache.ToDouble(Field(f, 4));
            quote.Low = (float)FormatCache.ToDouble(Field(f, 5));
            quote.VolumeTotal = FormatCache.ToInt(Field(f, 6));
            quote.DateTime = FormatCache.ToTime(Field(f, 7));
            quote.PrevClose = (float)FormatCache.ToDouble(Field(f, 8));
            quote.LastPrice = quote.Bid;
            return new Message[] { quote };
        }
    }
}
