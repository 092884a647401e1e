using core;
using core.data;
using core.messages;
using utils;

namespace App.Encryption
{
    internal class ExtendedRequest : BasicRequest
    {
        internal const int ExtStatusNew = 0;
        internal const int ExtStatusPartial = 1;
        internal const int ExtStatusDone = 2;
        internal const int ExtStatusCanceled = 3;

        #region public interface

        internal ExtendedRequest(string symbol, int operation, int subjId, Instrument instrument, SubscriptionManager manager)
            : base(symbol, operation, subjId, instrument, manager)
        {
        }
        #endregion

        #region private

        private string orderNumber;
        private string originalNumber;
        private string accountText;
        private double filledAmount;
        private long executionTicks;
        private string noteText = "";
        private double filledPrice = double.NaN;
        private double averagePrice = double.NaN;
        private bool pending = true;

        #endregion
    }
}
