/*
 * Ping message bound to the stream that sent it, with an optional status; its code starts at 255,
 * but SetCode can change it.
 */
using System;
using core.connection;

namespace core.messages {
    public class PingMessage : Message {
        private int code = 255;
        override public int Code {
            get {
                return code;
            }
        }

        public void SetCode(int value) {
            code = value;
        }

        public ISingleStream Sender;

        public string Status;

        public PingMessage(ISingleStream sender, String status) {
            Status = status;
            Sender = sender;
        }

        /// <summary>
        /// Status stays null with this constructor.
        /// </summary>
        public PingMessage(ISingleStream sender) {
            Sender = sender;
        }
    }
}
