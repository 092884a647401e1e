extern alias alerts;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using controls.settings;
using core;
using core.connection;
using core.data;
using core.interfaces;
using core.messages;
using interfaces;
using utils.resources;
using Xunit;
using AlertsPlugin = alerts::plugin.Plugin;
using ProTrader.Tests.Core;

namespace ProTrader.Tests.Alerts
{
	/// <summary>
	/// The alerts plug-in (001): an alert made through the core on an instrument's bars, set in the settings editor,
	/// checks the quotes and runs its actions.
	/// </summary>
	[Collection("ResourceConverter")]
	public class AlertTests : IDisposable
	{
		private FakeStream stream = new FakeStream(true);
		private BaseApplication app;
		private AlertsPlugin plugin = new AlertsPlugin();
		private List<string> statusTexts = new List<string>();
		private Instrument instrument;

		public AlertTests()
		{
			ResourceConverter.OnDoAction += Bus;
			ResourceConverter.OnGetString += Strings;
			app = new BaseApplication();
			Connection conn = new Connection(app.Settings);
			conn.Name = "T";
			conn.OrdersVendor = "FAKE";
			app.ConnectionList.Add(conn);
			app.ConnectionList.ActiveConnection.Add(conn);
			app.ConnectionList.StartConnect("T", false);
			ManualResetEvent added = new ManualResetEvent(false);
			app.MultiDataCache.OnAddInstrumentEvent += delegate(BaseDataCache sender, InstrumentArgs args) { added.Set(); };
			InstrumentMessage message = new InstrumentMessage();
			message.Name = "EUR/USD";
			message.Precision = 4;
			message.PointSize = 0.0001;
			message.LotSize = 100000;
			stream.SendMessage(message);
			Assert.True(added.WaitOne(5000));
			instrument = app.MultiDataCache.GetInstrument("EUR/USD");
			plugin.Init(app.MultiDataCache, null);
		}

		public void Dispose()
		{
			ResourceConverter.OnDoAction -= Bus;
			ResourceConverter.OnGetString -= Strings;
			app.DisposeMultiApp(false, null);
		}

		// the plug-in's strings: the settings editor names the members by their labels
		private string Strings(string stringId, object[] args)
		{
			return plugin.GetString(stringId, null, args) ?? stringId;
		}

		// the plug-in bus: the connection for the core, the main window's status bar, the alerts plug-in
		private ActionResult Bus(object sender, string actionId, EventArgs args)
		{
			if (args is GetConnectionArgs)
			{
				((GetConnectionArgs)args).Connection = stream;
				return new ActionResult(true);
			}
			if (actionId == "status_text")
			{
				lock (statusTexts)
					statusTexts.Add((string)((guicore.interfaces.SelectedObjectArgs)args).SelectedObject);
				return new ActionResult(true);
			}
			return plugin.DoAction(sender, actionId, args);
		}

		// sets a member as the settings editor does
		private static void Set(object settings, string name, object value)
		{
			PropertiesEditor editor = new PropertiesEditor();
			editor.Settings = (ICloneable)settings;
			object wrapper = editor.SelectedObject;
			TypeDescriptor.GetProperties(wrapper)[name].SetValue(wrapper, value);
		}

		// an action of the kind saved under this settings key
		private ICloneable Action(string key)
		{
			foreach (Type type in plugin.SettingTypes)
				foreach (SettingsAttribute attr in type.GetCustomAttributes(typeof(SettingsAttribute), false))
					if (attr.Id == key)
						return (ICloneable)Activator.CreateInstance(type, true);
			return null;
		}

