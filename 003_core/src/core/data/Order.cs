/*
 * Order is a cached business object that is filled from an OpenOrderMessage and kept current by
 * the quotes of its instrument. Assigning Instrument subscribes to that instrument's
 * NewQuotePrimary event and runs the quote handler at once, so the close and open prices are set
 * before any new quote arrives. An order may hold a stop-loss and a take-profit child order, and
 * each child points back through BindTo. SetStopLoss and SetTakeProfit create, refill or drop
 * those children, keeping the DataCache and its added and removed events in step. Dispose drops
 * the quote subscription.
 */
#region Using directives

using System;
using interfaces;
using messages = core.messages;

using core.data;
using core.messages;
using App.Settings;

#endregion

namespace core.data
{
	/// <summary>
	/// Order summary description
	/// </summary>
	[CLSCompliant(false)]
	public class Order : DataCacheBusinessObject, IDisposable
	{
		#region Public properties

		public virtual Instrument Instrument
		{
			get
			{
				return m_instrument;
			}
			protected set
			{
				// The old instrument is unsubscribed before the new one is stored, so the order
				// never listens to two instruments at once.
				if (m_instrument != null)
				{
					m_instrument.NewQuotePrimary -= new EventHandler(instrument_NewQuote);
				}
				m_instrument = value;
				if (m_instrument != null)
				{
					m_instrument.NewQuotePrimary += new EventHandler(instrument_NewQuote);
					// Runs the handler right away, which fills CurPriceClose and CurPriceOpen and
					// raises OnUpdate without waiting for the next quote.
					instrument_NewQuote(value, EventArgs.Empty);
				}
			}
		}
		public Account Account
		{
			get
			{
				return m_account;
			}
		}
		public TrailingStop TrailingStop
		{
			get
			{
				return m_trailingStop;
			}
			internal set
			{
				m_trailingStop = value;
			}
		}
		public int BuySell
		{
			get
			{
				return m_buySell;
			}
		}
		public string OrderNumber
		{
			get
			{
				return m_orderNumber;
			}
		}
		public int OrderType
		{
			get
			{
				return m_orderType;
			}
		}
		public double Price
		{
			get
			{
				return m_price;
			}
			protected set
			{
				m_price = value;
			}
		}
		public DateTime UTCDateTime
		{
			get
			{
				return m_utcDateTime;
			}
		}
		public int TimeInForce
		{
			get
			{
				return m_timeInForce;
			}
		}
		public double Amount
		{
			get
			{
				return m_amount;
			}
		}
		public int UnitVolume
		{
			get
			{
				return m_unit;
			}
		}
		public bool Active
		{
			get
			{
				return m_active;
			}
		}
		public Order BindTo
		{
			get
			{
				return m_boundTo;
			}
			internal set
			{
				m_boundTo = value;
			}
		}
		public bool IsSLTP
		{
			get
			{
				return ((ParentSL != null) || (ParentTP != null));
			}
		}
		public Order ParentOrder
		{
			get
			{
				Order order = this.ParentSL;
				if (order == null)
				{
					order = this.ParentTP;
				}
				return order;
			}
		}
		public Order ParentSL
		{
			get
			{
				Order order = this.BindTo;
				// BindTo alone is not enough: the bound order must also hold this exact order as
				// its stop-loss. A child bound to a parent whose m_slOrder points elsewhere gets
				// null here.
				if (((order != null) && (order.m_slOrder != null)) && (order.m_slOrder == this))
				{
					return order;
				}
				return null;
			}
		}
		public Order ParentTP
		{
			get
			{
				Order order = this.BindTo;
				if (((order != null) && (order.m_tpOrder != null)) && (order.m_tpOrder == this))
				{
					return order;
				}
				return null;
			}
		}
		public Order SLOrder
		{
			get
			{
				return m_slOrder;
			}
		}
		internal void SetStopLoss(string orderNumber, double price, DateTime utcDateTime)
		{
			this.SetSLTPOrder(ref this.m_slOrder, orderNumber, Const.VALUE_STOP, price, utcDateTime);
		}
		public Order TPOrder
		{
			get
			{
				return m_tpOrder;
			}
		}
		internal void SetTakeProfit(string orderNumber, double price, DateTime utcDateTime)
		{
			this.SetSLTPOrder(ref this.m_tpOrder, orderNumber, Const.VALUE_LIMIT, price, utcDateTime);
		}
		/// <summary>
		/// Handles three cases. If orderNumber equals the DecodeString059 value, the child is
		/// removed. If a child exists with the same number, it is refilled and raises OnChange. If
		/// the number differs, the child leaves the cache under its old number and returns under
		/// the new one. With no child, a new one is built and added.
		/// </summary>
		protected void SetSLTPOrder(ref Order sltpOrder, string orderNumber, int orderType, double price, DateTime utcDateTime)
		{
			if (orderNumber == StringTable.DecodeString059())
			{
				// The local copy keeps the child reachable, so the removed event can still be
				// raised after the parent's field has been cleared.
				Order stopOrder = sltpOrder;
				if (stopOrder != null)
				{
					DataCache.RemoveOrderFromCache(stopOrder.OrderNumber);
					stopOrder.Dispose();
				}
				sltpOrder = null;
				if (stopOrder != null)
				{
					DataCache.RaiseRemovedOrder(stopOrder);
				}
			}
			else
			{
				if (sltpOrder != null)
				{
					sltpOrder.m_orderType = orderType;
					if (sltpOrder.OrderNumber == orderNumber)
					{
						FillCloseOrder(sltpOrder, orderNumber, price, utcDateTime);
						sltpOrder.OnChange(EventArgs.Empty);
					}
					else
					{
						// Removal happens before FillCloseOrder because that call overwrites
						// m_orderNumber, and the cache entry must be removed under the old number.
						DataCache.RemoveOrderFromCache(sltpOrder.OrderNumber);
						DataCache.RaiseRemovedOrder(sltpOrder);
						this.FillCloseOrder(sltpOrder, orderNumber, price, utcDateTime);
						DataCache.AddOrderToCache(sltpOrder);
						DataCache.RaiseAddedOrder(sltpOrder);
					}
				}
				else
				{
					Order order = new Order(this.DataCache, orderNumber);
					this.FillCloseOrder(order, orderNumber, price, utcDateTime);
					// FillCloseOrder does not set the order type, so it is set here for new
					// children.
					order.m_orderType = orderType;
					DataCache.AddOrderToCache(order);
					sltpOrder = order;
					DataCache.RaiseAddedOrder(sltpOrder);
				}
			}
		}
		/// <summary>
		/// Copies account, instrument, amount and units from this order into the child, binds the
		/// child to this order, marks it inactive and good-till-cancelled, and gives it the
		/// opposite side. For example, a buy parent yields a sell child.
		/// </summary>
		protected void FillCloseOrder(Order stopOrder, string orderNumber, double stopPrice, DateTime utcDateTime)
		{
			stopOrder.m_account = this.Account;
			// Going through the property, not the field, subscribes the child to the instrument's
			// quotes.
			stopOrder.Instrument = this.Instrument;
			stopOrder.m_orderNumber = orderNumber;
			stopOrder.m_price = Instrument.RoundValue(stopPrice, m_instrument);
			stopOrder.m_amount = m_amount;
			stopOrder.m_unit = m_unit;
			stopOrder.m_boundTo = this;
			stopOrder.m_active = false;
			stopOrder.m_buySell = (this.m_buySell == Const.VALUE_BUY) ? Const.VALUE_SELL : Const.VALUE_BUY;
			stopOrder.m_timeInForce = Const.VALUE_GTC;
			// A time that is not later than Const.MIN_DATETIME counts as absent, so the child
			// takes the parent's UTCDateTime instead.
			if (utcDateTime > Const.MIN_DATETIME)
			{
				stopOrder.m_utcDateTime = utcDateTime;
			}
			else
			{
				stopOrder.m_utcDateTime = this.UTCDateTime;
			}
		}
		public double CurPriceClose
		{
			get
			{
				return m_curPriceClose;
			}
		}
		public double CurPriceOpen
		{
			get
			{
				return m_curPriceOpen;
			}
		}
		#endregion

