/*
 * Turns an order into a row of a fifteen-column table and keeps it current: ChangeEvent triggers a
 * full refresh and UpdateEvent a partial one, and Dispose removes both handlers. Columns 0–14 and
 * ten grouping keys map to getters, and several grouping keys reuse column getters. Visibility
 * depends on the owning OrderPanel's ShowSLTPOrders flag and on the order's parent. Column 9 is
 * coloured against its previous value. Writing under the GetText052 key sends a cancel action for
 * the order instead of storing anything.
 */
using System;

using guicore;
using guicore.controls.element;
using guicore.dataview;
using interfaces;

using core.data;
using core.utils;

namespace Trading
{
    partial class OrderItem : BaseItem, ITableItem, IDisposable
    {
        /// <summary>
        /// Owning panel, read in Visible for its ShowSLTPOrders flag.
        /// </summary>
        private OrderPanel panel;
        private Order order;

        /// <summary>
        /// Static descriptor shared by all order rows.
        /// </summary>
        private static PositionTableDescriptor info = new PositionTableDescriptor();

        //
        #region ITableItem Members

        // возвращаем дескриптор таблицы для этого элемента
        public override ITableItemDescriptor TableItemDescriptor { get { return info; } }
        #endregion
        //
        public override Instrument Instrument
        {
            get
            {
                // Without an order, Instrument and Account are both null.
                if (order == null)
                {
                    return null;
                }
                return order.Instrument;
            }
        }

        public override Account Account
        {
            get
            {
                if (order == null)
                {
                    return null;
                }
                return order.Account;
            }
        }

        public override object DataObject { get { return order; } }
        //

		internal OrderItem(Order order, IDataCacheAccessControl controlPoint, OrderPanel panel)
            : base(controlPoint, order.DataCache)
		{
            this.panel = panel;
            this.order = order;
            //
            UpdateItem(true);
            if (this.order != null)
            {
                // A change refreshes the whole row, while an update goes to Update; Dispose
                // removes exactly these two handlers.
                this.order.ChangeEvent += new EventHandler(this.UpdateWholeItem);
                this.order.UpdateEvent += new EventHandler(this.Update);
            }
        }

        public override bool Visible
        {
            get
            {
                // When SL/TP orders are shown, top-level orders follow base.Visible and child
                // orders appear only under a Position parent. Otherwise every SL/TP order is
                // hidden.
                if (order != null)
                {
                    if (panel.ShowSLTPOrders)
                    {
                        Order parent = order.ParentOrder;
                        if (parent == null)
                        {
                            return base.Visible;
                        }
                        return parent is Position && base.Visible;
                    }
                    return base.Visible && !order.IsSLTP;
                }
                return base.Visible;
            }
            set
            {
                base.Visible = value;
            }
        }

		override public void Dispose()
		{
            // Base disposal runs first. The new delegates compare equal to those added in the
            // constructor (same target and method), so -= detaches them.
            base.Dispose();
            if (order != null)
            {
                order.ChangeEvent -= new EventHandler(this.UpdateWholeItem);
                order.UpdateEvent -= new EventHandler(this.Update);
            }
		}
        //
        public override string ToString()
        {
            if (order != null)
            {
                // The row is identified by the order number, falling back to base text when there
                // is no order.
                return order.OrderNumber;
            }

            return base.ToString();
        }
        //
        #region покраска
        public override ViewFormatOptions Difference(int column)
        {
            if (column == 9)
            {
                // Column 9 is compared with its value before the last update. For example, 1.20
                // after 1.18 gives Bid, 1.15 after 1.18 gives Ask, and no change gives Normal.
                // Without a previous value, or for other columns, base decides.
                object prevValue = GetPreviousValue(column);
                if (prevValue != null)
                {
                    double prev = Convert.ToDouble(prevValue);
                    double val = Convert.ToDouble(GetValue(column));
                    if (val > prev)
                    {
                        return ViewFormatOptions.Bid;
                    }
                    if (val < prev)
                    {
                        return ViewFormatOptions.Ask;
                    }
                    return ViewFormatOptions.Normal;
                }
            }
            return base.Difference(column);
        }

        #endregion

        public override void SetValue(string bufferKey, object value)
        {
            // This key acts as a command: it raises the GetText056 action with cancel arguments
            // for this order and returns, so base.SetValue is skipped.
            if (bufferKey == StringTable.GetText052())
            {
                core.interfaces.CancelOrderArgs args = new core.interfaces.CancelOrderArgs(order, null);
                GuiCore.DoAction(this, StringTable.GetText056(), args);
                return;
            }
            base.SetValue(bufferKey, value);
        }

        #region некоторые служебные методы
        protected override void InitHandlers()
        {
			SetGetValueMethod(0, get_col0);
            SetGetValueMethod(1, get_col1);            
			SetGetValueMethod(2, get_col2);
            SetGetValueMethod(3, get_col3);
            SetGetValueMethod(4, get_col4);
            SetGetValueMethod(5, get_col5);
			SetGetValueMethod(6, get_col6);
            SetGetValueMethod(7, get_col7);
            SetGetValueMethod(8, get_col8);
            SetGetValueMethod(9, get_col9);
            SetGetValueMethod(10, get_col10);
            SetGetValueMethod(11, get_col11);
            SetGetValueMethod(12, get_col12);
            SetGetValueMethod(13, get_col13);
            SetGetValueMethod(14, get_col14);
        }

        protected override void InitGroupingHandlers()
        {
            // Keys GetText059 to GetText065 reuse the getters of columns 5–9, 0 and 10; the
            // GetText057, GetText058 and GetText066 keys use dedicated group getters.
            SetGetGroupingKeyMethod(StringTable.GetText057(), get_group0);
            SetGetGroupingKeyMethod(StringTable.GetText058(), get_group1);
            SetGetGroupingKeyMethod(StringTable.GetText059(), get_col5);
            SetGetGroupingKeyMethod(StringTable.GetText060(), get_col6);
            SetGetGroupingKeyMethod(StringTable.GetText061(), get_col7);
            SetGetGroupingKeyMethod(StringTable.GetText062(), get_col8);
            SetGetGroupingKeyMethod(StringTable.GetText063(), get_col9);
            SetGetGroupingKeyMethod(StringTable.GetText064(), get_col0);
            SetGetGroupingKeyMethod(StringTable.GetText065(), get_col10);
            SetGetGroupingKeyMethod(StringTable.GetText066(), get_group2);
        }
        #endregion
    }
}
