using System;
using System.Collections.Generic;
using core;
using core.data;
using core.messages;

namespace App.Encryption
{
    internal partial class StubDecoder
    {
        // user: login, group id, group name, role, status, client type, account
        internal override Message[] Decode(byte[] messageBuffer)
        {
            string[] f = Records(messageBuffer)[0];
            UserStatusMessage message = new UserStatusMessage();
            message.Login = f[0];
            message.GroupId = FormatCache.ToInt(Field(f, 1));
            message.GroupName = Field(f, 2);
            message.Role = FormatCache.ToInt(Field(f, 3));
            message.Status = FormatCache.ToInt(Field(f, 4));
            message.ClientType = FormatCache.ToInt(Field(f, 5));
            message.Pin = Field(f, 6);
            return new Message[] { message };
        }
    }
}
