using core.data;
using core.messages;
using System.Collections.Generic;

namespace App.Encryption
{
    internal abstract class InstrumentRequest
    {
        internal const int StatusPending = 0;
        internal const int StatusActive = 1;
        internal const int StatusFilled = 1;
        internal const int StatusRejected = 2;
        internal const int StatusCancelled = 3;
        internal const int SideBuy = 1;
        internal const int SideSell = 2;
        internal const int SideShort = 3;
        internal const int TypeMarket = 1;
        internal const int TypeLimit = 1;
        internal const int TypeNone = 0;
        internal const int TypeDefault = 0;
        internal const int TypeStopLimit = 1;

        #region public interface

        internal InstrumentRequest(string symbol, int providerId, int subjId, Instrument instrument, SubscriptionManager manager)
        {
            this.symbol = symbol;
            this.providerId = providerId;
            this.subjId = subjId;
            this.manager = manager;
            this.instrument = instrument;
        }

        internal abstract interfaces.ResponseEventArgs Execute();

        #endregion

        #region private

        private Instrument instrument;
        private bool isDone;
        private int stateCode;
        private int retryCount;
        private double amount;
        private double limitPrice;
        private int providerId;
        private SubscriptionManager manager;
        private int resultCode;
        private int orderId = -1;
        private int accountId = -1;
        private int requestId = -1;
        private string comment = "";
        private string statusText = StringResources.DecodeText011();
        private string symbol = "";
        private int subjId = -1;
        private int timeout = 300000;
        private string errorText = "";
        private double stopPrice = double.NaN;
        private List<Message> messages = new List<Message>();

        #endregion
    }
}
