// Stand-in for the JALMENEX broker's trading server (the real one can't be had): accounts, orders, positions,
// balances, the trade log, news and chat, and the market thread that moves prices and fills pending orders.
using System;
using System.Collections.Generic;
using System.Threading;

namespace BrokerServer
{
	internal class Account
	{
		internal string Id, Login, Password, Currency;
		internal double Balance, Locked;
		internal int Leverage;
	}

	internal class Order
	{
		internal int Id, Side, Type, Tif;
		internal Account Account;
		internal string Symbol;
		internal double Amount, Price;
		internal DateTime Time, Expiry;
	}

	internal class Position
	{
		internal int Id, Side, SlId, TpId;
		internal Account Account;
		internal string Symbol;
		internal double Amount, Price, Sl, Tp;
		internal DateTime Time;
	}

	internal class Trade
	{
		internal int Id, OrderId, Side, LotSize;
		internal DateTime Time;
		internal Account Account;
		internal string Symbol, Action;
		internal double Amount, Price, Profit;
	}

	internal class NewsItem
	{
		internal string Id, Source, Headline, Content, Link;
		internal DateTime Time;
	}

	internal class Result
	{
		internal int Code;
		internal string Text;
		internal int OrderId;

		internal Result(int code, string text, int orderId = 0)
		{
			Code = code;
			Text = text;
			OrderId = orderId;
		}
	}

	internal class Broker
	{
		internal const int Buy = 10000, Sell = 10001;
		internal const int Limit = 10030, Market = 10031, StopMarket = 10032, Stop = 10073;
		internal const int Gtc = 10008, Day = 10011, Gtx = 10012;

		internal readonly List<InstrumentType> Types = new List<InstrumentType>();
		internal readonly Dictionary<string, Instrument> Instruments = new Dictionary<string, Instrument>();
		internal readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>();
		internal readonly List<NewsItem> News = new List<NewsItem>();
		internal readonly Dictionary<int, Order> Orders = new Dictionary<int, Order>();
		internal readonly Dictionary<int, Position> Positions = new Dictionary<int, Position>();
		internal readonly List<Trade> Trades = new List<Trade>();
		private readonly List<Session> sessions = new List<Session>();
		private readonly Random random = new Random();
		private int nextId = 1000;

		#region market

		/// <summary>Fills the tick history of the last hours, then moves prices every tickMs.</summary>
		internal void Start(int historyHours, int tickMs)
		{
			DateTime now = DateTime.UtcNow;
			DateTime time = now.AddHours(-historyHours);
			foreach (Instrument instrument in Instruments.Values)
			{
				instrument.Set(instrument.Bid, time);
				for (DateTime t = time.AddSeconds(10); t < now; t = t.AddSeconds(10)) instrument.Move(random, t);
				instrument.DayOpen = instrument.High = instrument.Low = instrument.PrevClose = instrument.Bid;
				instrument.Volume = 0;
			}
			Thread thread = new Thread(() => { while (true) { Thread.Sleep(tickMs); Tick(); } });
			thread.IsBackground = true;
			thread.Start();
		}

		private void Tick()
		{
			lock (this)
			{
				DateTime now = DateTime.UtcNow;
				foreach (Instrument instrument in Instruments.Values)
				{
					instrument.Move(random, now);
					foreach (Session session in sessions)
						if (session.IsSubscribed(instrument.Name)) session.SendQuote(instrument);
				}
				foreach (Order order in new List<Order>(Orders.Values))
					if (order.Expiry != DateTime.MinValue && order.Expiry <= now) Cancel(order, "Order expired");
					else if (Reached(order)) Fill(order);
				foreach (Position position in new List<Position>(Positions.Values))
				{
					Instrument instrument = Instruments[position.Symbol];
					double close = position.Side == Buy ? instrument.Bid : instrument.Ask;
					bool up = position.Side == Buy;
					if (position.Sl > 0 && (up ? close <= position.Sl : close >= position.Sl))
						ClosePosition(position, position.Amount, close, "Stop loss");
					else if (position.Tp > 0 && (up ? close >= position.Tp : close <= position.Tp))
						ClosePosition(position, position.Amount, close, "Take profit");
				}
			}
		}

		private bool Reached(Order order)
		{
			Instrument instrument = Instruments[order.Symbol];
			double price = order.Side == Buy ? instrument.Ask : instrument.Bid;
			bool buy = order.Side == Buy;
			if (order.Type == Limit) return buy ? price <= order.Price : price >= order.Price;
			return buy ? price >= order.Price : price <= order.Price;
		}

