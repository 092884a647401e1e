/*
 * Carries the parameters of an order modification, handed to a handler together with the callback
 * that the ParamEventArgs base receives. All fields are set once in the constructor and exposed
 * only through getters, so the values stay as given for the life of the object.
 */
using System;

using interfaces;
using core.data;

namespace core.interfaces
{
	public class ModifyOrderArgs : ParamEventArgs
	{
		private Order order;
		private Instrument instrument;
		private int operation;
		private double amount;
		private int orderType;
		private int tif;
		private double limitPrice;
		private double stopPrice;
		private Order boundToOrder;
		private DateTime dateTime;

		public Order Order { get { return order; } }
		public Instrument Instrument { get { return instrument; } }
		public int Operation { get { return operation; } }
		public double Amount { get { return amount; } }
		public int OrderType { get { return orderType; } }
		public int Tif { get { return tif; } }
		public double LimitPrice { get { return limitPrice; } }
		public double StopPrice { get { return stopPrice; } }
		public Order BoundTo { get { return boundToOrder; } }
		public DateTime DateTime { get { return dateTime; } }

		/// <summary>
		/// BoundTo holds the order passed in boundTo and is stored as given. No argument is checked
		/// here, so null orders or instruments pass through unchanged.
		/// </summary>
		public ModifyOrderArgs(
			Order order,
			Instrument instrument,
			int operation,
			double amount,
			int orderType,
			int tif,
			double limitPrice,
			double stopPrice,
			Order boundTo,
			DateTime dateTime,
			EventHandler callBack ) :
			base(callBack)
		{
			this.order = order;
			this.instrument = instrument;
			this.operation = operation;
			this.amount = amount;
			this.orderType = orderType;
			this.tif = tif;
			this.limitPrice = limitPrice;
			this.stopPrice = stopPrice;
			this.boundToOrder = boundTo;
			this.dateTime = dateTime;
		}
	}
}
