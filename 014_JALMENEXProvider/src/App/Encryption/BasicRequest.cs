using core.messages;
using core.data;


namespace App.Encryption
{
    internal partial class BasicRequest : InstrumentRequest
    {
        #region public interface

        internal BasicRequest(string symbol, int operation, int subjId, Instrument instrument, SubscriptionManager manager)
            : base(symbol, operation, subjId, instrument, manager)
        {
        }
        #endregion
    }
}
