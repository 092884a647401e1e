/*
 * Event arguments that carry an order to handlers, along with the callback passed to the base
 * class.
 */
using System;
using core.data;

namespace core.interfaces
{
    public class OrderArgs : global::interfaces.ParamEventArgs
    {
        private Order _order;

        public Order Order
        {
            get { return _order; }
        }

        public bool IsPosition
        {
            get
            {
                // True only when the order is a Position; a null order gives false.
                return _order is Position;
            }
        }

        public OrderArgs(Order order, EventHandler callBack)
            : base(callBack)
        {
            _order = order;
        }

    }
}
