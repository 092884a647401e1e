namespace App.Encryption
{
    // a request about one order or position (cancel, modify, close, stop loss / take profit)
    internal partial class BasicRequest
    {
        // request word, order or position id, amount, limit price, stop price
        internal override interfaces.ResponseEventArgs Execute()
        {
            return Send(SubjectId, Amount, LimitPrice, StopPrice);
        }
    }
}
