/*
 * Reports whether a trade operation succeeded and gives a reason text, passed to the callback it
 * was constructed with; all values are read-only.
 */
using System;
using interfaces;
using core.data;

namespace core.interfaces
{
    public class TradeOperationResult : ParamEventArgs
    {
        string reasonDescr;
        public string ErrorReason
        {
            get
            {
                return this.reasonDescr;
            }
        }
        bool result;
        public bool Result
        {
            get
            {
                return result;
            }
        }

        public TradeOperationResult(bool result, string errorReason, EventHandler callBack)
            : base(callBack)
        {
            this.result=result;
            this.reasonDescr = errorReason;
        }
    }

}
