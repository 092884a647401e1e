extern alias charting;
extern alias indicators;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using core;
using core.connection;
using core.data;
using core.interfaces;
using core.messages;
using interfaces;
using utils.resources;
using Xunit;
using ChartControl = charting::App.Charting.ChartControl;
using ChartPainter = charting::App.Charting.ChartPainter;
using ChartIndicatorView = charting::App.Charting.ChartIndicatorView;
using IInteractiveWidget = charting::App.Charting.IInteractiveWidget;
using SeriesOptions = charting::App.Charting.SeriesOptions;
using IndicatorsPlugin = indicators::plugin.Plugin;

namespace ProTrader.Tests.Charting
{
	/// <summary>
	/// A chart of an instrument of the data caches: the chart asks MultiDataCache for the instrument's provider,
	/// the provider loads the history from the connection, and the chart shows those bars.
	/// </summary>
	[Collection("ResourceConverter")]
	public class ChartHistoryTests
	{
		private const int Bars = 40;
		private static readonly DateTime First = new DateTime(2024, 3, 4, 9, 0, 0, DateTimeKind.Utc);

		/// <summary>A provider's stream answering a history request with Bars one-minute bars (ochl, volume).</summary>
		private class HistoryStream : ISingleStream
		{
			private bool connected;
			private readonly List<string> subscribed = new List<string>();

			public event NewMessageDelegate OnMessage;
			public event NewMessageDelegate OnQuote;
			public event MessageSndRcvDelegate OnMessageSndRcv;

			internal void SendMessage(core.messages.Message msg) { OnMessage("history", msg); }

			public bool Connect(__Connection connection) { connected = true; return true; }
			public void Disconnect() { connected = false; }
			public void Dispose() { connected = false; }
			public bool Connected { get { return connected; } }
			public int ResponseTime { get { return 0; } }
			public DateTime ServerTime { get { return DateTime.UtcNow; } }
			internal bool IsSubscribed(string name) { lock (subscribed) return subscribed.Contains(name); }
			public void Subscribe(object sender, List<SubscribeArgs> args) { lock (subscribed) foreach (SubscribeArgs a in args) subscribed.Add(a.Instrument.Name); }
			public void Unsubscribe(object sender, List<SubscribeArgs> args) { lock (subscribed) foreach (SubscribeArgs a in args) subscribed.Remove(a.Instrument.Name); }
			public void AskForInstrument(object sender, InstrumentArgs args) { }

			public void GetHistory(object sender, List<GetHistoryArgs> args)
			{
				foreach (GetHistoryArgs history in args)
				{
					List<long> open = new List<long>(), close = new List<long>();
					List<int> volume = new List<int>();
					List<List<double>> data = new List<List<double>>();
					for (int s = 0; s < 7; s++)
						data.Add(new List<double>());
					for (int i = 0; i < Bars; i++)
					{
						open.Add(First.AddMinutes(i).Ticks);
						close.Add(First.AddMinutes(i + 1).Ticks);
						volume.Add(10 + i);
						double c = 1.25 + 0.001 * i;
						data[0].Add(c - 0.0005);
						data[1].Add(c);
						data[2].Add(c + 0.001);
						data[3].Add(c - 0.0015);
						data[4].Add(0);
						data[5].Add(0);
						data[6].Add(c);
					}
					history.OpenTimeLine = open;
					history.CloseTimeLine = close;
					history.VolumeLine = volume;
					history.DataArray = data;
					if (history.CallBack != null)
						history.CallBack(this, history);
					history.Complete.Set();
				}
			}

			public ResponseEventArgs PlaceOrder(object sender, ParamEventArgs args) { return null; }
			public ResponseEventArgs ReplaceOrder(object sender, ParamEventArgs args) { return null; }
			public ResponseEventArgs ClosePosition(object sender, ParamEventArgs args) { return null; }
			public ResponseEventArgs CancelOrder(object sender, ParamEventArgs args) { return null; }
			public ResponseEventArgs SetAction(object sender, ParamEventArgs args) { return null; }
			public ResponseEventArgs GetReport(object sender, ParamEventArgs args) { return null; }
		}

		private static bool Wait(Func<bool> done)
		{
			for (DateTime until = DateTime.Now.AddSeconds(5); !done() && DateTime.Now < until; )
				Thread.Sleep(20);
			return done();
		}

		/// <summary>The application logs in through the stream (no instrument yet).</summary>
		private static void Connect(BaseApplication app, HistoryStream stream)
		{
			Connection conn = new Connection(app.Settings);
			conn.Name = "H";
			conn.OrdersVendor = "HISTORY";
			app.ConnectionList.Add(conn);
			app.ConnectionList.ActiveConnection.Add(conn);
			DoActionDelegate give = delegate(object sender, string id, EventArgs args)
			{
				GetConnectionArgs connArgs = args as GetConnectionArgs;
				if (connArgs == null)
					return ActionResult.Unprocessed;
				connArgs.Connection = stream;
				return new ActionResult(true);
			};
			ResourceConverter.OnDoAction += give;
			try
			{
				app.ConnectionList.StartConnect("H", false);
			}
			finally
			{
				ResourceConverter.OnDoAction -= give;
			}
			stream.SendMessage(new InitialMessage("user", "", "", 0, TimeZone.CurrentTimeZone));
		}

		/// <summary>The server sends an instrument; returns when the data caches know it.</summary>
		private static void AddInstrument(BaseApplication app, HistoryStream stream, string name)
		{
			ManualResetEvent added = new ManualResetEvent(false);
			InstrumentDelegate handler = delegate(BaseDataCache sender, InstrumentArgs args) { added.Set(); };
			app.MultiDataCache.OnAddInstrumentEvent += handler;
			InstrumentMessage message = new InstrumentMessage();
			message.Name = name;
			message.Precision = 4;
			message.PointSize = 0.0001;
			stream.SendMessage(message);
			Assert.True(added.WaitOne(5000));
			app.MultiDataCache.OnAddInstrumentEvent -= handler;
		}

