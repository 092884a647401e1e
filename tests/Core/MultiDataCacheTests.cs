extern alias indicators;

using System;
using System.Threading;
using core;
using core.connection;
using core.data;
using core.interfaces;
using core.messages;
using interfaces;
using utils.resources;
using Xunit;
using IndicatorsPlugin = indicators::plugin.Plugin;

namespace ProTrader.Tests.Core
{
	[Collection("ResourceConverter")]
	public class MultiDataCacheTests
	{
		private FakeStream stream;

		private ActionResult GiveStream(object sender, string actionId, EventArgs args)
		{
			GetConnectionArgs connArgs = args as GetConnectionArgs;
			if (connArgs == null)
				return ActionResult.Unprocessed;
			connArgs.Connection = stream;
			return new ActionResult(true);
		}

		/// <summary>
		/// A BaseApplication with one active connection "T", whose stream the plug-in bus gives.
		/// </summary>
		private BaseApplication NewApp(bool accept)
		{
			stream = new FakeStream(accept);
			BaseApplication app = new BaseApplication();
			Connection conn = new Connection(app.Settings);
			conn.Name = "T";
			conn.OrdersVendor = "FAKE";
			app.ConnectionList.Add(conn);
			app.ConnectionList.ActiveConnection.Add(conn);
			return app;
		}

		/// <summary>
		/// A BaseApplication whose one active connection "T" gets its stream from the plug-in bus.
		/// </summary>
		private BaseApplication Start(bool accept, out string started)
		{
			BaseApplication app = NewApp(accept);
			ResourceConverter.OnDoAction += GiveStream;
			try
			{
				started = app.ConnectionList.StartConnect("T", false);
			}
			finally
			{
				ResourceConverter.OnDoAction -= GiveStream;
			}
			return app;
		}

		private static QuoteMessage Quote(string symbol, double bid, double ask, DateTime time)
		{
			QuoteMessage quote = QuoteMessage.GetQuote();
			quote.Symbol = symbol;
			quote.Bid = (float)bid;
			quote.Ask = (float)ask;
			quote.DateTime = time;
			return quote;
		}

		private static Instrument AddInstrument(BaseApplication app, FakeStream stream, string name)
		{
			ManualResetEvent added = new ManualResetEvent(false);
			app.MultiDataCache.OnAddInstrumentEvent += delegate(BaseDataCache sender, InstrumentArgs args) { added.Set(); };
			InstrumentMessage message = new InstrumentMessage();
			message.Name = name;
			message.Precision = 4;
			message.PointSize = 0.0001;
			message.LotSize = 100000;
			stream.SendMessage(message);
			Assert.True(added.WaitOne(5000));
			return app.MultiDataCache.GetInstrument(name);
		}

		private static void SendQuotes(FakeStream stream, Instrument instrument, params QuoteMessage[] quotes)
		{
			int count = 0;
			ManualResetEvent done = new ManualResetEvent(false);
			EventHandler handler = delegate { if (Interlocked.Increment(ref count) == quotes.Length) done.Set(); };
			instrument.NewQuotePrimary += handler;
			foreach (QuoteMessage quote in quotes)
				stream.SendQuote(quote);
			Assert.True(done.WaitOne(5000));
			instrument.NewQuotePrimary -= handler;
		}

		[Fact]
		public void InstrumentAndQuoteMessagesReachTheInstrument()
		{
			string started;
			BaseApplication app = Start(true, out started);
			Instrument instrument = AddInstrument(app, stream, "EUR/USD");
			Assert.NotNull(instrument);

			SendQuotes(stream, instrument, Quote("EUR/USD", 1.1, 1.1002, DateTime.UtcNow), Quote("EUR/USD", 1.1003, 1.1005, DateTime.UtcNow));

			Assert.Equal(1.1003, instrument.Bid, 4);
			Assert.Equal(1.1005, instrument.Ask, 4);
			app.DisposeMultiApp(false, null);
		}

