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

        internal InstrumentRequest(string symbol, int operation, int subjId, Instrument instrument, SubscriptionManager manager)
        {
            this.symbol = symbol;
            this.operation = operation;
            this.subjId = subjId;
            this.manager = manager;
            this.instrument = instrument;
        }

        internal abstract interfaces.ResponseEventArgs Execute();

        // the request word of the protocol
        internal string Command
        {
            get { return command; }
            set { command = value; }
        }

        internal string Symbol
        {
            get { return symbol; }
        }

        // the order or position the request is about; -1: none
        internal int SubjectId
        {
            get { return subjId; }
        }

        internal void Set(double amount, double limitPrice, double stopPrice)
        {
            this.amount = amount;
            this.limitPrice = limitPrice;
            this.stopPrice = stopPrice;
        }

        #endregion

        #region interface for inheritors

        protected double Amount
        {
            get { return amount; }
        }

        protected double LimitPrice
        {
            get { return limitPrice; }
        }

        protected double StopPrice
        {
            get { return stopPrice; }
        }

        // the operation (Const.VALUE_BUY/VALUE_SELL; VALUE_NO_OPERATION if none)
        protected int Operation
        {
            get { return operation; }
        }

        // sends the request word and the fields through the manager; keeps the server's answer
        protected interfaces.ResponseEventArgs Send(params object[] fields)
        {
            statusText = StringResources.DecodeText011();
            interfaces.ResponseEventArgs response = manager.Send(this, command, timeout, fields);
            isDone = true;
            resultCode = response.Code;
            statusText = response.Response;
            errorText = response.Code == 0 ? "" : response.Response;
            int id;
            if (response.OrderId != null && int.TryParse(response.OrderId, out id)) orderId = id;
            return response;
        }

        #endregion

        #region private

        private Instrument instrument;
        private bool isDone;
        private int stateCode;
        private int retryCount;
        private double amount;
        private double limitPrice;
        private int operation;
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
        private string command = "";

        #endregion
    }
}