		[Fact]
		public void ChartOfAnInstrumentShowsTheBarsItsProviderLoads()
		{
			HistoryStream stream = new HistoryStream();
			BaseApplication app = new BaseApplication();
			Connect(app, stream);
			AddInstrument(app, stream, "EUR/USD");
			// the session is up: the data cache (un)subscribes the quotes its instruments' listeners ask for
			stream.SendMessage(new PingMessage(stream, Defines.OnlineState));
			PropertyMessage initDone = new PropertyMessage();
			initDone.Name = Defines.PROPERTY_SERVER_INIT_DONE;
			stream.SendMessage(initDone);

			using (ChartControl chart = new ChartControl(null, app.MultiDataCache))
			{
				chart.Size = new Size(800, 400);
				chart.ChangeSymbol("EUR/USD");
				// the chart's timers take the loaded data
				DateTime until = DateTime.Now.AddSeconds(10);
				while (chart.Panel.BarCount < Bars && DateTime.Now < until)
				{
					Application.DoEvents();
					Thread.Sleep(20);
				}
				Assert.Equal(Bars, chart.Panel.BarCount);
				ChartPainter painter = chart.PricePainter;
				Assert.True(painter.IsBars);
				double low, high;
				Assert.True(painter.GetMinMax(0, Bars, out low, out high));
				Assert.Equal(1.25 - 0.0015, low, 6);
				Assert.Equal(1.25 + 0.001 * (Bars - 1) + 0.001, high, 6);
				Assert.Equal(chart.Panel.IndexToX(Bars - 1), chart.MainHost.Model.TimeToX(painter.SeriesData.GetSeriesDateTime(Bars - 1)), 3);
				// the chart follows its instrument's quotes: the data cache subscribes them while it is open
				Assert.True(Wait(() => stream.IsSubscribed("EUR/USD")));
			}
			Assert.True(Wait(() => !stream.IsSubscribed("EUR/USD")));
			app.DisposeMultiApp(false, null);
		}

		/// <summary>Name and colour of each indicator line of the chart, pane by pane, in the order they are drawn.</summary>
		private static List<string> Lines(ChartControl chart)
		{
			List<string> lines = new List<string>();
			for (int i = 0; i < chart.Hosts.Count; i++)
				foreach (IInteractiveWidget widget in chart.Hosts[i].Model.InteractiveWidgets)
				{
					ChartIndicatorView view = widget as ChartIndicatorView;
					if (view != null)
						lines.Add(i + " " + view.Painter.DataProvider.Name + " " + view.SeriesIndex + " " + view.Color.Name);
				}
			return lines;
		}

		[Fact]
		public void IndicatorsWaitingForTheDataComeBackWithTheirSavedColoursInTheirSavedOrder()
		{
			IndicatorsPlugin plugin = new IndicatorsPlugin();
			plugin.Init(null, null);
			DoActionDelegate bus = delegate(object sender, string id, EventArgs args) { return plugin.DoAction(sender, id, args); };
			ResourceConverter.OnDoAction += bus;
			try
			{
				SeriesOptions saved;
				List<string> lines;
				BaseApplication app = new BaseApplication();
				HistoryStream stream = new HistoryStream();
				Connect(app, stream);
				AddInstrument(app, stream, "GBP/USD");
				using (ChartControl chart = new ChartControl(null, app.MultiDataCache))
				{
					chart.Size = new Size(800, 400);
					chart.ChangeSymbol("GBP/USD");
					Color[] colours = { Color.Blue, Color.Orange, Color.Magenta };
					string[] names = { "Simple Moving Average", "Exponential Moving Average", "Relative Strength Index" };
					for (int i = 0; i < names.Length; i++)
					{
						ChartPainter painter = chart.AddIndicator(names[i], null, null);
						foreach (IInteractiveWidget widget in painter.DataModel.InteractiveWidgets)
							if (widget is ChartIndicatorView && ((ChartIndicatorView)widget).Painter == painter)
								((ChartIndicatorView)widget).Color = colours[i];
					}
					lines = Lines(chart);
					saved = chart.GetSettings();
				}
				app.DisposeMultiApp(false, null);
				Assert.Equal(new[] { "0 Simple Moving Average 0 Blue", "0 Exponential Moving Average 0 Orange", "1 Relative Strength Index 0 Magenta",
					"1 Relative Strength Index 1 Magenta", "1 Relative Strength Index 2 Magenta" }, lines);

				// the program starts again: the chart takes its saved settings before the login brings its instrument
				app = new BaseApplication();
				using (ChartControl restored = new ChartControl(null, app.MultiDataCache))
				{
					restored.Size = new Size(800, 400);
					restored.ApplySettings(saved);
					restored.ChangeSymbol("GBP/USD");
					Assert.Empty(Lines(restored));
					stream = new HistoryStream();
					Connect(app, stream);
					AddInstrument(app, stream, "GBP/USD");
					restored.LoadCache(null);
					DateTime until = DateTime.Now.AddSeconds(10);
					while (Lines(restored).Count < lines.Count && DateTime.Now < until)
					{
						Application.DoEvents();
						Thread.Sleep(20);
					}
					Assert.Equal(lines, Lines(restored));
				}
				app.DisposeMultiApp(false, null);
			}
			finally
			{
				ResourceConverter.OnDoAction -= bus;
			}
		}
	}
}
