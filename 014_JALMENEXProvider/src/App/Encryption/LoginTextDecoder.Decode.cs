using System;
using System.Collections.Generic;
using core;
using core.data;
using core.messages;

namespace App.Encryption
{
    internal partial class LoginTextDecoder
    {
        // answer to the logon: key, code (0: logged on), text, login, account, server time, role
        internal override Message[] DecodeText(string text)
        {
            string[] f = FormatCache.Split(text)[0];
            int code = FormatCache.ToInt(Field(f, 1));
            PendingState state = Parent.TakePending(StringResources.DecodeLoginKey()) as PendingState;
            if (state != null) state.Complete(code, Field(f, 2), FormatCache.ToTime(Field(f, 5)));
            if (code != 0) return NoMessages;
            return new Message[] { new InitialMessage(Field(f, 3), "", Field(f, 4), FormatCache.ToInt(Field(f, 6)), DaylightTimeZone.Instance) };
        }
    }
}
