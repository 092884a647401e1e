using core.messages;

namespace App.Encryption
{
    internal partial class SubscriptionManager
    {
        // sends a request of the session and waits for its answer
        internal interfaces.ResponseEventArgs Send(InstrumentRequest request, string command, int timeout, object[] fields)
        {
            lock (requests) requests.Add(request);
            try
            {
                return connection.Request(command, timeout, fields);
            }
            finally
            {
                lock (requests) requests.Remove(request);
            }
        }

        // the session went offline: the requests still waiting end
        private void OnMessageArrived(string vendorName, Message message)
        {
            PingMessage ping = message as PingMessage;
            if (ping != null && ping.Status == StringResources.DecodeText003()) connection.CancelRequests(ping.Status);
        }

        public string Transform(string text)
        {
            return connection.Transform(text);
        }
    }
}
