/*
 * Carries a request to set a stop-loss or take-profit on an order, possibly through a separate
 * closing order, plus the callback to run afterwards. All values are read-only once constructed.
 */
using System;
using interfaces;
using core.data;

namespace core.interfaces
{
    public class SetSLTPOrderArgs : ParamEventArgs
    {
        Order order;
        public Order Order
        {
            get
            {
                return this.order;
            }
        }
        Order closeOrder;
        public Order CloseOrder
        {
            get
            {
                return this.closeOrder;
            }
        }
        /// <summary>
        /// The constructor always overwrites this NaN default with the caller's price.
        /// </summary>
        double price = double.NaN;
        public double SLTPPrice
        {
            get
            {
                return price;
            }
        }
        int type;
        public int SLTPType
        {
            get
            {
                return type;
            }
        }
        bool cancelTrailing;
        public bool CancelTrailing
        {
            get
            {
                return cancelTrailing;
            }
        }

        /// <summary>
        /// Stores the arguments as given, with no checks; a null closeOrder is passed on as is.
        /// </summary>
        public SetSLTPOrderArgs(Order order, Order closeOrder, double sltpPrice, int sltpType, bool cancelTrailing, EventHandler callBack):base(callBack)
        {
            this.order = order;
            this.closeOrder = closeOrder;
            this.price = sltpPrice;
            type = sltpType;
            this.cancelTrailing = cancelTrailing;
        }
    }
}
