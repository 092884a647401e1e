using System;
using System.Collections.Generic;
using core;
using core.data;
using core.messages;

namespace App.Encryption
{
    internal partial class CodeDecoder
    {
        // a frame of the code alone (heartbeat, greeting, session end, reset)
        internal override Message[] Decode(byte[] messageBuffer)
        {
            PingMessage message = new PingMessage(null);
            message.SetCode(code);
            return new Message[] { message };
        }
    }
}
