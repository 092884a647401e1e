using System;

using guicore;
using guicore.controls.element;
using guicore.dataview;
using interfaces;

using core;
using core.data;
using core.utils;
using utils.resources;

namespace Trading
{
    partial class OrderItem
    {
        internal static ITableItemDescriptor Descriptor
        {
            get { return info; }
        }
        private DateTime LocalTime
        {
            get { return Helper.GetLocalTime(order.UTCDateTime, Helper.GetTimeZone(order.DataCache)); }
        }
        // 0: account
        private void get_col0(object[] values, string[] fValues)
        {
            values[0] = order != null ? order.Account : null;
            fValues[0] = values[0] != null ? values[0].ToString() : "";
        }
        // 1: order number
        private void get_col1(object[] values, string[] fValues)
        {
            values[1] = order != null ? order.OrderNumber : "";
            fValues[1] = (string)values[1];
        }
        // 2: instrument
        private void get_col2(object[] values, string[] fValues)
        {
            values[2] = order != null ? order.Instrument : null;
            fValues[2] = values[2] != null ? values[2].ToString() : "";
        }
        // 3: amount, in lots or in units
        private void get_col3(object[] values, string[] fValues)
        {
            double amount = 0;
            if (order != null)
            {
                amount = SessionSettings.ShowLots ? order.Amount : order.UnitVolume;
            }
            values[3] = amount;
            fValues[3] = order != null ? amount.ToString() : "";
        }
        // 4: price
        private void get_col4(object[] values, string[] fValues)
        {
            values[4] = order != null ? order.Price : 0.0;
            fValues[4] = order != null ? Instrument.FormatValue(order.Price, order.Instrument) : "";
        }
        // 5: side
        private void get_col5(object[] values, string[] fValues)
        {
            values[5] = order != null ? order.BuySell : 0;
            fValues[5] = order != null ? Const.BuySellString(order.BuySell) : "";
        }
        private string get_col5()
        {
            return GetFormattedValue(5);
        }
        // 6: order type
        private void get_col6(object[] values, string[] fValues)
        {
            values[6] = order != null ? order.OrderType : 0;
            fValues[6] = order != null ? Const.OrderTypeName(order.OrderType) : "";
        }
        private string get_col6()
        {
            return GetFormattedValue(6);
        }
        // 7: time
        private void get_col7(object[] values, string[] fValues)
        {
            values[7] = order != null ? LocalTime : DateTime.MinValue;
            fValues[7] = order != null ? LocalTime.ToLongTimeString() : "";
        }
        private string get_col7()
        {
            return GetFormattedValue(7);
        }
        // 8: date
        private void get_col8(object[] values, string[] fValues)
        {
            values[8] = order != null ? LocalTime.Date : DateTime.MinValue;
            fValues[8] = order != null ? LocalTime.ToShortDateString() : "";
        }
        private string get_col8()
        {
            return GetFormattedValue(8);
        }
        // 9: current price the order is executed at
        private void get_col9(object[] values, string[] fValues)
        {
            double price = 0;
            if (order != null && order.Instrument != null)
            {
                price = order.BuySell == Const.VALUE_BUY ? order.Instrument.Ask : order.Instrument.Bid;
            }
            values[9] = price;
            fValues[9] = order != null ? Instrument.FormatValue(price, order.Instrument) : "";
        }
        private string get_col9()
        {
            return GetFormattedValue(9);
        }
        // 10: stop loss
        private void get_col10(object[] values, string[] fValues)
        {
            Order sl = order != null ? order.SLOrder : null;
            values[10] = sl != null ? sl.Price : 0.0;
            fValues[10] = sl != null ? Instrument.FormatValue(sl.Price, order.Instrument) : "";
        }
        private string get_col10()
        {
            return GetFormattedValue(10);
        }
        private string get_col0()
        {
            return GetFormattedValue(0);
        }
        // 11: take profit
        private void get_col11(object[] values, string[] fValues)
        {
            Order tp = order != null ? order.TPOrder : null;
            values[11] = tp != null ? tp.Price : 0.0;
            fValues[11] = tp != null ? Instrument.FormatValue(tp.Price, order.Instrument) : "";
        }
        // 12: time in force
        private void get_col12(object[] values, string[] fValues)
        {
            values[12] = order != null ? order.TimeInForce : 0;
            fValues[12] = order != null ? Const.TIFName(order.TimeInForce) : "";
        }
        // 13: status: the S/L or T/P of its parent order, or empty
        private void get_col13(object[] values, string[] fValues)
        {
            string status = "";
            Order parent = order != null ? order.ParentOrder : null;
            if (parent != null)
            {
                status = ResourceConverter.GetString(parent.SLOrder == order ? StringTable.GetText167() : StringTable.GetText168());
            }
            values[13] = status;
            fValues[13] = status;
        }
        // 14: cancel button
        private void get_col14(object[] values, string[] fValues)
        {
            values[14] = null;
            fValues[14] = ResourceConverter.GetString(StringTable.GetText052());
        }
        // instrument
        private string get_group0()
        {
            return GetFormattedValue(2);
        }
        // parent order, or the order itself
        private string get_group1()
        {
            if (order == null)
            {
                return "";
            }
            Order parent = order.ParentOrder;
            return parent != null ? parent.OrderNumber : order.OrderNumber;
        }
        // status
        private string get_group2()
        {
            return GetFormattedValue(13);
        }
    }
}