		// "Value alert" on the minute bars (its default series, the close): crosses up 1.1000; quotes may come while it is set
		private IDataCacheAccessProvider AddAlert(ICloneable action, params double[] quotesWhileEdited)
		{
			Assert.Contains("Value alert", app.MultiDataCache.GetKnownAlerts());
			IDataCacheAccessProvider alert = app.MultiDataCache.GetDataIndicator("Value alert", instrument.GetLevel1Item(60, 60), null);
			ICloneable settings = alert.Settings;
			foreach (double bid in quotesWhileEdited)
				Quote(alert, bid);
			Set(settings, "Level", 1.1);
			Set(settings, "Condition", Const.MODE_CROSSUP);
			Set(settings, "Actions", new ICloneable[] { action });
			alert.Settings = settings;
			return alert;
		}

		// one quote, then wait until the alert has checked it
		private void Quote(IDataCacheAccessProvider alert, double bid)
		{
			QuoteMessage quote = QuoteMessage.GetQuote();
			quote.Symbol = "EUR/USD";
			quote.Bid = (float)bid;
			quote.Ask = (float)(bid + 0.0002);
			quote.DateTime = DateTime.UtcNow;
			ManualResetEvent done = new ManualResetEvent(false);
			EventHandler handler = delegate { done.Set(); };
			instrument.NewQuotePrimary += handler;
			stream.SendQuote(quote);
			Assert.True(done.WaitOne(5000));
			instrument.NewQuotePrimary -= handler;
			for (int i = 0; i < 50 && !alert.Enabled; i++)
				Thread.Sleep(20);
		}

		[Fact]
		public void PriceAboveFiresOnceWhenItCrosses()
		{
			IDataCacheAccessProvider alert = AddAlert(Action("aasm"));

			Quote(alert, 1.0990);
			Quote(alert, 1.0995);
			Assert.Empty(statusTexts);
			Quote(alert, 1.1010);
			Quote(alert, 1.0990);
			Quote(alert, 1.1020);

			Assert.Equal(new string[] { "EUR/USD: Crosses up 1.1000, value 1.1010" }, statusTexts);
			Assert.False(alert.Enabled);
		}

		[Fact]
		public void QuotesWhileItIsSetDoNotFireIt()
		{
			IDataCacheAccessProvider alert = AddAlert(Action("aasm"), 1.1010);

			Quote(alert, 1.0990);
			Quote(alert, 1.1010);

			Assert.Equal(new string[] { "EUR/USD: Crosses up 1.1000, value 1.1010" }, statusTexts);
		}

		[Fact]
		public void EmailActionReachesTheSmtpServer()
		{
			string folder = Path.Combine(Path.GetTempPath(), "alerts-smtp-" + Guid.NewGuid().ToString("N"));
			SmtpServer.SmtpServer server = new SmtpServer.SmtpServer(0, folder);
			app.Settings.SmtpServer = "127.0.0.1";
			app.Settings.SmtpPort = server.Port;
			app.Settings.SmtpMailFrom = "terminal@localhost";
			ICloneable mail = Action("aase");
			Set(mail, "Address", "trader@localhost");
			IDataCacheAccessProvider alert = AddAlert(mail);

			Quote(alert, 1.0990);
			Quote(alert, 1.1010);

			string[] files = new string[0];
			for (int i = 0; i < 100 && files.Length == 0; i++, Thread.Sleep(100))
				files = Directory.GetFiles(folder, "*.eml");
			server.Stop();
			Assert.Single(files);
			string text = File.ReadAllText(files[0]);
			Assert.Contains("X-Envelope-To: trader@localhost", text);
			Assert.Contains("Subject: EUR/USD: Crosses up 1.1000, value 1.1010", text);
		}

		[Fact]
		public void DataFromAnotherSeriesIsRefused()
		{
			IDataCacheAccessProvider alert = AddAlert(Action("aasm"));

			Exception e = Assert.Throws<Exception>(() => alert.OnNewSeriesData(instrument.GetLevel1Item(3600, 3600), 0));

			Assert.Equal("Indicator Value alert: the sender of SeriesIndicator::OnNewSeriesData(sender,timePoint) is not one of its data sources", e.Message);
		}
	}
}
