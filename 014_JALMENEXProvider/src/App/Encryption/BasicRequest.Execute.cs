namespace App.Encryption
{
    // a request about one order or position (cancel, modify, close, stop loss / take profit)
    internal partial class BasicRequest
    {
        // a modify's time in force and expiry; empty for the other requests
        private object timeInForce;
        private object expiry;

        internal void Set(int timeInForce, System.DateTime expiry)
        {
            this.timeInForce = timeInForce;
            this.expiry = expiry.ToUniversalTime();
        }

        // request word, order or position id, amount, limit price, stop price, time in force, expiry (UTC)
        internal override interfaces.ResponseEventArgs Execute()
        {
            return Send(SubjectId, Amount, LimitPrice, StopPrice, timeInForce, expiry);
        }
    }
}
