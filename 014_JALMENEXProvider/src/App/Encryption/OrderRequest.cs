/*
 * Holds one order's state on top of InstrumentRequest, whose constructor takes the symbol,
 * operation, id, instrument and manager.
 */
using core.data;

namespace App.Encryption
{
    internal partial class OrderRequest : InstrumentRequest
    {
        internal const int OrderStatusNew = 0;
        internal const int OrderStatusPartial = 1;
        internal const int OrderStatusDone = 2;
        internal const int OrderStatusCanceled = 3;

        #region public interface

        internal OrderRequest(string symbol, int operation, int subjId, Instrument instrument, SubscriptionManager manager)
            : base(symbol, operation, subjId, instrument, manager)
        {
        }
        #endregion

        #region private

        private string orderNumber;
        private string accountText;
        private long orderTicks;
        private string noteText = "";
        /// <summary>
        /// NaN marks a price or amount with no value yet; FormatCache.ToText writes such a value as
        /// an empty field.
        /// </summary>
        private double price = double.NaN;
        private double stopPrice = double.NaN;
        private double amount = double.NaN;
        private double filledAmount = double.NaN;

        #endregion
    }
}
