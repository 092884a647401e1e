/*
 * Carries a read-only request built from an order, a close order, a price and a cancel-trailing
 * flag, with a callback passed to ParamEventArgs. All values are fixed at construction.
 */
using System;
using System.Drawing.Design;
using core.data;
using utils;
using interfaces;
using b = utils.resources.ResourceConverter;

namespace core.interfaces
{
    public class SetSLTPArgs : ParamEventArgs
    {
        private Order order;
        private Order closeOrder;
        private double price;
        private bool cancelTrailing;

        public Order Order
        {
            get { return order; }
        }
        public Order CloseOrder
        {
            get { return closeOrder; }
        }
        public double Price
        {
            get { return price; }
        }
        public bool CancelTrailing
        {
            get { return cancelTrailing; }
        }
        /// <summary>
        /// Stores every argument as given, without checks, so a null order or close order reaches
        /// consumers unchanged.
        /// </summary>
        public SetSLTPArgs(Order order, Order closeOrder, double price, bool cancelTrailing, EventHandler callBack)
            : base(callBack)
        {
            this.order = order;
            this.closeOrder = closeOrder;
            this.price = price;
            this.cancelTrailing = cancelTrailing;
        }
    }
}
