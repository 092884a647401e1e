/*
 * Keeps a stop-loss trailing behind the price of one order. Attach links the order both ways and
 * at once places a stop trailOffset base points from the current price. UpdateStopLoss then moves
 * the stop by trailStep points each time the price has drawn trailOffset + trailStep points away
 * from it. Every stop change is sent as a SET_SLTP action through ResourceConverter.DoAction.
 * Dispose unlinks the order.
 */
using System;
using utils.resources;
using core.interfaces;

namespace core.data
{
	public class TrailingStop : IDisposable
	{
		private Order order = null;
		private int trailStep;
		private double trailOffset;

		public Order OwnerOrder { get { return order; } }

		internal TrailingStop(int trailStep)
		{
			this.trailStep = trailStep;
		}

		internal void Attach(Order newOrder, double trailOffset)
		{
			// The previous order's back-reference is cleared first, so that order no longer points
			// at this trail.
			if (order != null) order.TrailingStop = null;
			// Orders for which IsSLTP is true are not attached.
			if (newOrder != null && !newOrder.IsSLTP)
			{
				order = newOrder;
				if (order != null) order.TrailingStop = this;
				this.trailOffset = trailOffset;
				TrailTo( order );
			}
		}



		/// <summary>
		/// Values below 10 are ignored, and the previous step is kept.
		/// </summary>
		public int TrailStep { get { return trailStep; } set { if (value >= 10) trailStep = value; } }
		public double TrailOffset { get { return trailOffset; } }

		/// <summary>
		/// Returns the distance between the current price and the stop in base points, rounded to
		/// one decimal. It returns 0 when there is no order or no stop.
		/// </summary>
		private double GetDistance(Order order)
		{
			if (order != null)
			{
				double curPrice = GetCurPrice(order);
				double slPrice = GetSLPrice(order);
				double basePoint = order.Instrument.BasePoint;
				if (!Double.IsNaN(slPrice))
				{
					double dist = Math.Abs(curPrice - slPrice);
					return Math.Round(dist / basePoint, 1);
				}
			}
			return 0;
		}

		/// <summary>
		/// Returns the step once the stop is at least the offset away, and the offset before that.
		/// </summary>
		public double TrailLimit
		{
			get
			{
				double currentDist = GetDistance(order);
				if (currentDist >= TrailOffset)
				{
					return TrailStep;
				}
				else
				{
					return TrailOffset;
				}
			}
		}

		public double CurrentTrailLimit
		{
			get
			{
				double currentDist = GetDistance(order);
				return currentDist - TrailOffset;
			}
		}

		private double GetCurPrice(Order order)
		{
			if (order != null)
			{
				// A position is measured at its close price, and any other order at its own price.
				if (order is Position)
				{
					return order.CurPriceClose;
				}
				else
				{
					return order.Price;
				}
			}
			return Double.NaN;
		}

		private double GetSLPrice(Order order)
		{
			Order slOrder = order == null ? null : order.SLOrder;
			return slOrder == null ? Double.NaN : slOrder.Price;
		}

		/// <summary>
		/// Returns NaN when the stop should stay where it is. Example for a buy with offset 20,
		/// step 10, current price 1.2060 and stop 1.2020: the gap is 40 points, which is at least
		/// 30, so the stop moves up one step to 1.2030.
		/// </summary>
		private double GetNewSLPrice(Order order)
		{
			if (order != null)
			{
				double curPrice = GetCurPrice(order);
				double slPrice = GetSLPrice(order);
				double basePoint = order.Instrument.BasePoint;
				
				if (!Double.IsNaN(slPrice))
				{
					double delta = Math.Abs(curPrice - slPrice);
					int cnt = (int)(delta / basePoint);
					if (cnt < trailOffset + trailStep)
						return Double.NaN;
				}

				if (Double.IsNaN(slPrice))
				{
					if (order.BuySell == Const.VALUE_BUY)
					{
						slPrice = curPrice - trailOffset * basePoint;
					}
					else
					{
						slPrice = curPrice + trailOffset * basePoint;
					}
				}
				else
				{
					if (order.BuySell == Const.VALUE_BUY)
					{
						slPrice += trailStep * basePoint;
					}
					else
					{
						slPrice -= trailStep * basePoint;
					}
				}

				// A stop below one base point is rejected.
				if (slPrice < basePoint)
				{
					return Double.NaN;
				}

				return slPrice;
			}
			return Double.NaN;
		}

		/// <summary>
		/// Sets the stop at exactly trailOffset points from the current price, whatever stop the
		/// order already has.
		/// </summary>
		private void TrailTo(Order order)
		{
			if (order != null)
			{
				double curPrice = GetCurPrice(order);
				double basePoint = order.Instrument.BasePoint;
				double newSLPrice;
				if (order.BuySell == Const.VALUE_BUY)
				{
					newSLPrice = curPrice - trailOffset * basePoint;
				}
				else
				{
					newSLPrice = curPrice + trailOffset * basePoint;
				}

				SetSLTPArgs args = new SetSLTPArgs(order, order.SLOrder, newSLPrice, false, null);
				args.QuiteMode = true;
				ResourceConverter.DoAction(this, OrderEventKind.SET_SLTP.ToString(), args);
			}
		}

		internal void UpdateStopLoss(Order order)
		{
			if (order != null)
			{
				// Busy orders are skipped, so the stop can move on a later update.
				if(!order.Busy)
				{
					double newSLPrice = GetNewSLPrice(order);
					if (!Double.IsNaN(newSLPrice))
					{
						SetSLTPArgs newArgs = new SetSLTPArgs(order, order.SLOrder, newSLPrice, false, null);
						newArgs.QuiteMode = true;
						ResourceConverter.DoAction(this, OrderEventKind.SET_SLTP.ToString(), newArgs);
					}
				}
			}
		}


		#region IDisposable Members

		public void Dispose()
		{
			Attach(null, 0);
		}

		#endregion
	}
}
