/*
 * Snapshots an instrument row's order-entry values: symbol, order type, price, quantity, stop-loss
 * and take-profit offsets, and the trailing-stop flag. The snapshot can be cloned and is exposed
 * through plain get/set properties. The ClassConverter attribute registers it under its key with
 * the utils.settings converters.
 */
using System;

using utils.settings;

using guicore.dataview;
using guicore.controls.element;
using interfaces;

using core.data;

namespace Trading
{
    [ClassConverter("infit", typeof(InstrumentOrderSettings))]
    class InstrumentOrderSettings : ICloneable
	{
		string		instName;
		int			orderType;
		double		orderPrice;
		double		quantity;
		double		sl;
		double		tp;
		bool		ts;
		//
		public InstrumentOrderSettings()
		{
		}
		public InstrumentOrderSettings(InstrumentItem instItem)
		{
            // The symbol is taken only when an instrument is attached, leaving instName null
            // otherwise; the other values are copied regardless.
            if(instItem.Instrument != null)
            {
                instName = instItem.Instrument.ToString();
            }
            orderType = instItem.OrderType;
            orderPrice = instItem.OrderPrice;
            quantity = instItem.Quantity;
            // StopLoss and TakeProfit later return exactly what SLOffset and TPOffset held here.
            sl = instItem.SLOffset;
            tp = instItem.TPOffset;
            ts = instItem.TrailingStop;
		}
		/// <summary>
		/// Every field is a value type or an immutable string, so a member-wise copy gives a fully
		/// independent clone.
		/// </summary>
		public object Clone()
		{
			InstrumentOrderSettings clone = new InstrumentOrderSettings();
            //
            clone.instName  = instName;
            clone.orderPrice = orderPrice;
            clone.orderType = orderType;
            clone.quantity = quantity;
            clone.sl = sl;
            clone.tp = tp;
            clone.ts = ts;
            //
            return clone;
		}
		//
		public string Symbol
		{
			get { return instName; }
			set { instName = value; }
		}
		public int Type
		{
			get { return orderType; }
			set { orderType = value; }
		}
		public double Price
		{
			get { return orderPrice; }
			set { orderPrice = value; }
		}
		public double Quantity
		{
			get { return quantity; }
			set { quantity = value; }
		}
		public double StopLoss
		{
			get { return sl; }
			set { sl = value; }
		}
		public double TakeProfit
		{
			get { return tp; }
			set { tp = value; }
		}
		public bool TrailingStop
		{
			get { return ts; }
			set { ts = value; }
		}
	}
}
