/*
 * Describes a position as an open-order message with code 17, plus closing data: stop-loss and
 * take-profit ids, limits and times, close price and time, and swaps. GetClone gives a shallow
 * copy with a shifted order number.
 */
using System;
using App.Settings;

namespace core.messages {
    public class PositionMessage : OpenOrderMessage {
        override public int Code {
            get {
                return 17;
            }
        }

        public string CloseOrderId;
        public string StopLossOrderId = StringTable.DecodeString059();
        public string TakeProfitOrderId = StringTable.DecodeString059();

        public float ClosePrice;
        public float StopLossLimit;
        public float TakeProfitLimit;
        public DateTime CloseTime;
        public float Swaps;

        public DateTime StopLossOrderTime = DateTime.MinValue;
        public DateTime TakeProfitOrderTime = DateTime.MinValue;

        public PositionMessage GetClone() {
            PositionMessage clone = (PositionMessage) this.MemberwiseClone();
            // int.Parse throws unless OrderNumber holds an integer string.
            clone.OrderNumber = ((int.Parse(this.OrderNumber) + CODE_TRAILING_STOP_MESSAGE)).ToString();
            return clone;
        }
    }
}
