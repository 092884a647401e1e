using System;
using System.Collections.Generic;
using core;
using core.data;
using core.messages;

namespace App.Encryption
{
    internal partial class ControlDecoder
    {
        // order removed: order id
        internal override Message[] Decode(byte[] messageBuffer)
        {
            RemoveOrderMessage message = new RemoveOrderMessage();
            message.OrderId = Records(messageBuffer)[0][0];
            return new Message[] { message };
        }
    }
}
