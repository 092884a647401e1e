/*
 * Carries one or more orders to cancel, an optional price and a callback handed to the base event
 * arguments.
 */
using System;
using System.Collections.Generic;

using core.data;

using interfaces;


namespace core.interfaces
{
	public class CancelOrderArgs : ParamEventArgs
	{
		private double price;
		public double Price
		{
			get
			{
				return price;
			}
		}

		private List<Order> orders;
		public List<Order> OrderList
		{
			get
			{
				return orders;
			}
		}

		/// <summary>
		/// Only this constructor sets a price; the others leave it 0.
		/// </summary>
		public CancelOrderArgs(Order order, double price, EventHandler callBack)
			:
			this(new List<Order>(), callBack)
		{
			orders.Add(order);

			this.price = price;
		}

		public CancelOrderArgs(Order order, EventHandler callBack)
			:
			this(new List<Order>(), callBack)
		{
			orders.Add(order);
		}

		public CancelOrderArgs(List<Order> orderList, EventHandler callBack)
			:
			base(callBack)
		{
			// The caller's list is kept as given, so later changes to it show through OrderList.
			orders = orderList;
		}
	}
}
