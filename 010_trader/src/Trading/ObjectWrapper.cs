namespace Trading
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;

	using core;
	using core.data;
	using core.interfaces;

	using guicore;

	using interfaces;

	using utils.resources;

	/// <summary>
	/// Trading commands: orders, closing of positions, cancelling, S/L and T/P, and the positions menu
	/// </summary>
	partial class ObjectWrapper
	{
		/// <summary>
		/// Action of 003's trailing stop (OrderEventKind.SET_SLTP) and of the S/L, T/P form
		/// </summary>
		internal const string SetSltpActionId = "SET_SLTP";

		internal override string[] ActionIds
		{
			get
			{
				return new string[]
				{
					StringTable.GetText009(), StringTable.GetText017(), StringTable.GetText056(), SetSltpActionId,
					StringTable.GetText014(), StringTable.GetText016(), StringTable.GetText018(), StringTable.GetText019(),
					StringTable.GetText021(), StringTable.GetText022(), StringTable.GetText023(), StringTable.GetText024(),
					StringTable.GetText337()
				};
			}
		}

		private SessionSettings Settings
		{
			get { return Host.Settings; }
		}

		internal override ActionResult Execute(object sender, string actionId, EventArgs eventArgs)
		{
			IDataCacheAccessControl cp = Host.ControlPoint;
			ParamEventArgs args = eventArgs as ParamEventArgs;
			if (cp == null || args == null)
			{
				return ActionResult.Unprocessed;
			}
			if (actionId == StringTable.GetText009())
			{
				return PlaceOrder(cp, sender, args as TradeArgs);
			}
			if (actionId == StringTable.GetText017())
			{
				return ClosePosition(cp, sender, args);
			}
			if (actionId == StringTable.GetText056())
			{
				return CancelOrder(cp, sender, args as CancelOrderArgs);
			}
			if (actionId == SetSltpActionId)
			{
				return SetStop(cp, sender, args);
			}
			if (actionId == StringTable.GetText337())
			{
				ModifyOrderArgs modifyArgs = args as ModifyOrderArgs;
				if (modifyArgs == null || modifyArgs.Order == null)
				{
					return ActionResult.Unprocessed;
				}
				if (!args.QuiteMode && Settings.ConfirmOrderChange && !Confirm(ResourceConverter.GetString(StringTable.GetText337()) + StringTable.GetText025() + modifyArgs.Order.OrderNumber + StringTable.GetText026(), StringTable.GetText336()))
				{
					return Done;
				}
				Report(args, cp.ReplaceOrder(modifyArgs.Order.DataCache.VendorName, sender, modifyArgs));
				return Done;
			}
			if (actionId == StringTable.GetText021() || actionId == StringTable.GetText022())
			{
				return CloseList(cp, sender, args as ClosePositionListArgs);
			}
			if (actionId == StringTable.GetText024())
			{
				ClosePositionListArgs listArgs = args as ClosePositionListArgs;
				if (listArgs == null || listArgs.PositionList == null || listArgs.PositionList.Count != 2)
				{
					return ActionResult.Unprocessed;
				}
				return CloseList(cp, sender, listArgs);
			}
			Order order = (args is OrderArgs) ? ((OrderArgs)args).Order : null;
			if (order == null)
			{
				return ActionResult.Unprocessed;
			}
			if (actionId == StringTable.GetText014() || actionId == StringTable.GetText016())
			{
				OrderStopEditForm form = new OrderStopEditForm(order, actionId == StringTable.GetText014() ? Const.VALUE_SLTP_STOP : Const.VALUE_SLTP_LIMIT, Settings, Host.WorkSpace);
				form.Show();
				return Done;
			}
			if (actionId == StringTable.GetText018() || actionId == StringTable.GetText019())
			{
				int type = actionId == StringTable.GetText018() ? Const.VALUE_SLTP_STOP : Const.VALUE_SLTP_LIMIT;
				Order stopOrder = type == Const.VALUE_SLTP_STOP ? order.SLOrder : order.TPOrder;
				if (stopOrder == null)
				{
					return Done;
				}
				return SetStop(cp, sender, new SetSLTPOrderArgs(order, stopOrder, 0, type, type == Const.VALUE_SLTP_STOP, null));
			}
			if (actionId == StringTable.GetText023())
			{
				OrderForm form = new OrderForm(order, Settings, Host.WorkSpace);
				form.Show();
				return Done;
			}
			return ActionResult.Unprocessed;
		}

		/// <summary>
		/// Shows the broker's answer and passes it to the caller's callback
		/// </summary>
		private void Report(ParamEventArgs args, ResponseEventArgs response)
		{
			if (!args.QuiteMode && Host.WorkSpace != null)
			{
				GuiCore.ShowResultMessage(response, response != null ? response.Response : "", Host.WorkSpace);
			}
			if (args.CallBack != null)
			{
				args.CallBack(this, response);
			}
		}

		/// <summary>
		/// Places a market or a pending order after the user confirms it
		/// </summary>
		private ActionResult PlaceOrder(IDataCacheAccessControl cp, object sender, TradeArgs args)
		{
			if (args == null || args.Instrument == null)
			{
				return ActionResult.Unprocessed;
			}
			bool confirm = (args is DelayedOrderArgs) ? Settings.ConfirmOrderCreate : Settings.ConfirmOpenPosition;
			if (!args.QuiteMode && confirm && !Confirm(GuiCore.GetPlaceOrderMessage(args, Settings), StringTable.GetText009()))
			{
				return Done;
			}
			Report(args, cp.PlaceOrder(args.Instrument.DataCache.VendorName, sender, args));
			return Done;
		}

		private ActionResult ClosePosition(IDataCacheAccessControl cp, object sender, ParamEventArgs args)
		{
			ClosePositionArgs closeArgs = args as ClosePositionArgs;
			if (closeArgs != null && closeArgs.Position != null)
			{
				if (!args.QuiteMode && Settings.ConfirmClosePosition && !Confirm(ResourceConverter.GetString(StringTable.GetText017()) + StringTable.GetText025() + closeArgs.Position.OrderNumber + StringTable.GetText026(), StringTable.GetText017()))
				{
					return Done;
				}
				Report(args, cp.ClosePosition(closeArgs.Position.DataCache.VendorName, sender, args));
				return Done;
			}
			ClosePositionListArgs listArgs = args as ClosePositionListArgs;
			if (listArgs != null)
			{
				return CloseList(cp, sender, listArgs);
			}
			return ActionResult.Unprocessed;
		}

		/// <summary>
		/// Shows the positions a list closes, and closes them per vendor when the user agrees
		/// </summary>
		private ActionResult CloseList(IDataCacheAccessControl cp, object sender, ClosePositionListArgs args)
		{
			if (args == null)
			{
				return ActionResult.Unprocessed;
			}
			List<Position> positions = args.PositionList != null ? args.PositionList : new List<Position>();
			if (positions.Count == 0)
			{
				return Done;
			}
			if (!args.QuiteMode)
			{
				OrderSummaryForm form = new OrderSummaryForm(positions.ConvertAll<Order>(delegate(Position p) { return p; }), Settings, Host.WorkSpace);
				if (form.ShowDialog() != DialogResult.OK)
				{
					return Done;
				}
			}
			if (args is ClosePositionByInstrumentArgs)
			{
				Report(args, cp.ClosePosition(((ClosePositionByInstrumentArgs)args).Instrument.DataCache.VendorName, sender, args));
				return Done;
			}
			if (args is ClosePositionByAccountArgs)
			{
				Report(args, cp.ClosePosition(((ClosePositionByAccountArgs)args).Account.DataCache.VendorName, sender, args));
				return Done;
			}
			Dictionary<string, List<Position>> byVendor = new Dictionary<string, List<Position>>();
			foreach (Position position in positions)
			{
				string vendor = position.DataCache.VendorName;
				if (!byVendor.ContainsKey(vendor))
				{
					byVendor[vendor] = new List<Position>();
				}
				byVendor[vendor].Add(position);
			}
			foreach (KeyValuePair<string, List<Position>> pair in byVendor)
			{
				ClosePositionListArgs vendorArgs = new ClosePositionListArgs(pair.Value, args.Mutual, args.CallBack);
				vendorArgs.QuiteMode = args.QuiteMode;
				Report(vendorArgs, cp.ClosePosition(pair.Key, sender, vendorArgs));
			}
			return Done;
		}

		private ActionResult CancelOrder(IDataCacheAccessControl cp, object sender, CancelOrderArgs args)
		{
			if (args == null || args.OrderList == null || args.OrderList.Count == 0)
			{
				return ActionResult.Unprocessed;
			}
			Order order = args.OrderList[0];
			if (!args.QuiteMode && Settings.ConfirmOrderCancel && !Confirm(ResourceConverter.GetString(StringTable.GetText056()) + StringTable.GetText025() + order.OrderNumber + StringTable.GetText026(), StringTable.GetText056()))
			{
				return Done;
			}
			Report(args, cp.CancelOrder(order.DataCache.VendorName, sender, args));
			return Done;
		}

		/// <summary>
		/// Sets (price above 0) or removes (price 0) the S/L or the T/P of an order or a position
		/// </summary>
		private ActionResult SetStop(IDataCacheAccessControl cp, object sender, ParamEventArgs args)
		{
			Order order;
			int type;
			double price;
			bool cancelTrailing;
			SetSLTPOrderArgs typedArgs = args as SetSLTPOrderArgs;
			SetSLTPArgs stopArgs = args as SetSLTPArgs;
			if (typedArgs != null)
			{
				order = typedArgs.Order;
				type = typedArgs.SLTPType;
				price = typedArgs.SLTPPrice;
				cancelTrailing = typedArgs.CancelTrailing;
			}
			else if (stopArgs != null)
			{
				order = stopArgs.Order;
				type = Const.VALUE_SLTP_STOP;
				price = stopArgs.Price;
				cancelTrailing = stopArgs.CancelTrailing;
			}
			else
			{
				return ActionResult.Unprocessed;
			}
			if (order == null)
			{
				return ActionResult.Unprocessed;
			}
			if (!args.QuiteMode && Settings.ConfirmOrderChange && !Confirm(ResourceConverter.GetString(price == 0 ? (type == Const.VALUE_SLTP_STOP ? StringTable.GetText018() : StringTable.GetText019()) : (type == Const.VALUE_SLTP_STOP ? StringTable.GetText014() : StringTable.GetText016())) + StringTable.GetText025() + order.OrderNumber + StringTable.GetText026(), StringTable.GetText336()))
			{
				return Done;
			}
			if (cancelTrailing && order.TrailingStop != null)
			{
				order.DataCache.RemoveTralingStop(order.OrderNumber);
			}
			// both stops travel together: the one not changed keeps its price (0 = none)
			double stopLoss = type == Const.VALUE_SLTP_STOP ? price : (order.SLOrder != null ? order.SLOrder.Price : 0);
			double takeProfit = type == Const.VALUE_SLTP_LIMIT ? price : (order.TPOrder != null ? order.TPOrder.Price : 0);
			ModifyOrderArgs modifyArgs = new ModifyOrderArgs(order, order.Instrument, order.BuySell, order.Amount, type, order.TimeInForce,
				takeProfit, stopLoss, order, DateTime.UtcNow, args.CallBack);
			modifyArgs.QuiteMode = args.QuiteMode;
			Report(modifyArgs, cp.ReplaceOrder(order.DataCache.VendorName, sender, modifyArgs));
			return Done;
		}
	}
}
