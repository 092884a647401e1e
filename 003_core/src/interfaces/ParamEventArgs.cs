/*
 * Base event arguments carrying an optional callback, flags for async calling, quiet mode and
 * cancellation, and a wait handle for completion.
 */
using System;
using System.Threading;
using interfaces;

namespace interfaces
{
    public class ParamEventArgs : EventArgs
    {
        /// <summary>
        /// Starts true, so calls are asynchronous unless a caller clears it.
        /// </summary>
        private bool asyncCall = true;
        private EventHandler callBack;
        private bool quiteMode;
        private bool cancel;
        private ManualResetEvent complete;

        public EventHandler CallBack
        {
            get { return callBack; }
            set { callBack = value; }
        }
        public bool QuiteMode
        {
            get { return quiteMode; }
            set { quiteMode = value; }
        }
        public bool AsyncCall
        {
            get { return asyncCall; }
            set { asyncCall = value; }
        }
        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }
        public ManualResetEvent Complete
        {
            get { return complete; }
        }
        public ParamEventArgs(EventHandler callBack)
        {
            this.callBack = callBack;
            // Each instance gets its own unsignalled event, and Complete has no setter, so waiters
            // and signallers share this one handle.
            this.complete = new ManualResetEvent(false);
        }
    }
}
