namespace interfaces
{
    public partial class ResponseEventArgs
    {
        /// <summary>
        /// Codes a provider answers a trading request with (ResponseEventArgs.Code);
        /// ResponseTypes holds the codes the core gives itself.
        /// </summary>
        public static class AnswerCode
        {
            public const int OK = 0;
            public const int NotAuthorized = 3;
            public const int AccountNotFound = 4;
            public const int AuthError = 5;
            public const int InstrumentNotFound = 6;
            public const int PriceNoChange = 7;
            public const int NoQuote = 8;
        }
    }
}
