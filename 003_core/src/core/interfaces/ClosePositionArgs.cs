/*
 * Carries a request to close a position together with a callback. Amount and price stay NaN and
 * the time stays DateTime.MinValue unless a constructor sets them, so those values show which
 * fields were not supplied.
 */
using System;
using core.data;
using interfaces;

namespace core.interfaces
{
    /// <summary>
    /// Summary description for ClosePositionArgs.
    /// </summary>
    public class ClosePositionArgs : ParamEventArgs
    {
        private readonly Position pos;
        private double amount = double.NaN;
        private double price = double.NaN;
        private DateTime dateTime = DateTime.MinValue;

        public ClosePositionArgs(Position pos, EventHandler callBack)
            : base(callBack)
        {
            this.pos = pos;
        }

        /// <summary>
        /// Reads the amount from the position itself, so pos must not be null here, while the first
        /// constructor stores pos without reading it.
        /// </summary>
        public ClosePositionArgs(Position pos, double price, DateTime dateTime, EventHandler callBack)
            : base(callBack)
        {
            this.pos = pos;
            amount = pos.Amount;
            this.price = price;
            this.dateTime = dateTime;
        }

        public ClosePositionArgs(Position pos, double amount, double price, DateTime dateTime, EventHandler callBack)
            : base(callBack)
        {
            this.pos = pos;
            this.amount = amount;
            this.price = price;
            this.dateTime = dateTime;
        }

        public Position Position => pos;

        public double Amount => amount;

        /// <summary>
        /// Virtual, so a subclass can return a price other than the stored one.
        /// </summary>
        public virtual double Price => price;

        public DateTime DateTime => dateTime;
    }
}