		#endregion

		#region sessions

		internal void Add(Session session)
		{
			lock (this) sessions.Add(session);
		}

		internal void Remove(Session session)
		{
			lock (this) sessions.Remove(session);
		}

		/// <summary>Tells every client that its session ends (the server stops).</summary>
		internal void EndSessions()
		{
			lock (this)
				foreach (Session session in sessions) session.Send(15, "");
		}

		/// <summary>The accounts of the login, or null if the login or password is wrong.</summary>
		internal List<Account> Logon(Session session, string login, string password, out string text)
		{
			lock (this)
			{
				List<Account> list = AccountsOf(login);
				if (list.Count == 0 || list[0].Password != password)
				{
					text = "Invalid login or password";
					return null;
				}
				text = "Logged on";
				return list;
			}
		}

		internal List<Account> AccountsOf(string login)
		{
			List<Account> list = new List<Account>();
			foreach (Account account in Accounts.Values)
				if (account.Login == login) list.Add(account);
			return list;
		}

		private void SendTo(Account account, int code, string text)
		{
			foreach (Session session in sessions)
				if (session.Login == account.Login) session.Send(code, text);
		}

		#endregion

		#region trading

		internal Result PlaceOrder(string login, string accountId, string symbol, int side, int type, double amount, double price, int tif, double slOffset, double tpOffset)
		{
			lock (this)
			{
				Account account;
				Instrument instrument;
				if (!Accounts.TryGetValue(accountId, out account) || account.Login != login) return new Result(2, "Unknown account " + accountId);
				if (!Instruments.TryGetValue(symbol, out instrument)) return new Result(2, "Unknown instrument " + symbol);
				if (side != Buy && side != Sell) return new Result(2, "Invalid side");
				if (!(amount > 0)) return new Result(2, "Invalid amount");
				Order order = new Order { Id = nextId++, Account = account, Symbol = symbol, Side = side, Type = type, Amount = amount, Price = price, Tif = tif == 0 ? Gtc : tif, Time = DateTime.UtcNow, Expiry = Expiry(tif, DateTime.MinValue) };
				if (type == Market)
				{
					Position position = Open(order, "Market order filled");
					if (slOffset > 0) position.Sl = Math.Round(position.Price + (side == Buy ? -slOffset : slOffset) * instrument.PointSize, instrument.Precision);
					if (tpOffset > 0) position.Tp = Math.Round(position.Price + (side == Buy ? tpOffset : -tpOffset) * instrument.PointSize, instrument.Precision);
					if (position.Sl > 0 || position.Tp > 0) SetStops(position, position.Sl, position.Tp);
					return new Result(0, "Order filled", position.Id);
				}
				if (type != Limit && type != StopMarket && type != Stop) return new Result(2, "Unsupported order type " + type);
				if (!(price > 0)) return new Result(2, "Invalid price");
				Orders[order.Id] = order;
				SendTo(account, 27, OrderLine(order, true));
				Log(order.Id, account, symbol, side, amount, price, 0, "Order placed");
				return new Result(0, "Order placed", order.Id);
			}
		}

		/// <summary>Changes the amount and price given; a time in force given with a time still to come also sets the expiry (UTC).
		/// A time already passed (a stop's change sends the time of its request) leaves the validity as it was.</summary>
		internal Result Modify(string login, int orderId, double amount, double price, int tif, DateTime expiry)
		{
			lock (this)
			{
				Order order;
				if (!Orders.TryGetValue(orderId, out order) || order.Account.Login != login) return new Result(2, "Unknown order " + orderId);
				if (amount > 0) order.Amount = amount;
				if (price > 0) order.Price = price;
				if (tif != 0 && expiry > DateTime.UtcNow)
				{
					order.Tif = tif;
					order.Expiry = Expiry(tif, expiry);
				}
				SendTo(order.Account, 27, OrderLine(order, true));
				Log(order.Id, order.Account, order.Symbol, order.Side, order.Amount, order.Price, 0, "Order modified");
				return new Result(0, "Order modified", order.Id);
			}
		}

