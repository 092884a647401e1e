/*
 * Defines event arguments for trade requests and news responses. TradeArgs pairs an instrument and
 * account with a callback passed to ParamEventArgs. MarketOrderArgs adds operation, price, amount
 * and stop-loss and take-profit offsets. DelayedOrderArgs adds duration, order type, binding and a
 * stop price. Each constructor chains upward, so fields set by a base constructor are filled for
 * every subclass. GetNewsResponceArgs pairs a GetNewsArgs request with its news list.
 */
using core.data;
using System;
using System.Collections.Generic;
using utils;

namespace core.interfaces
{
		public class TradeArgs : global::interfaces.ParamEventArgs
		{
				private Instrument instrument;
				private Account account;

				public TradeArgs(EventHandler callBack)
						: base(callBack)
				{
				}

				public TradeArgs(Instrument instrument, Account account, EventHandler callBack) : base (callBack)
				{
						this.instrument = instrument;
						this.account = account;
				}

				/// <summary>
				/// Reads the cache through the instrument, so it throws NullReferenceException when
				/// the callback-only constructor was used and no Instrument was set.
				/// </summary>
				public BaseDataCache DataCache
				{
						get { return instrument.DataCache; }
				}

				public Instrument Instrument
				{
						get { return instrument; }
						set { instrument = value; }
				}

				public Account Account
				{
						get { return account; }
						set { account = value; }
				}
		}

		public class MarketOrderArgs : TradeArgs
		{
				private int operation;
				/// <summary>
				/// Stays NaN when the callback-only constructor is used and no price is assigned.
				/// </summary>
				private double price = double.NaN;
				private double amount;
				private double slOffset;
				private double tpOffset;
				private bool trailingStop;

				public MarketOrderArgs(EventHandler callBack) : base(callBack)
				{
				}

				public MarketOrderArgs(Instrument instrument, int operation, double price,
						double amount, double slOffset, double tpOffset, Account account, EventHandler callBack) : base(instrument, account, callBack)
				{
						this.operation = operation;
						this.price = price;
						this.amount = amount;
						this.slOffset = slOffset;
						this.tpOffset = tpOffset;
				}
				
				public int Operation
				{
						get { return operation; }
						set { operation = value; }
				}

				public double Price
				{
						get { return price; }
						set { price = value; }
				}

				public double Amount
				{
						get { return amount; }
						set { amount = value; }
				}

				public double SLOffset
				{
						get { return slOffset; }
						set 
						{ 
								slOffset = value;
								// While trailing is on, the stop-loss offset never drops below 10:
								// for example, SLOffset = 4 stores 10.
								if (trailingStop && slOffset < 10)
										slOffset = 10;
						}
				}

				public double TPOffset
				{
						get { return tpOffset; }
						set { tpOffset = value; }
				}

				public bool TrailingStop
				{
						get { return trailingStop; }
						set 
						{ 
								trailingStop = value;
								// Turning trailing on raises an offset already below 10, so the
								// floor holds whichever property is set first. Turning it off
								// leaves the offset unchanged.
								if (value && slOffset < 10)
										slOffset = 10;
						}
				}
		}

		public class DelayedOrderArgs : MarketOrderArgs
		{
				private int duration;
				private int orderType;
				private string boundTo = "";
				private double stopPrice;

				/// <summary>
				/// Takes its arguments in a different order from MarketOrderArgs: account and
				/// callback come before duration, and the offsets come after the binding. It
				/// forwards them to the base in the base's own order.
				/// </summary>
				public DelayedOrderArgs(Instrument instrument, int operation, double price,
						double amount, Account account, EventHandler callBack, 
						int duration, int orderType, string boundTo, double slOffset, double tpOffset, double stopPrice) 
						: base(instrument,operation, price, amount, slOffset, tpOffset,  account, callBack)
				{
						this.duration = duration;
						this.orderType = orderType;
						this.boundTo = boundTo;
						this.stopPrice = stopPrice;
				}

				public int Duration
				{
						get { return duration; }
						set { duration = value; }
				}

				public int OrderType
				{
						get { return orderType; }
						set { orderType = value; }
				}

				public string BoundTo
				{
						get { return boundTo; }
						set { boundTo = value; }
				}

				public double StopPrice
				{
						get { return stopPrice; }
						set { stopPrice = value; }
				}
		}

		public class GetNewsResponceArgs : global::interfaces.ResponseEventArgs
		{
				private GetNewsArgs request;
				private List<News> newsList;

				public GetNewsArgs Request
				{
						get { return request; }
				}

				public List<News> NewsList
				{
						get { return newsList; }
				}

				/// <summary>
				/// Always hands the ResponseEventArgs base the fixed code 0 and an empty message.
				/// </summary>
				public GetNewsResponceArgs(GetNewsArgs request, List<News> newsList) : base(0, "")
				{
						this.request = request;
						this.newsList = newsList;
				}
		}
}
