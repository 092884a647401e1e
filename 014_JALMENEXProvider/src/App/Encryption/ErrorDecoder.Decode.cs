using System;
using System.Collections.Generic;
using core;
using core.data;
using core.messages;

namespace App.Encryption
{
    internal partial class ErrorDecoder
    {
        // balance: account, balance, locked sum
        internal override Message[] Decode(byte[] messageBuffer)
        {
            string[] f = Records(messageBuffer)[0];
            BalanceMessage message = new BalanceMessage();
            message.Pin = f[0];
            message.Balance = FormatCache.ToDouble(Field(f, 1));
            message.LockedSum = FormatCache.ToDouble(Field(f, 2));
            return new Message[] { message };
        }
    }
}
