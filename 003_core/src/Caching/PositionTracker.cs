/*
 * Holds one tracker per account and instrument: the constructor stores the account, instrument and
 * a rate, while the profit/loss, margin, value and unit totals start at zero and the position list
 * starts empty.
 */
using core.data;
using System.Collections.Generic;
namespace Caching
{
    internal partial class PositionTracker
    {
        private Account account;
        private Instrument instrument;
        private double rate;
        private double realizedProfitLoss;
        private double margin;
        private double maintenanceMargin;
        private double exposureMarketValue;
        private double stopOutPercent;
        private double marketValue;
        private double openPositionProfitLoss;
        private double openOrderProfitLoss;
        private double totalProfitLoss;
        private double marginUsed;
        private long longUnits;
        private long shortUnits;
        private double longValue;
        private double shortValue;
        /// <summary>
        /// Created with the tracker, so right after construction it is a non-null, empty list.
        /// </summary>
        List<Position> positions = new List<Position>();
        /// <summary>
        /// Stores the three arguments as given without checking them, so a null account or
        /// instrument is accepted here.
        /// </summary>
        internal PositionTracker(Account account, Instrument instrument, double rate)
        {
            this.account = account;
            this.instrument = instrument;
            this.rate = rate;
        }
    }
}
