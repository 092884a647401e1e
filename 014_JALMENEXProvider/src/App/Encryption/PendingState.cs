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

        private int code = 1;
        private System.DateTime serverTime;

        // the server's answer to the logon
        internal void Complete(int code, string text, System.DateTime serverTime)
        {
            this.code = code;
            this.serverTime = serverTime;
            rdpText = text;
            waitResponseEvent.Set();
        }

        internal bool Wait(int timeout)
        {
            return waitResponseEvent.WaitOne(timeout);
        }

        internal int Code
        {
            get { return code; }
        }

        internal string Text
        {
            get { return rdpText; }
        }

        internal System.DateTime ServerTime
        {
            get { return serverTime; }
        }
        private string rdpText;
        private ManualResetEvent waitResponseEvent;
    }
}