		[Fact]
		public void QuotesMakeMinuteAndHourBars()
		{
			string started;
			BaseApplication app = Start(true, out started);
			Instrument instrument = AddInstrument(app, stream, "GBP/USD");
			DateTime t = new DateTime(2024, 3, 4, 10, 0, 0, DateTimeKind.Utc);
			SendQuotes(stream, instrument,
				Quote("GBP/USD", 1.2500, 1.2502, t.AddSeconds(5)),
				Quote("GBP/USD", 1.2510, 1.2512, t.AddSeconds(20)),
				Quote("GBP/USD", 1.2490, 1.2492, t.AddSeconds(40)),
				Quote("GBP/USD", 1.2505, 1.2507, t.AddSeconds(65)),
				Quote("GBP/USD", 1.2520, 1.2522, t.AddMinutes(61)));

			IDataCacheAccessProvider minutes = instrument.GetLevel1Item(60, 60);
			Assert.Equal(3, minutes.SeriesLength);
			Assert.Equal(t.Ticks, minutes.GetBarOpenTime(0));
			Assert.Equal(1.2500, minutes.GetSeriesValue(0, 0), 4);
			Assert.Equal(1.2490, minutes.GetSeriesValue(0, 1), 4);
			Assert.Equal(1.2510, minutes.GetSeriesValue(0, 2), 4);
			Assert.Equal(1.2490, minutes.GetSeriesValue(0, 3), 4);
			Assert.Equal(t.AddMinutes(1).Ticks, minutes.GetBarOpenTime(1));
			Assert.Equal(1.2505, minutes.GetSeriesValue(1, 0), 4);

			IDataCacheAccessProvider hours = instrument.GetLevel1Item(3600, 3600);
			Assert.Equal(2, hours.SeriesLength);
			Assert.Equal(t.Ticks, hours.GetBarOpenTime(0));
			Assert.Equal(1.2505, hours.GetSeriesValue(0, 1), 4);
			Assert.Equal(1.2510, hours.GetSeriesValue(0, 2), 4);
			Assert.Equal(1.2490, hours.GetSeriesValue(0, 3), 4);
			Assert.Equal(1.2520, hours.GetSeriesValue(1, 0), 4);

			IDataCacheAccessProvider fiveMinutes = instrument.GetLevel1Item(300, 60);
			Assert.Equal(2, fiveMinutes.SeriesLength);
			Assert.Equal(1.2505, fiveMinutes.GetSeriesValue(0, 1), 4);
			Assert.Equal(1.2510, fiveMinutes.GetSeriesValue(0, 2), 4);
			app.DisposeMultiApp(false, null);
		}

		/// <summary>
		/// A chart of 5-minute bars made from the minute bars, with a moving average (50 bars) on it, as ChartControl joins it:
		/// the first quote of a new 5-minute bar gives the average that bar, and the instrument's quote listeners still get the quotes.
		/// </summary>
		[Fact]
		public void ACalculatedPeriodTellsItsIndicatorOfTheNewBar()
		{
			string started;
			BaseApplication app = Start(true, out started);
			Instrument instrument = AddInstrument(app, stream, "GBP/USD");
			DateTime t = new DateTime(2024, 3, 4, 10, 0, 0, DateTimeKind.Utc);
			QuoteMessage[] quotes = new QuoteMessage[51];
			for (int i = 0; i < quotes.Length; i++)
				quotes[i] = Quote("GBP/USD", 1.25 + 0.001 * i, 1.2502 + 0.001 * i, t.AddMinutes(5 * i));
			SendQuotes(stream, instrument, quotes);
			IDataCacheAccessProvider fiveMinutes = instrument.GetLevel1Item(300, 60);
			IndicatorsPlugin plugin = new IndicatorsPlugin();
			plugin.Init(null, null);
			DoActionDelegate bus = delegate(object sender, string actionId, EventArgs args) { return plugin.DoAction(sender, actionId, args); };
			ResourceConverter.OnDoAction += bus;
			try
			{
				IDataCacheAccessProvider sma = app.MultiDataCache.GetDataIndicator("Simple Moving Average", fiveMinutes, null);
				sma.Recalculate();
				Assert.Equal(51, sma.SeriesLength);

				SendQuotes(stream, instrument, Quote("GBP/USD", 1.3, 1.3002, t.AddMinutes(5 * 51)), Quote("GBP/USD", 1.31, 1.3102, t.AddMinutes(5 * 51 + 1)));

				Assert.Equal(52, fiveMinutes.SeriesLength);
				Assert.Equal(52, sma.SeriesLength);
				double sum = 0;
				for (int i = 2; i <= 51; i++)
					sum += fiveMinutes.GetSeriesValue(i, 1);
				Assert.Equal(sum / 50, sma.GetSeriesValue(51, 0), 9);
			}
			finally
			{
				ResourceConverter.OnDoAction -= bus;
				app.DisposeMultiApp(false, null);
			}
		}

		[Fact]
		public void StartConnectReportsWhetherTheConnectionConnected()
		{
			string started;
			BaseApplication app = Start(true, out started);
			Assert.Equal("T", started);
			Assert.True(app.ConnectionList.IsConnected("T"));
			app.DisposeMultiApp(false, null);

			app = Start(false, out started);
			Assert.Null(started);
			Assert.False(app.ConnectionList.IsConnected("T"));
			app.DisposeMultiApp(false, null);
		}

		/// <summary>
		/// The login form connects through BeginConnect: the application gets its data cache as with StartConnect.
		/// </summary>
		[Fact]
		public void BeginConnectGivesTheApplicationItsDataCache()
		{
			BaseApplication app = NewApp(true);
			ResourceConverter.OnDoAction += GiveStream;
			try
			{
				app.ConnectionList.BeginConnect();
				Assert.NotNull(app.MultiDataCache.DCache);
				for (int i = 0; i < 50 && !app.ConnectionList.IsConnected("T"); i++)
					Thread.Sleep(100);
				Assert.True(app.ConnectionList.IsConnected("T"));
			}
			finally
			{
				ResourceConverter.OnDoAction -= GiveStream;
				app.DisposeMultiApp(false, null);
			}
		}
	}
}
