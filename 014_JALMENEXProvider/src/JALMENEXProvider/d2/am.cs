using System.Threading;
using core.messages;

namespace App.Encryption
{

    internal class PendingState
    {
        internal PendingState()
        {
            waitResponseEvent = new ManualResetEvent(false);
        }
        private string rdpText;
        private ManualResetEvent waitResponseEvent;
    }
}
