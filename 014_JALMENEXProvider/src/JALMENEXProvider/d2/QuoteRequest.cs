using core.data;

namespace App.Encryption
{
    internal partial class QuoteRequest : InstrumentRequest
    {
        #region public interface

        internal QuoteRequest(string symbol, int providerId, int subjId, Instrument instrument, SubscriptionManager manager)
            : base(symbol, providerId, subjId, instrument, manager)
        {
        }
        #endregion

        private string quoteText = "";
    }
}
