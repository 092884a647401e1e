using System;
using System.Collections.Generic;
using core;
using core.data;
using core.messages;

namespace App.Encryption
{
    internal partial class RejectDecoder
    {
        // answer to a request: key, request id, code (0: done), text, order id
        internal override Message[] DecodeText(string text)
        {
            string[] f = FormatCache.Split(text)[0];
            int requestId = FormatCache.ToInt(Field(f, 1));
            int code = FormatCache.ToInt(Field(f, 2));
            PendingCall call = Parent.TakePending(requestId) as PendingCall;
            if (call != null) call.Complete(code, Field(f, 3), Field(f, 4) != "" ? Field(f, 4) : null);
            else if (code != 0)
            {
                LoadRequest request = Parent.TakeResult(requestId);
                if (request != null) request.Fail(Field(f, 3));
            }
            return NoMessages;
        }
    }
}
