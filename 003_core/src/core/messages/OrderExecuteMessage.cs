/*
 * Abstract base for order execution messages: each subclass passes its message code to the
 * constructor and Code returns it, while order id, bound-to, order type (-1 by default), comment
 * and price are public fields.
 */
using App.Settings;
using core.data;

namespace core.messages
{
    public abstract class OrderExecuteMessage : Message
    {
        private int code;
        public string OrderId = StringTable.DecodeString059();
        public string BoundTo = StringTable.DecodeString059();
        public int OrderType = -1;
        public string Comment = "";
        public double Price;

        protected OrderExecuteMessage(int code)
        {
            this.code = code;
        }

        public override int Code => code;
    }
}
