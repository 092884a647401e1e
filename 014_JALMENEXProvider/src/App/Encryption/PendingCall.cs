/*
 * Lets one thread wait for the server's answer to a request while another thread delivers that
 * answer through Complete.
 */
using System.Threading;

namespace App.Encryption
{
    internal class PendingCall
    {
        private string response;
        private ManualResetEvent waitEvent;
        private SubscriptionManager manager;

        internal PendingCall(SubscriptionManager manager)
        {
            this.manager = manager;
            waitEvent = new ManualResetEvent(false);
        }

        private int code = 1;
        private string orderId;

        // the server's answer to the request
        internal void Complete(int code, string text, string orderId)
        {
            this.code = code;
            this.orderId = orderId;
            response = text;
            // The fields are written before the event is set, so a released Wait reads the stored
            // answer.
            waitEvent.Set();
        }

        internal interfaces.ResponseEventArgs Wait(int timeout)
        {
            // On timeout the result is code 1 with the timeout text. The event stays set after
            // Complete, so later Wait calls return the same answer at once.
            if (!waitEvent.WaitOne(timeout)) return new interfaces.ResponseEventArgs(1, StringResources.DecodeTimeoutText());
            return new interfaces.ResponseEventArgs(code, response, orderId);
        }
    }
}
