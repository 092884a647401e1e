/*
 * Defines event arguments that carry an order list or an old/new password pair to a handler, each
 * passing its callback on to ParamEventArgs. CancelOrderByInstrumentArgs builds its list from an
 * instrument's current orders, taking either all of them or only those with a given BuySell value.
 */
using System;
using System.Collections.Generic;
using core.data;
using interfaces;

namespace core.interfaces
{
    /// <summary>
    /// Запрос на список заявок
    /// </summary>
    public class OrderListArgs : ParamEventArgs
    {
        List<Order> orderList;
        public List<Order> OrderList
        {
            get { return orderList; }
        }

        public OrderListArgs(List<Order> orderList, EventHandler callBack)
            : base(callBack)
        {
            this.orderList = orderList;
        }
    }

    /// <summary>
    /// Аргументы для смены паролей
    /// </summary>
    public class ChangePasswordArg : ParamEventArgs
    {
        string newPass = string.Empty;
        public string NewPassword
        {
            get { return newPass; }
        }

        string oldPass = string.Empty;
        public string OldPassword
        {
            get { return oldPass; }
        }

        public ChangePasswordArg(string newPass, string oldPass, EventHandler callBack)
            : base(callBack)
        {
            this.newPass = newPass;
            this.oldPass = oldPass;
        }
    }

    /// <summary>
    /// Аргументы для отмены заявок по инструменту
    /// </summary>
    public class CancelOrderByInstrumentArgs : CancelOrderArgs
    {
        Instrument instrument;
        public Instrument Instrument
        {
            get { return instrument; }
        }

        /// <summary>
        /// Keeps only those of the instrument's orders whose BuySell equals operation.
        /// </summary>
        public CancelOrderByInstrumentArgs(Instrument inst, int operation, EventHandler callBack)
            : base(new List<Order>(), callBack)
        {
            this.instrument = inst;
            Order[] list = inst.OrderList;
            foreach (Order o in list)
                if (o.BuySell == operation)
                    OrderList.Add(o);
        }

        /// <summary>
        /// Takes every order from the instrument without filtering.
        /// </summary>
        public CancelOrderByInstrumentArgs(Instrument inst, EventHandler callBack)
            : base(new List<Order>(), callBack)
        {
            this.instrument = inst;
            OrderList.AddRange(inst.OrderList);
        }
    }
}
