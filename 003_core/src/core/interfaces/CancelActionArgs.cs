/*
 * Event arguments that pass a callback to ParamEventArgs and add a Cancel flag, false by default,
 * which a handler can set.
 */
using System;

namespace core.interfaces
{
    public class CancelActionArgs : global::interfaces.ParamEventArgs
    {
        public bool Cancel
        {
            get
            {
                return _cancel;
            }
            set { _cancel = value; }
        }

        private bool _cancel = false;

        public CancelActionArgs(EventHandler callBack)
            : base(callBack)
        {
        }
    }
}