		internal Result SetStops(string login, int positionId, double sl, double tp)
		{
			lock (this)
			{
				Position position;
				if (!Positions.TryGetValue(positionId, out position) || position.Account.Login != login) return new Result(2, "Unknown position " + positionId);
				SetStops(position, sl, tp);
				return new Result(0, "Position modified", position.Id);
			}
		}

		private void SetStops(Position position, double sl, double tp)
		{
			position.Sl = sl > 0 ? sl : 0;
			position.Tp = tp > 0 ? tp : 0;
			if (position.Sl > 0 && position.SlId == 0) position.SlId = nextId++;
			if (position.Tp > 0 && position.TpId == 0) position.TpId = nextId++;
			SendTo(position.Account, 17, PositionLine(position));
		}

		internal Result Cancel(string login, int orderId)
		{
			lock (this)
			{
				Order order;
				if (!Orders.TryGetValue(orderId, out order) || order.Account.Login != login) return new Result(2, "Unknown order " + orderId);
				Cancel(order, "Order cancelled");
				return new Result(0, "Order cancelled", order.Id);
			}
		}

		private void Cancel(Order order, string action)
		{
			Orders.Remove(order.Id);
			SendTo(order.Account, 26, Wire.Line(order.Id));
			Log(order.Id, order.Account, order.Symbol, order.Side, order.Amount, order.Price, 0, action);
		}

		/// <summary>When an order expires: a day order at the time given, else at the day's end (UTC); a good-till order at the time given; others never.</summary>
		private static DateTime Expiry(int tif, DateTime time)
		{
			if (tif == Day && time == DateTime.MinValue) return DateTime.UtcNow.Date.AddDays(1);
			return tif == Day || tif == Gtx ? time : DateTime.MinValue;
		}

		/// <summary>Closes the position (amount of it if less) at the current quote.</summary>
		internal Result Close(string login, int positionId, double amount)
		{
			lock (this)
			{
				Position position;
				if (!Positions.TryGetValue(positionId, out position) || position.Account.Login != login) return new Result(2, "Unknown position " + positionId);
				Instrument instrument = Instruments[position.Symbol];
				ClosePosition(position, amount > 0 ? Math.Min(amount, position.Amount) : position.Amount, position.Side == Buy ? instrument.Bid : instrument.Ask, "Position closed");
				return new Result(0, "Position closed", position.Id);
			}
		}

		/// <summary>Closes offsetting positions against each other at one price, the middle of the current quote: of each side
		/// the amount the other side holds.</summary>
		internal Result CloseBy(string login, List<int> positionIds)
		{
			lock (this)
			{
				double buy = 0, sell = 0;
				foreach (int id in positionIds)
				{
					Position position;
					if (!Positions.TryGetValue(id, out position) || position.Account.Login != login) return new Result(2, "Unknown position " + id);
					if (position.Side == Buy) buy += position.Amount; else sell += position.Amount;
				}
				double[] left = { Math.Min(buy, sell), Math.Min(buy, sell) };
				foreach (int id in positionIds)
				{
					Position position = Positions[id];
					Instrument instrument = Instruments[position.Symbol];
					int side = position.Side == Buy ? 0 : 1;
					double amount = Math.Round(Math.Min(position.Amount, left[side]), 2);
					left[side] -= amount;
					if (amount > 0) ClosePosition(position, amount, Math.Round((instrument.Bid + instrument.Ask) / 2, instrument.Precision), "Position closed by opposite");
				}
				return new Result(0, "Positions closed");
			}
		}

		private void Fill(Order order)
		{
			Orders.Remove(order.Id);
			SendTo(order.Account, 26, Wire.Line(order.Id));
			Open(order, "Pending order filled");
		}

		private Position Open(Order order, string action)
		{
			Instrument instrument = Instruments[order.Symbol];
			Position position = new Position { Id = order.Id, Account = order.Account, Symbol = order.Symbol, Side = order.Side, Amount = order.Amount, Time = DateTime.UtcNow };
			position.Price = order.Side == Buy ? instrument.Ask : instrument.Bid;
			Positions[position.Id] = position;
			SendTo(order.Account, 17, PositionLine(position));
			Log(order.Id, order.Account, order.Symbol, order.Side, order.Amount, position.Price, 0, action);
			UpdateBalance(order.Account, 0);
			return position;
		}