		#region Internal variables

		Instrument	m_instrument;
		Account		m_account;
		TrailingStop	m_trailingStop;
		int		m_buySell;
		int		m_orderType;
		double		m_price;
		int		m_timeInForce;
		double		m_amount;
		int		m_unit;
		bool		m_active;
		Order		m_boundTo;
		Order		m_slOrder;
		Order		m_tpOrder;
		double		m_curPriceClose;
		double		m_curPriceOpen;
		string		m_orderNumber = "";
		/// <summary>
		/// This holds local time until UpdateByMessage overwrites it with the message's UTC time.
		/// </summary>
		DateTime		m_utcDateTime= DateTime.Now;

		#endregion



		public Order(BaseDataCache dataCache, string orderNumber) : base(dataCache)
		{
			m_orderNumber = orderNumber;
		}

		/// <summary>
		/// The cast throws InvalidCastException for any message that is not an OpenOrderMessage.
		/// Quantity is rounded to 2 decimals, and units are the rounded product with the lot size:
		/// 1.234 becomes 1.23, and with a lot size of 100000 that gives 123000 units.
		/// </summary>
		public override void UpdateByMessage(Message msg)
		{
			OpenOrderMessage message = (OpenOrderMessage)msg;
			m_account = DataCache.GetAccountById(message.Account);
			Instrument = DataCache.GetInstrumentByName(message.Symbol);

			m_orderNumber = message.OrderNumber;
			m_orderType = message.OrderType;
			m_amount = Math.Round(message.Quantity, 2);
			m_price = Instrument.RoundValue(message.Price, m_instrument);
			m_buySell = message.BuySell;
			m_timeInForce = message.TimeInForce;
			m_utcDateTime = message.UTCDateTime;
			m_active = message.Active;

			m_unit = (int)(Math.Round(m_amount * m_instrument.LotSize));
			// The bound order is resolved only when the account was found. Otherwise m_boundTo
			// keeps its previous value.
			if (m_account != null)
			{
				if (message.BoundToOrderId == StringTable.DecodeString059())
				{
					m_boundTo = null;
				}
				else
				{
					// When the cache has no order with that id, GetOrCreateOrder is used instead,
					// so the reference can be resolved before that order's own message is
					// processed.
					Order order = this.DataCache.GetOrderById(message.BoundToOrderId);
					if (order == null)
					{
						m_boundTo = this.DataCache.GetOrCreateOrder(message.BoundToOrderId);
					}
					else
					{
						m_boundTo = order;
					}
				}
			}
		}
		/// <summary>
		/// OnUpdate is raised even when no instrument is set. Only the price refresh depends on
		/// having one.
		/// </summary>
		virtual protected void instrument_NewQuote(object sender, EventArgs e)
		{
			Instrument instrument = this.Instrument;
			if (instrument != null)
			{
				OnNewQuote(instrument);
			}
			OnUpdate(EventArgs.Empty);
		}
		/// <summary>
		/// A buy closes at the bid and opens at the ask, and a sell does the reverse. With bid
		/// 1.1000 and ask 1.1002, a buy gets close 1.1000 and open 1.1002.
		/// </summary>
		virtual protected void OnNewQuote(Instrument instrument)
		{
			if (m_buySell == Const.VALUE_BUY)
			{
				m_curPriceClose = instrument.Bid;
				m_curPriceOpen = instrument.Ask;
			}
			else
			{
				m_curPriceClose = instrument.Ask;
				m_curPriceOpen = instrument.Bid;
			}
			// The trailing stop is read into a local once, so the null check and the call use the
			// same object.
			TrailingStop trailingStop = m_trailingStop;
			if (trailingStop != null)
			{
				trailingStop.UpdateStopLoss(this);
			}
		}
		public string Name
		{
			get
			{
				return StringTable.DecodeString126() + m_orderNumber;
			}
		}
		public string FullName
		{
			get
			{
				return this.Name + GetVendorName();
			}
		}
		public override string ToString()
		{
			return this.FullName;
		}
		#region IDisposable Members

		/// <summary>
		/// Unsubscribing keeps the instrument's event from holding and calling this order after
		/// disposal.
		/// </summary>
		public override void Dispose()
		{
			if (m_instrument != null)
			{
				m_instrument.NewQuotePrimary -= new EventHandler(instrument_NewQuote);
			}
			base.Dispose();
		}
		#endregion
	}
}
