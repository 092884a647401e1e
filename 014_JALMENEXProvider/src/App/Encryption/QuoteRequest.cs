/*
 * Holds one quote request's state on top of InstrumentRequest; its quote text starts empty rather
 * than null.
 */
using core.data;

namespace App.Encryption
{
    internal partial class QuoteRequest : InstrumentRequest
    {
        #region public interface

        internal QuoteRequest(string symbol, int operation, int subjId, Instrument instrument, SubscriptionManager manager)
            : base(symbol, operation, subjId, instrument, manager)
        {
        }
        #endregion

        private string quoteText = "";
    }
}
