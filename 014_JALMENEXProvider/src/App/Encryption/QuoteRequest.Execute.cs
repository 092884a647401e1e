namespace App.Encryption
{
    // a subscription request for one symbol
    internal partial class QuoteRequest
    {
        internal override interfaces.ResponseEventArgs Execute()
        {
            interfaces.ResponseEventArgs response = Send(Symbol);
            quoteText = response.Response;
            return response;
        }
    }
}
