using System.Collections.Generic;
using core;
using core.data;
using core.messages;
using utils;

namespace App.Encryption
{
    internal partial class SymbolRequest : InstrumentRequest
    {
        #region public interface

        internal SymbolRequest(string symbol, int operation, int subjId, Instrument instrument, SubscriptionManager manager)
            : base(symbol, operation, subjId, instrument, manager)
        {
        }

        #endregion

        #region  private fields

        private List<string> symbols;
        private string overBuffer = "";

        #endregion
    }
}
