/*
 * Turns an EventHandler callback into a blocking wait. The Callback delegate, or Unfreeze, sets a
 * ManualResetEvent that releases Wait.
 */
using System.Threading;
using System;

namespace core.interfaces
{
    public class CallbackWaiter
    {
        ManualResetEvent resetEvent = new ManualResetEvent(false);

        EventHandler _cb;

        public CallbackWaiter()
        {
            _cb = new EventHandler(CallBack);
        }

        void CallBack( object sender, EventArgs e )
        {
            Unfreeze();
        }

        public void Unfreeze()
        {
            resetEvent.Set();
        }
        /// <summary>
        /// Because the event is manual-reset and never reset here, each Wait after the first signal
        /// returns at once.
        /// </summary>
        public void Wait()
        {
            resetEvent.WaitOne();
        }
        public void Wait( int timeOut )
        {
            // Returns nothing, so callers cannot tell a time-out from a signal.
            resetEvent.WaitOne( timeOut, false );
        }
        public EventHandler Callback
        {
            get { return _cb; }
        }
    }
}