		private void ClosePosition(Position position, double amount, double price, string action)
		{
			Instrument instrument = Instruments[position.Symbol];
			double profit = Math.Round(ToAccount((price - position.Price) * (position.Side == Buy ? 1 : -1) * amount * instrument.LotSize, instrument.Exp2, position.Account), 2);
			int closeId = nextId++;
			position.Amount = Math.Round(position.Amount - amount, 2);
			if (position.Amount > 0)
				SendTo(position.Account, 17, PositionLine(position));
			else
			{
				Positions.Remove(position.Id);
				SendTo(position.Account, 18, Wire.Line(position.Id, closeId, price, DateTime.UtcNow, position.Symbol));
			}
			Log(position.Id, position.Account, position.Symbol, position.Side == Buy ? Sell : Buy, amount, price, profit, action);
			UpdateBalance(position.Account, profit);
		}

		/// <summary>A sum in the currency in the account's currency, by the cross "currency/account" or "account/currency".</summary>
		private double ToAccount(double value, string currency, Account account)
		{
			Instrument cross;
			if (currency == account.Currency) return value;
			if (Instruments.TryGetValue(currency + "/" + account.Currency, out cross)) return value * cross.Bid;
			if (Instruments.TryGetValue(account.Currency + "/" + currency, out cross)) return value / cross.Bid;
			return value;
		}

		/// <summary>Adds the profit to the balance; the locked sum is the margin of the open positions.</summary>
		private void UpdateBalance(Account account, double profit)
		{
			account.Balance = Math.Round(account.Balance + profit, 2);
			double locked = 0;
			foreach (Position position in Positions.Values)
				if (position.Account == account)
					locked += ToAccount(position.Amount * Instruments[position.Symbol].LotSize * position.Price, Instruments[position.Symbol].Exp2, account) / Math.Max(account.Leverage, 1);
			account.Locked = Math.Round(locked, 2);
			SendTo(account, 28, BalanceLine(account));
		}

		private void Log(int orderId, Account account, string symbol, int side, double amount, double price, double profit, string action)
		{
			Trade trade = new Trade { Id = Trades.Count + 1, Time = DateTime.UtcNow, OrderId = orderId, Account = account, Symbol = symbol, Side = side, Amount = amount, Price = price, Profit = profit, Action = action, LotSize = Instruments[symbol].LotSize };
			Trades.Add(trade);
			SendTo(account, 3, Session.EventText(0, trade));
		}

		internal List<Trade> TradesOf(List<string> logins, DateTime from, DateTime to)
		{
			lock (this)
			{
				List<Trade> list = new List<Trade>();
				foreach (Trade trade in Trades)
					if (logins.Contains(trade.Account.Login) && trade.Time >= from && trade.Time <= to) list.Add(trade);
				return list;
			}
		}

		internal Result ChangePassword(string login, string oldPassword, string newPassword)
		{
			lock (this)
			{
				List<Account> list = AccountsOf(login);
				if (list.Count == 0 || list[0].Password != oldPassword) return new Result(2, "Wrong password");
				if (string.IsNullOrEmpty(newPassword)) return new Result(2, "Empty password");
				foreach (Account account in list) account.Password = newPassword;
				return new Result(0, "Password changed");
			}
		}

		/// <summary>Sends the text to the recipient's sessions (to every user if none is named) and back to the sender's.</summary>
		internal Result Chat(string from, string to, string text)
		{
			lock (this)
			{
				if (to != "" && AccountsOf(to).Count == 0) return new Result(2, "Unknown user " + to);
				string line = Wire.Line("chat", from, to, DateTime.UtcNow, text);
				foreach (Session session in sessions)
					if (session.Login != null && (to == "" || session.Login == to || session.Login == from)) session.Send(3, line);
				return new Result(0, "Message sent");
			}
		}

		#endregion

		#region message lines

		internal static string OrderLine(Order order, bool active)
		{
			return Wire.Line(order.Id, order.Account.Id, order.Symbol, order.Side, order.Type, order.Price, order.Amount, order.Tif, order.Time, active, "");
		}

		internal static string PositionLine(Position p)
		{
			return Wire.Line(p.Id, p.Account.Id, p.Symbol, p.Side, p.Price, p.Amount, p.Time,
				p.Sl > 0 ? p.SlId.ToString() : "", p.Sl, p.Tp > 0 ? p.TpId.ToString() : "", p.Tp, 0.0);
		}

		internal static string BalanceLine(Account account)
		{
			return Wire.Line(account.Id, account.Balance, account.Locked);
		}

		#endregion
	}
}
