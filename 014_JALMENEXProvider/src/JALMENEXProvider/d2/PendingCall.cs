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
    }
}
