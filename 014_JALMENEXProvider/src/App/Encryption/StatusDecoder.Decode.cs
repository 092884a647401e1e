using System;
using System.Collections.Generic;
using core;
using core.data;
using core.messages;

namespace App.Encryption
{
    internal partial class StatusDecoder
    {
        // account: account, login, role, leverage, balance, currency
        internal override int ExpectedLength
        {
            get { return 6; }
        }

        internal override Message[] Decode(byte[] messageBuffer)
        {
            string[] f = Fields(messageBuffer);
            if (f == null) return null;
            AccountStatusMessage message = new AccountStatusMessage();
            message.BstrAccount = f[0];
            message.BstrCustomer = f[1];
            message.Role = FormatCache.ToInt(f[2]);
            message.Leverage = FormatCache.ToInt(f[3]);
            message.Balance = FormatCache.ToDouble(f[4]);
            message.CrossSymbol = f[5];
            return new Message[] { message };
        }
    }
}
