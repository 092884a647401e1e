using core.messages;
using core.data;


namespace App.Encryption
{
    internal partial class BasicRequest : InstrumentRequest
    {
        #region public interface

        internal BasicRequest(string symbol, int providerId, int subjId, Instrument instrument, SubscriptionManager manager)
            : base(symbol, providerId, subjId, instrument, manager)
        {
        }
        #endregion
    }
}
