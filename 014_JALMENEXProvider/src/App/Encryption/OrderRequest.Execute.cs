namespace App.Encryption
{
    // a new order
    internal partial class OrderRequest
    {
        private int orderType;
        private int timeInForce;
        private double slOffset;
        private double tpOffset;

        internal void Set(string account, int orderType, int timeInForce, double amount, double price, double stopPrice, double slOffset, double tpOffset)
        {
            accountText = account;
            this.orderType = orderType;
            this.timeInForce = timeInForce;
            this.amount = amount;
            this.price = price;
            this.stopPrice = stopPrice;
            this.slOffset = slOffset;
            this.tpOffset = tpOffset;
        }

        // order: account, symbol, side, type, amount, price, stop price, time in force, stop loss and take profit offsets (points)
        internal override interfaces.ResponseEventArgs Execute()
        {
            interfaces.ResponseEventArgs response = Send(accountText, Symbol, Operation, orderType, amount, price, stopPrice, timeInForce, slOffset, tpOffset);
            orderNumber = response.OrderId;
            return response;
        }
    }
}
