using System;
using core.messages;
using System.Collections.Generic;
using core.connection;
using utils;

namespace App.Encryption
{
    internal partial class SubscriptionManager : System.IDisposable,
        IStringTransform
    {
        #region public interface
        internal SubscriptionManager(TradingSession session)
        {
            connection= session;
            connection.MessageArrived += OnMessageArrived;
        }

        public void Dispose()
        {
            OnMessageArrived("",
                new PingMessage(connection, StringResources.DecodeText003()));
            if (connection != null) connection.MessageArrived -= OnMessageArrived;
        }
        #endregion

        #region private

        private TradingSession connection;
        private List<InstrumentRequest> requests = new List<InstrumentRequest>();

        #endregion 

    }
}
