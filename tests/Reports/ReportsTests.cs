extern alias jalmenex;
extern alias reports;

using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Configuration;
using core;
using core.connection;
using core.data;
using core.interfaces;
using guicore.controls.element;
using interfaces;
using ProTrader.Tests.Provider;
using utils.resources;
using Xunit;

namespace ProTrader.Tests.Reports
{
	/// <summary>
	/// The Reports plug-in (008) in the main window, against the broker stand-in through the provider plug-in.
	/// </summary>
	[Collection("ResourceConverter")]
	public class ReportsTests : IClassFixture<BrokerServerFixture>, IDisposable
	{
		private readonly BrokerServerFixture server;
		private readonly BaseApplication app;
		private readonly MainForm form;

		public ReportsTests(BrokerServerFixture server)
		{
			this.server = server;
			global::core.Core.Init();
			app = new BaseApplication();
			ResourceConverter.LoadPlugin(typeof(global::guicore.GuiCore).Assembly);
			global::guicore.GuiCore.Init();
			global::guicore.GuiCore.LoadCore();
			ResourceConverter.LoadPlugin(new jalmenex::plugin.Plugin());
			ResourceConverter.LoadPlugin(new reports::plugin.Plugin());
			form = new MainForm(app);
			global::core.Core.CompleteInit(app.MultiDataCache, form);
			global::guicore.GuiCore.CompleteInit(app.MultiDataCache, form);
			form.FillAll();
		}

		public void Dispose()
		{
			app.ConnectionList.DisconnectAll();
			foreach (Form open in new List<Form>(form.OwnedForms))
			{
				open.Dispose();
			}
			form.Dispose();
			global::core.Core.Dispose();
		}

		private static void Until(Func<bool> done)
		{
			for (DateTime end = DateTime.UtcNow.AddSeconds(20); !done(); Thread.Sleep(20))
			{
				Assert.True(DateTime.UtcNow < end, "timed out");
				Application.DoEvents();
			}
		}

		private static T Find<T>(Control parent) where T : Control
		{
			foreach (Control child in parent.Controls)
			{
				T found = child as T ?? Find<T>(child);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		private List<Form> Windows(string type)
		{
			return new List<Form>(form.OwnedForms).FindAll(f => f.GetType().Name == type && !f.IsDisposed);
		}

		// View > Trade report, then the dialog's Create button: the report window that opens
		private Form RequestTradeReport()
		{
			ToolStripMenuItem view = ((IWorkSpace)form).GetMenuItem(MenuGroup.View);
			view.ShowDropDown();
			foreach (ToolStripItem item in view.DropDownItems)
			{
				if (item.Text == "Trade report")
				{
					item.PerformClick();
				}
			}
			view.HideDropDown();
			((Button)Windows("ReportRequestForm")[0].Controls.Find("okButton", true)[0]).PerformClick();
			return Windows("ReportWindow")[0];
		}

		[Fact]
		public void TradeReportShowsTheTradesAndAnOrderLinkOpensTheOrdersReport()
		{
			Connection connection = new Connection(app.Settings);
			connection.Name = "JX";
			connection.OrdersVendor = "JALMENEX";
			connection.OrdersServerURL = "127.0.0.1:" + server.Port;
			connection.OrdersUseLoginPwd = true;
			connection.Login = "demo";
			connection.Password = "demo";
			app.ConnectionList.Add(connection);
			app.ConnectionList.ActiveConnection.Add(connection);
			Assert.Equal("JX", app.ConnectionList.StartConnect("JX", false));
			Until(() => app.MultiDataCache.DataCaches.Length > 0 && app.MultiDataCache.DataCaches[0].Loaded);
			Instrument eurusd = app.MultiDataCache.GetInstrument("EUR/USD");
			Account account = app.MultiDataCache.DataCaches[0].GetAccount("1001");
			ResponseEventArgs order = app.MultiDataCache.PlaceOrder("JX", this, new MarketOrderArgs(eurusd, Const.VALUE_BUY, eurusd.Ask, 1, 0, 0, account, null));
			Assert.Equal(0, order.Code);

			LayoutTable trades = null;
			Form window = RequestTradeReport();
			Until(() => (trades = Find<LayoutTable>(window)) != null);
			ITableItem row = trades.Items.Find(item => item.GetFormattedValue(2) == order.OrderId);
			Assert.Equal("EUR/USD", row.GetFormattedValue(3));

			// a click on the order's link cell
			typeof(LayoutTable).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(trades, new object[] { new LayoutCellEventArgs(((LayoutRow)row.Tag)[2]) });
			LayoutTable fills = null;
			Until(() => Windows("ReportWindow").Count == 2 && (fills = Find<LayoutTable>(Windows("ReportWindow")[1])) != null);
			Assert.True(fills.Items.TrueForAll(item => item.GetFormattedValue(2) == order.OrderId));
			Assert.NotEmpty(fills.Items);
		}

		[Fact]
		public void RequestWithoutAConnectionShowsTheRefusal()
		{
			Form window = RequestTradeReport();
			Label wait = (Label)window.Controls.Find("waitLabel", true)[0];
			Until(() => wait.Text != "Loading the report...");
			Assert.Equal("There is no connection of this name", wait.Text);
		}
	}
}
