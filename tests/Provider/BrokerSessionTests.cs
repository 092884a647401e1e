extern alias jalmenex;

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using core;
using core.connection;
using core.data;
using core.interfaces;
using core.messages;
using Xunit;

namespace ProTrader.Tests.Provider
{
	/// <summary>The broker stand-in (stubs/BrokerServer), started once in this process on a free loopback port.</summary>
	public class BrokerServerFixture
	{
		public readonly int Port;

		public BrokerServerFixture()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			Port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			MethodInfo main = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BrokerServer.exe")).EntryPoint;
			Thread server = new Thread(() => main.Invoke(null, new object[] { new string[] { Port.ToString() } }));
			server.IsBackground = true;
			server.Start();
			for (DateTime end = DateTime.UtcNow.AddSeconds(20); ; Thread.Sleep(100))
			{
				try { using (new TcpClient("127.0.0.1", Port)) return; }
				catch (SocketException) { if (DateTime.UtcNow > end) throw; }
			}
		}
	}

	public class BrokerSessionTests : IClassFixture<BrokerServerFixture>
	{
		private readonly BrokerServerFixture server;
		private readonly List<Message> messages = new List<Message>();
		private readonly List<Message> quotes = new List<Message>();

		public BrokerSessionTests(BrokerServerFixture server)
		{
			this.server = server;
		}

		// the session as the core gets it: the plug-in's answer to the "get connection" action
		private ISingleStream NewSession()
		{
			GetConnectionArgs args = new GetConnectionArgs("JALMENEX", "JX");
			Assert.True(new jalmenex::plugin.Plugin().DoAction(this, "get_connection", args).Processed);
			args.Connection.OnMessage += (vendor, message) => { lock (messages) messages.Add(message); };
			args.Connection.OnQuote += (vendor, message) => { lock (quotes) quotes.Add(message); };
			return args.Connection;
		}

		private __Connection Settings(string address, string login, string password)
		{
			__Connection connection = new __Connection();
			connection.setOrdersServerURL(address);
			connection.setLogin(login);
			connection.setPassword(password);
			connection.TimeOut = 10000;
			return connection;
		}

		private ISingleStream LoggedOn()
		{
			ISingleStream session = NewSession();
			Assert.True(session.Connect(Settings("127.0.0.1:" + server.Port, "demo", "demo")));
			Wait<PropertyMessage>(messages, m => m.Name == Defines.PROPERTY_SERVER_INIT_DONE);
			return session;
		}

		// the first message of the type that matches, received so far or within 10 s
		private static T Wait<T>(List<Message> received, Func<T, bool> match) where T : Message
		{
			for (DateTime end = DateTime.UtcNow.AddSeconds(10); DateTime.UtcNow < end; Thread.Sleep(50))
				lock (received)
					foreach (Message message in received)
						if (message is T && match((T)message)) return (T)message;
			throw new TimeoutException(typeof(T).Name);
		}

		[Fact]
		public void LogonGivesTheUsersDataAndConnectedState()
		{
			using (ISingleStream session = NewSession())
			{
				Assert.True(session.Connect(Settings("127.0.0.1:" + server.Port, "demo", "demo")));
				Assert.True(session.Connected);
				Assert.Equal("demo", Wait<InitialMessage>(messages, m => true).Login);
				Wait<InstrumentMessage>(messages, m => m.Name == "EUR/USD");
				Wait<AccountStatusMessage>(messages, m => m.BstrAccount == "1001");
				Wait<PingMessage>(messages, m => m.Status == CONNECTED_STATE.CONNECTED);
				Assert.NotEqual(DateTime.MinValue, session.ServerTime);
				session.Disconnect();
				Assert.False(session.Connected);
				Wait<PingMessage>(messages, m => m.Status == CONNECTED_STATE.DISCONNECTED);
			}
		}

		[Fact]
		public void WrongPasswordIsRefusedWithTheServersText()
		{
			using (ISingleStream session = NewSession())
			{
				__Connection connection = Settings("127.0.0.1:" + server.Port, "demo", "wrong");
				Assert.False(session.Connect(connection));
				Assert.False(session.Connected);
				Assert.Equal("Invalid login or password", connection.FailReason);
				Wait<PingMessage>(messages, m => m.Status == "Invalid login or password");
			}
		}

		[Fact]
		public void AddressWithoutPortIsRefused()
		{
			using (ISingleStream session = NewSession())
			{
				__Connection connection = Settings("127.0.0.1", "demo", "demo");
				Assert.False(session.Connect(connection));
				Assert.Contains("127.0.0.1", connection.FailReason);
			}
		}

		[Fact]
		public void SubscribedInstrumentGetsQuotesAndHistoryBars()
		{
			using (ISingleStream session = LoggedOn())
			{
				BaseDataCache cache = new BaseDataCache(new SessionSettings(), "JX");
				Instrument instrument = new Instrument(cache, "EUR/USD", null);
				session.Subscribe(this, new List<SubscribeArgs> { new SubscribeArgs(instrument, 1) });
				QuoteMessage quote = Wait<QuoteMessage>(quotes, m => m.Symbol == "EUR/USD");
				Assert.True(quote.Ask > quote.Bid);

				GetHistoryArgs history = new GetHistoryArgs(instrument, Periods.HOUR, DateTime.MaxValue, TimeSpan.FromHours(10), 0, null, null);
				session.GetHistory(cache, new List<GetHistoryArgs> { history });
				Assert.True(history.Complete.WaitOne(10000));
				Assert.Equal(7, history.DataArray.Count);
				Assert.InRange(history.OpenTimeLine.Count, 10, 11);
				for (int i = 0; i < history.OpenTimeLine.Count; i++)
				{
					Assert.Equal(TimeSpan.FromHours(1).Ticks, history.CloseTimeLine[i] - history.OpenTimeLine[i]);
					Assert.True(history.DataArray[2][i] >= history.DataArray[3][i]);
				}
			}
		}

		/// <summary>
		/// A chart asks bars by number: the span of such a request (TimeSpan.MinValue) takes the last bars.
		/// </summary>
		[Fact]
		public void HistoryByCountGivesTheLastBars()
		{
			using (ISingleStream session = LoggedOn())
			{
				BaseDataCache cache = new BaseDataCache(new SessionSettings(), "JX");
				Instrument instrument = new Instrument(cache, "EUR/USD", null);
				GetHistoryArgs history = new GetHistoryArgs(instrument, Periods.HOUR, DateTime.MaxValue, TimeSpan.MinValue, 5, null, null);
				session.GetHistory(cache, new List<GetHistoryArgs> { history });
				Assert.True(history.Complete.WaitOne(10000));
				Assert.Equal(5, history.OpenTimeLine.Count);
			}
		}

		[Fact]
		public void MarketOrderBecomesAPositionAndLocksMargin()
		{
			using (ISingleStream session = LoggedOn())
			{
				BaseDataCache cache = new BaseDataCache(new SessionSettings(), "JX");
				double locked = Wait<BalanceMessage>(messages, m => m.Pin == "1002").LockedSum;
				MarketOrderArgs order = new MarketOrderArgs(new Instrument(cache, "EUR/USD", null), Const.VALUE_BUY, double.NaN, 1, 0, 0, new Account(cache, "1002"), null);
				interfaces.ResponseEventArgs response = session.PlaceOrder(this, order);
				Assert.Equal(0, response.Code);
				PositionMessage position = Wait<PositionMessage>(messages, m => m.OrderNumber == response.OrderId);
				Assert.Equal("1002", position.Account);
				Assert.Equal(Const.VALUE_BUY, position.BuySell);
				Wait<BalanceMessage>(messages, m => m.Pin == "1002" && m.LockedSum > locked);
			}
		}

		[Fact]
		public void OrderIsCancelledWhenTheExpiryOfItsModifyPasses()
		{
			using (ISingleStream session = LoggedOn())
			{
				BaseDataCache cache = new BaseDataCache(new SessionSettings(), "JX");
				Instrument instrument = new Instrument(cache, "EUR/USD", null);
				string id = session.PlaceOrder(this, new DelayedOrderArgs(instrument, Const.VALUE_BUY, 1.0, 1, new Account(cache, "1001"), null, Const.VALUE_GTC, Const.VALUE_LIMIT, "", 0, 0, 1.0)).OrderId;
				ModifyOrderArgs modify = new ModifyOrderArgs(new Order(cache, id), instrument, Const.VALUE_BUY, 1, Const.VALUE_LIMIT, Const.VALUE_DAY, 1.0, 1.0, null, DateTime.UtcNow.AddSeconds(2), null);
				Assert.Equal(0, session.ReplaceOrder(this, modify).Code);
				Wait<RemoveOrderMessage>(messages, m => m.OrderId == id);
			}
		}

		[Fact]
		public void TradeReportLinksToTheOrdersReport()
		{
			using (ISingleStream session = LoggedOn())
			{
				BaseDataCache cache = new BaseDataCache(new SessionSettings(), "JX");
				string id = session.PlaceOrder(this, new MarketOrderArgs(new Instrument(cache, "EUR/USD", null), Const.VALUE_SELL, double.NaN, 1, 0, 0, new Account(cache, "1001"), null)).OrderId;
				Report trades = ((ReportResponceArgs)session.GetReport(this, new GetReportArgs("report_trades", DateTime.MinValue, DateTime.MaxValue, null))).Reports[0];
				ReportLink link = (ReportLink)trades.Data.Find(row => ((ReportLink)row[2]).Text == id)[2];
				Assert.Equal("report_order", link.AdditionalParameters["ReportKey"]);
				GetReportArgs request = new GetReportArgs("report_order", DateTime.MinValue, DateTime.MaxValue, null);
				request.AdditionalParameters["OrderId"] = link.AdditionalParameters["OrderId"];
				Report order = ((ReportResponceArgs)session.GetReport(this, request)).Reports[0];
				Assert.Equal(id, ((ReportLink)Assert.Single(order.Data)[2]).Text);
			}
		}

		[Fact]
		public void NewsContentIsTheAnswer()
		{
			using (ISingleStream session = LoggedOn())
			{
				Assert.Equal("Gold is traded with leverage up to 1:100 on all accounts.", session.SetAction(this, new GetNewsContentArgs("2", null)).Response);
			}
		}
	}
}
