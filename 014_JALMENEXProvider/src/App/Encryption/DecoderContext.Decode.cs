using System.Collections.Generic;
using core.messages;

namespace App.Encryption
{
    internal partial class DecoderContext
    {
        // the messages of a received frame (by its first byte); null for an unknown code or a malformed frame
        internal Message[] DecodeMessage(byte[] buffer)
        {
            MessageDecoder decoder;
            if (buffer == null || buffer.Length == 0 || !decoders.TryGetValue(buffer[0], out decoder)) return null;
            return decoder.Decode(buffer);
        }

        // requests waiting for their answer: PendingCall by request id, PendingState of the logon by its key
        internal void AddPending(object key, object call)
        {
            lock (pendingTable) pendingTable[key] = call;
        }

        internal object TakePending(object key)
        {
            lock (pendingTable)
            {
                object call = pendingTable[key];
                pendingTable.Remove(key);
                return call;
            }
        }

        // loads of data (history, reports) by request id
        internal void AddResult(int requestId, LoadRequest request)
        {
            lock (resultTable) resultTable[requestId] = request;
        }

        internal LoadRequest FindResult(int requestId)
        {
            lock (resultTable) return (LoadRequest)resultTable[requestId];
        }

        internal LoadRequest TakeResult(int requestId)
        {
            lock (resultTable)
            {
                LoadRequest request = (LoadRequest)resultTable[requestId];
                resultTable.Remove(requestId);
                return request;
            }
        }

        // the connection is gone: every waiting request ends with the text
        internal void CancelAll(string text)
        {
            List<object> calls = new List<object>();
            lock (pendingTable)
            {
                foreach (object call in pendingTable.Values) calls.Add(call);
                pendingTable.Clear();
            }
            lock (resultTable)
            {
                foreach (object call in resultTable.Values) calls.Add(call);
                resultTable.Clear();
            }
            foreach (object call in calls)
            {
                if (call is PendingCall) ((PendingCall)call).Complete(5, text, null);
                else if (call is PendingState) ((PendingState)call).Complete(5, text, System.DateTime.MinValue);
                else if (call is LoadRequest) ((LoadRequest)call).Fail(text);
            }
        }
    }
}
