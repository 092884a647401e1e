// Stand-in for the JALMENEX broker's trading server (the real one can't be had): one client connection,
// its logon and the requests it sends.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace BrokerServer
{
	internal class Session
	{
		private const int ChunkSize = 60000;

		private readonly Broker broker;
		private readonly TcpClient client;
		private readonly Stream stream;
		private readonly object sendLock = new object();
		private readonly HashSet<string> subscribed = new HashSet<string>();
		internal volatile string Login;

		internal Session(Broker broker, TcpClient client)
		{
			this.broker = broker;
			this.client = client;
			stream = client.GetStream();
		}

		internal void Run()
		{
			broker.Add(this);
			try
			{
				Send(255, "");
				byte[] body;
				while ((body = Wire.ReadFrame(stream)) != null)
				{
					if (body[0] == 10) Send(10, "");
					else if (body[0] == 254) break;
					else if (body[0] == 3) Handle(Wire.Records(body)[0]);
				}
			}
			catch (IOException) { }
			catch (ObjectDisposedException) { }
			finally
			{
				broker.Remove(this);
				client.Close();
				Console.WriteLine("session closed: " + (Login ?? "(not logged on)"));
			}
		}

		internal void Send(int code, string text)
		{
			byte[] frame = Wire.Frame(code, text);
			lock (sendLock)
			{
				try { stream.Write(frame, 0, frame.Length); }
				catch (IOException) { }
				catch (ObjectDisposedException) { }
			}
		}

		internal bool IsSubscribed(string symbol)
		{
			lock (subscribed) return subscribed.Contains(symbol);
		}

		internal void SendQuote(Instrument i)
		{
			Send(1, Wire.Line(i.Name, i.Bid, i.Ask, i.DayOpen, i.High, i.Low, i.Volume, DateTime.UtcNow, i.PrevClose));
		}

		private Result Answer(string requestId, Result result)
		{
			Send(3, Wire.Line("result", requestId, result.Code, result.Text, result.OrderId == 0 ? "" : result.OrderId.ToString()));
			return result;
		}

		/// <summary>A trade request that failed is also refused by a message of its kind (23 create, 24 execute, 35 remove).</summary>
		private void Refuse(int code, string orderId, Result result)
		{
			if (result.Code != 0) Send(code, Wire.Line(orderId, result.Text));
		}

		private void Handle(string[] f)
		{
			string command = f[0], id = Wire.Field(f, 1);
			if (command == "logon") { Logon(f); return; }
			if (Login == null) { Answer(id, new Result(5, "Not logged on")); return; }
			switch (command)
			{
				case "subscribe":
				case "unsubscribe":
					lock (subscribed)
						for (int i = 2; i < f.Length; i++)
							if (command == "subscribe") subscribed.Add(f[i]); else subscribed.Remove(f[i]);
					Answer(id, new Result(0, "OK"));
					break;
				case "history": History(f); break;
				case "order":
					Refuse(23, "", Answer(id, broker.PlaceOrder(Login, Wire.Field(f, 2), Wire.Field(f, 3), Wire.Int(Wire.Field(f, 4)), Wire.Int(Wire.Field(f, 5)),
						Wire.Num(Wire.Field(f, 6)), Price(f, 7), Wire.Int(Wire.Field(f, 9)), Wire.Num(Wire.Field(f, 10)), Wire.Num(Wire.Field(f, 11)))));
					break;
				case "modify": Refuse(24, f[2], Answer(id, broker.Modify(Login, Wire.Int(Wire.Field(f, 2)), Wire.Num(Wire.Field(f, 3)), Price(f, 4), Wire.Int(Wire.Field(f, 6)), Wire.Time(Wire.Field(f, 7))))); break;
				case "sltp": Refuse(24, f[2], Answer(id, broker.SetStops(Login, Wire.Int(Wire.Field(f, 2)), Wire.Num(Wire.Field(f, 5)), Wire.Num(Wire.Field(f, 4))))); break;
				case "cancel": Refuse(35, f[2], Answer(id, broker.Cancel(Login, Wire.Int(Wire.Field(f, 2))))); break;
				case "close": Refuse(24, f[2], Answer(id, broker.Close(Login, Wire.Int(Wire.Field(f, 2)), Wire.Num(Wire.Field(f, 3))))); break;
				case "closeby":
					List<int> ids = new List<int>();
					for (int i = 2; i < f.Length; i++) ids.Add(Wire.Int(f[i]));
					Refuse(24, Wire.Field(f, 2), Answer(id, broker.CloseBy(Login, ids)));
					break;
				case "password": Answer(id, broker.ChangePassword(Login, Wire.Field(f, 2), Wire.Field(f, 3))); break;
				case "newscontent":
					NewsItem news = broker.News.Find(n => n.Id == Wire.Field(f, 2));
					if (news != null) Send(3, NewsLine(news, true));
					Answer(id, news != null ? new Result(0, news.Content) : new Result(9, "Unknown news"));
					break;
				case "chat": Answer(id, broker.Chat(Login, Wire.Field(f, 2), Wire.Field(f, 3))); break;
				case "events":
					foreach (Trade trade in broker.TradesOf(new List<string> { Login }, Wire.Time(Wire.Field(f, 2)), Wire.Time(Wire.Field(f, 3))))
						Send(3, EventText(0, trade));
					Answer(id, new Result(0, "OK"));
					break;
				case "report": Report(f); break;
				default: Answer(id, new Result(2, "Unknown request " + command)); break;
			}
		}

		/// <summary>The limit price at index, else the stop price after it.</summary>
		private static double Price(string[] f, int index)
		{
			double price = Wire.Num(Wire.Field(f, index));
			return price > 0 ? price : Wire.Num(Wire.Field(f, index + 1));
		}

		private void Logon(string[] f)
		{
			string text;
			string login = Wire.Field(f, 2), account = Wire.Field(f, 4);
			List<Account> accounts = broker.Logon(this, login, Wire.Field(f, 3), out text);
			if (accounts == null)
			{
				Send(3, Wire.Line("logon", 1, text));
				return;
			}
			Account main = accounts.Find(a => a.Id == account) ?? accounts[0];
			Send(3, Wire.Line("logon", 0, text, login, main.Id, DateTime.UtcNow, 0));
			lock (broker)
			{
				foreach (InstrumentType type in broker.Types) Send(31, Wire.Line(type.Id, type.SuperId, type.Name, type.SortId));
				foreach (Instrument i in broker.Instruments.Values)
					Send(2, Wire.Line(i.Name, i.Description, i.TypeId, i.Exp1, i.Exp2, i.LotSize, i.PointSize, i.Precision, 0.0, 0.0, i.DayOpen, i.PrevClose, i.High, i.Low, i.Volume, 1));
				Send(41, Wire.Line(1, 0, "Traders"));
				Send(14, Wire.Line(login, 1, "Traders", 0, 1, 5, main.Id));
				foreach (Account a in accounts)
				{
					Send(44, Wire.Line(a.Id, a.Login, 0, a.Leverage, a.Balance, a.Currency));
					Send(28, Broker.BalanceLine(a));
				}
				foreach (Order order in broker.Orders.Values)
					if (order.Account.Login == login) Send(27, Broker.OrderLine(order, true));
				foreach (Position position in broker.Positions.Values)
					if (position.Account.Login == login) Send(17, Broker.PositionLine(position));
				foreach (NewsItem news in broker.News) Send(3, NewsLine(news, false));
				Login = login;
			}
			Send(3, Wire.Line("property", "ServerInitDone", "true"));
			Console.WriteLine("logged on: " + login);
		}

		private static string NewsLine(NewsItem n, bool content)
		{
			return Wire.Line("news", n.Id, n.Time, n.Source, n.Headline, content ? n.Content : "", n.Link);
		}

		/// <summary>Bars in frames of code 19 (a first line with the request id, then a line per bar), ended by code 20.</summary>
		private void History(string[] f)
		{
			string id = Wire.Field(f, 1);
			Instrument instrument;
			List<Bar> bars;
			lock (broker)
			{
				if (!broker.Instruments.TryGetValue(Wire.Field(f, 2), out instrument)) { Answer(id, new Result(9, "Unknown instrument")); return; }
				DateTime end = Wire.Time(Wire.Field(f, 4));
				if (end == DateTime.MinValue) end = DateTime.UtcNow;
				// a span the history can't hold (a request by count sends TimeSpan.MinValue or MaxValue) means all of it
				double seconds = Wire.Num(Wire.Field(f, 5));
				TimeSpan span = seconds > 0 && seconds < (end - DateTime.MinValue).TotalSeconds ? TimeSpan.FromSeconds(seconds) : end - DateTime.MinValue;
				bars = instrument.Bars(Wire.Int(Wire.Field(f, 3)), end, span, Wire.Int(Wire.Field(f, 6)));
			}
			bool ticks = Wire.Int(Wire.Field(f, 3)) == 0;
			List<string> lines = new List<string>();
			foreach (Bar b in bars)
				lines.Add(ticks ? Wire.Line(b.Open, b.Close, b.Volume, b.O, b.H) : Wire.Line(b.Open, b.Close, b.Volume, b.O, b.H, b.L, b.C));
			SendChunks(19, Wire.Line(id), lines);
			Send(20, Wire.Line(id, bars.Count));
		}

		/// <summary>A report of the own trade log: "report_trades", or "report_order" (the trades of the order of the request's
		/// "OrderId=" field); a trader sees his own trades only. The Order cell links to the order's report.</summary>
		private void Report(string[] f)
		{
			string id = Wire.Field(f, 1), key = Wire.Field(f, 2);
			if (key != "report_trades" && key != "report_order") { Answer(id, new Result(2, "Unknown report " + key)); return; }
			List<string> logins = new List<string> { Login };
			DateTime from = Wire.Time(Wire.Field(f, 3)), to = Wire.Time(Wire.Field(f, 4));
			if (to == DateTime.MinValue) to = DateTime.MaxValue;
			List<string> lines = new List<string>();
			string order = Array.Find(f, field => field.StartsWith("OrderId="));
			List<Trade> trades = broker.TradesOf(logins, from, to).FindAll(t => key == "report_trades" || order == "OrderId=" + t.OrderId);
			lines.Add(Wire.Line("Time", "Account", "Order", "Symbol", "Side", "Amount", "Price", "Profit", "Action"));
			lines.Add(Wire.Line("System.DateTime", "System.String", "core.data.ReportLink", "System.String", "System.String", "System.Double", "System.Double", "System.Double", "System.String"));
			foreach (Trade t in trades)
				lines.Add(Wire.Line(t.Time, t.Account.Id, Wire.Line(t.OrderId, "ReportKey=report_order", "OrderId=" + t.OrderId), t.Symbol, t.Side == Broker.Buy ? "Buy" : "Sell", t.Amount, t.Price, t.Profit, t.Action));
			SendChunks(3, Wire.Line("report", id, 1, key == "report_order" ? "Order" : "Trades", DateTime.UtcNow), lines);
			Send(20, Wire.Line(id, trades.Count));
		}

		/// <summary>An event of the trade log as a report of name/value rows.</summary>
		internal static string EventText(int requestId, Trade t)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(Wire.Line("report", requestId, t.Id, t.Action, t.Time)).Append('\n');
			sb.Append(Wire.Line("Name", "Value")).Append('\n');
			sb.Append(Wire.Line("System.String", "System.String"));
			object[][] rows = { new object[] { "symbol", t.Symbol }, new object[] { "amount", t.Amount * t.LotSize }, new object[] { "trader", t.Account.Login },
				new object[] { "account", t.Account.Id }, new object[] { "order", t.OrderId }, new object[] { "side", t.Side == Broker.Buy ? "Buy" : "Sell" },
				new object[] { "price", t.Price }, new object[] { "profit", t.Profit } };
			foreach (object[] row in rows) sb.Append('\n').Append(Wire.Line(row));
			return sb.ToString();
		}

		/// <summary>Sends the lines in frames that fit, each led by the head line.</summary>
		private void SendChunks(int code, string head, List<string> lines)
		{
			int index = 0;
			do
			{
				StringBuilder chunk = new StringBuilder(head);
				int size = Encoding.UTF8.GetByteCount(head);
				while (index < lines.Count && size + Encoding.UTF8.GetByteCount(lines[index]) + 1 < ChunkSize)
				{
					size += Encoding.UTF8.GetByteCount(lines[index]) + 1;
					chunk.Append('\n').Append(lines[index++]);
				}
				Send(code, chunk.ToString());
			}
			while (index < lines.Count);
		}
	}
}
