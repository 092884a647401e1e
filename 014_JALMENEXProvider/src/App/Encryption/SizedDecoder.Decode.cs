using System;
using System.Collections.Generic;
using core;
using core.data;
using core.messages;

namespace App.Encryption
{
    internal partial class SizedDecoder
    {
        // refusal (order not executed): order id, reason
        internal override int ExpectedLength
        {
            get { return 2; }
        }

        internal override Message[] Decode(byte[] messageBuffer)
        {
            string[] f = Fields(messageBuffer);
            if (f == null) return null;
            ExecutionReport message = new ExecutionReport(Message.CODE_REFUSE_ORDER_EXECUTE);
            if (f[0] != "") message.OrderId = f[0];
            message.Comment = f[1];
            message.ExecutionText = f[1];
            return new Message[] { message };
        }
    }
}
