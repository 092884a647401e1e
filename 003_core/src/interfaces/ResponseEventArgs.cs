/*
 * Event data that holds a response code, its text and an optional order id; only the text can be
 * changed after construction.
 */
using System;

namespace interfaces
{
    public partial class ResponseEventArgs : EventArgs
    {
        private int code = -1;
        private string response;
        private string orderId;

        public ResponseEventArgs(int code, string response)
        {
            this.code = code;
            this.response = response;
        }

        /// <summary>
        /// Chains to the two-argument constructor and then adds the order id, which otherwise stays
        /// null.
        /// </summary>
        public ResponseEventArgs(int code, string response, string orderId)
            : this(code, response)
        {
            this.orderId = orderId;
        }

        public int Code => code;

        public string Response
        {
            get => response;
            set => response = value;
        }

        public string OrderId => orderId;
    }
}
