namespace App.Encryption
{
    internal class LoadRequest
    {
        private string symbol;
        private int count;
        private string period;
        private interfaces.ILoadProgressInfo progressInfo;
        private object result;
        private MessageHandler handler;
        private HistoryHandler historyHandler;

        internal LoadRequest(string symbol, string period, int count, MessageHandler handler, HistoryHandler historyHandler, interfaces.ILoadProgressInfo progressInfo)
        {
            this.symbol = symbol;
            this.handler = handler;
            this.historyHandler = historyHandler;
            this.period = period;
            this.count = count;
            this.progressInfo = progressInfo;
        }
    }
}
