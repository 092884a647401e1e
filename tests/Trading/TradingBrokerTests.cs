extern alias jalmenex;
extern alias trading;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using core;
using core.connection;
using core.data;
using core.interfaces;
using guicore.controls.element;
using guicore.controls.panels;
using guicore.interfaces;
using interfaces;
using ProTrader.Tests.Provider;
using utils.resources;
using Xunit;

namespace ProTrader.Tests.Trading
{
	/// <summary>
	/// The trading plug-in with the provider plug-in on the plug-in bus, connected to the broker stand-in as "demo"
	/// </summary>
	[Collection("ResourceConverter")]
	public class TradingBrokerTests : IClassFixture<BrokerServerFixture>, IDisposable
	{
		private readonly BaseApplication app;
		private readonly trading::plugin.Plugin trading = new trading::plugin.Plugin();

		private readonly BrokerServerFixture server;

		public TradingBrokerTests(BrokerServerFixture server)
		{
			this.server = server;
			global::core.Core.Init();
			ResourceConverter.LoadPlugin(new jalmenex::plugin.Plugin());
			ResourceConverter.LoadPlugin(trading);
			app = Connect("demo");
			global::core.Core.CompleteInit(app.MultiDataCache, null);
		}

		/// <summary>
		/// A program's data connected to the broker stand-in as the user (password = login)
		/// </summary>
		private BaseApplication Connect(string login)
		{
			BaseApplication started = new BaseApplication();
			started.Settings.ConfirmOpenPosition = false;
			started.Settings.ConfirmOrderCreate = false;
			started.Settings.ConfirmClosePosition = false;
			started.Settings.ConfirmOrderCancel = false;
			started.Settings.ConfirmOrderChange = false;
			Connection connection = new Connection(started.Settings);
			connection.Name = "JX";
			connection.OrdersVendor = "JALMENEX";
			connection.OrdersServerURL = "127.0.0.1:" + server.Port;
			connection.OrdersUseLoginPwd = true;
			connection.Login = login;
			connection.Password = login;
			started.ConnectionList.Add(connection);
			started.ConnectionList.ActiveConnection.Add(connection);
			Assert.True("JX" == started.ConnectionList.StartConnect("JX", false), connection.LastError);
			Until(() => started.MultiDataCache.DataCaches.Length > 0 && started.MultiDataCache.DataCaches[0].Loaded);
			return started;
		}

		public void Dispose()
		{
			app.ConnectionList.DisconnectAll();
			global::core.Core.Dispose();
		}

		// waits, letting the panels' timers run
		private static void Until(Func<bool> done)
		{
			for (DateTime end = DateTime.UtcNow.AddSeconds(10); !done(); Thread.Sleep(50))
			{
				Assert.True(DateTime.UtcNow < end, "timed out");
				Application.DoEvents();
			}
		}

		private ApplicationPanel Panel(trading::plugin.Plugin owner, string panelId)
		{
			GetPanelArgs panelArgs = new GetPanelArgs(panelId, true);
			Assert.True(owner.DoAction(this, "get_panel", panelArgs).Processed);
			return panelArgs.Panel;
		}

		private static T Find<T>(Control parent, Func<T, bool> match) where T : Control
		{
			foreach (Control child in parent.Controls)
			{
				if (child is T && match((T)child)) return (T)child;
				T found = Find<T>(child, match);
				if (found != null) return found;
			}
			return null;
		}

		private ResponseEventArgs Send(string actionId, ParamEventArgs args)
		{
			ResponseEventArgs answer = null;
			args.CallBack = delegate(object sender, EventArgs e) { answer = (ResponseEventArgs)e; };
			Assert.True(trading.DoAction(this, actionId, args).Processed);
			Assert.True(answer != null && answer.Code == 0, answer != null ? answer.Response : actionId);
			return answer;
		}

		private MarketOrderArgs Buy(double amount, EventHandler callBack)
		{
			Instrument eurusd = app.MultiDataCache.GetInstrument("EUR/USD");
			return new MarketOrderArgs(eurusd, Const.VALUE_BUY, eurusd.Ask, amount, 0, 0, app.MultiDataCache.DataCaches[0].GetAccount("1001"), callBack);
		}

		[Fact]
		public void OrderWithoutQuantityIsRefusedWithItsMessage()
		{
			ResponseEventArgs answer = null;
			Assert.True(trading.DoAction(this, "trade", Buy(0, delegate(object sender, EventArgs e) { answer = (ResponseEventArgs)e; })).Processed);
			Assert.NotEqual(0, answer.Code);
			Assert.Equal("Invalid amount", answer.Response);
		}

		[Fact]
		public void MarketOrderOpensAPositionWhoseRowClosesIt()
		{
			ILayoutPanel positions = Panel(trading, "Trading.OpenPositions").LayoutPanel;
			Account account = app.MultiDataCache.DataCaches[0].GetAccount("1001");
			double balance = account.Balance;
			ResponseEventArgs answer = Send("trade", Buy(1, null));

			ITableItem row = null;
			Until(() => (row = positions.Items.Find(item => ((Position)item.DataObject).OrderNumber == answer.OrderId)) != null);
			Assert.Equal("EUR/USD", row.GetFormattedValue(2));
			Assert.Equal(Const.VALUE_BUY, row.GetValue(5));

			// the row's close button; the spread is lost
			row.SetValue("Trading.Col.ClosePosition", null);
			Until(() => positions.Items.Find(item => item == row) == null);
			Until(() => account.Balance < balance);
			// the account sums its open positions only
			Assert.DoesNotContain(account.PositionList, position => position == row.DataObject);
		}

		[Fact]
		public void YenProfitIsInTheAccountsDollars()
		{
			Instrument usdjpy = app.MultiDataCache.GetInstrument("USD/JPY");
			Account account = app.MultiDataCache.DataCaches[0].GetAccount("1002");
			double balance = account.Balance;
			ResponseEventArgs answer = Send("trade", new MarketOrderArgs(usdjpy, Const.VALUE_BUY, usdjpy.Ask, 1, 0, 0, account, null));

			// the spread, 2000 yen, is some 13.5 dollars
			Position position = null;
			Until(() => (position = app.MultiDataCache.DataCaches[0].GetPositionById(answer.OrderId)) != null && position.ProfitAccount < 0 && position.ProfitAccount > -100);
			Send("close_position", new ClosePositionArgs(position, null));
			Until(() => account.Balance != balance);
			Assert.InRange(account.Balance - balance, -100, 100);
		}

		[Fact]
		public void AutoNettingClosesTheSellAgainstTheBuy()
		{
			app.Settings.AutoNetting = true;
			Instrument gbpusd = app.MultiDataCache.GetInstrument("GBP/USD");
			Account account = app.MultiDataCache.DataCaches[0].GetAccount("1001");
			Send("trade", new MarketOrderArgs(gbpusd, Const.VALUE_BUY, gbpusd.Ask, 1, 0, 0, account, null));
			Send("trade", new MarketOrderArgs(gbpusd, Const.VALUE_SELL, gbpusd.Bid, 0.5, 0, 0, account, null));
			Until(() => gbpusd.PositionList.Length == 1 && gbpusd.PositionList[0].BuySell == Const.VALUE_BUY && gbpusd.PositionList[0].Amount == 0.5);
		}

		[Fact]
		public void SideFilterEqualsBuyKeepsTheBuyPosition()
		{
			LayoutTable positions = (LayoutTable)Panel(trading, "Trading.OpenPositions").LayoutPanel;
			ResponseEventArgs answer = Send("trade", Buy(1, null));
			LayoutRow row = null;
			Until(() => (row = positions.Rows.Find(r => r.TableItem != null && ((Position)r.TableItem.DataObject).OrderNumber == answer.OrderId)) != null);

			// the filter dialog offers the texts the Side cells show
			List<LayoutFilterComparer> filter = new List<LayoutFilterComparer>();
			filter.Add(new LayoutFilterComparer(positions.Columns.GetColumnByItemIndex(5), LayoutFilterComparer.StringCompareOption.Equality, "Buy"));
			positions.ApplyComparers(filter, FilteringRule.And, false);
			Assert.True(row.Visible);
		}

		[Fact]
		public void AccountSummaryShowsTheMarginTheBrokerLocks()
		{
			ApplicationPanel panel = Panel(trading, "Trading.AccountSummary");
			IntPtr handle = panel.Handle; // a created panel takes the loaded account
			Account account = app.MultiDataCache.DataCaches[0].GetAccount("1001");
			Send("trade", Buy(1, null));
			Until(() => account.LockedSum > 0);
			Assert.Equal(account.LockedSum, (double)((LayoutTable)panel.LayoutPanel).Rows[2][1].TableItem.GetValue(2));
		}

		[Fact]
		public void LimitOrderIsListedAndItsRowCancelsIt()
		{
			ILayoutPanel orders = Panel(trading, "Trading.Orders").LayoutPanel;
			Instrument eurusd = app.MultiDataCache.GetInstrument("EUR/USD");
			double price = 1.0;
			ResponseEventArgs answer = Send("trade", new DelayedOrderArgs(eurusd, Const.VALUE_BUY, price, 1,
				app.MultiDataCache.DataCaches[0].GetAccount("1001"), null, Const.VALUE_GTC, Const.VALUE_LIMIT, "", 0, 0, price));

			ITableItem row = null;
			Until(() => (row = orders.Items.Find(item => ((Order)item.DataObject).OrderNumber == answer.OrderId)) != null);
			Assert.Equal(price, (double)row.GetValue(4), 5);
			row.SetValue("Trading.Col.CancelOrder", null);
			Until(() => orders.Items.Find(item => item == row) == null);
		}

		[Fact]
		public void ExpiryPickedInTheOrderFormCancelsTheOrderAtThatTime()
		{
			Instrument eurusd = app.MultiDataCache.GetInstrument("EUR/USD");
			ResponseEventArgs answer = Send("trade", new DelayedOrderArgs(eurusd, Const.VALUE_BUY, 1.0, 1,
				app.MultiDataCache.DataCaches[0].GetAccount("1001"), null, Const.VALUE_GTC, Const.VALUE_LIMIT, "", 0, 0, 1.0));
			Order order = null;
			Until(() => (order = app.MultiDataCache.DataCaches[0].GetOrderById(answer.OrderId)) != null);

			Assert.True(trading.DoAction(this, "Trading.OrderForm", new OrderArgs(order, null)).Processed);
			Form form = null;
			foreach (Form open in Application.OpenForms)
				if (open.GetType().Name == "OrderForm") form = open;
			// the form shows the order's time in the server's zone: two seconds from now, as it shows it
			DateTimePicker expiry = Find<DateTimePicker>(form, picker => true);
			expiry.Value = expiry.Value + (DateTime.UtcNow - order.UTCDateTime) + TimeSpan.FromSeconds(2);
			Find<ComboBox>(form, combo => combo.Items.Contains(Const.TIFName(Const.VALUE_GTX))).SelectedItem = Const.TIFName(Const.VALUE_GTX);
			Find<Button>(form, button => button.Text == ResourceConverter.GetString("Trading.Modify")).PerformClick();

			Until(() => app.MultiDataCache.DataCaches[0].GetOrderById(answer.OrderId) == null);
			form.Close();
		}

		[Fact]
		public void StopLossAndTakeProfitAreSetOnAPosition()
		{
			ResponseEventArgs answer = Send("trade", Buy(1, null));
			Position position = null;
			Until(() => (position = app.MultiDataCache.DataCaches[0].GetPositionById(answer.OrderId)) != null);
			double stopLoss = Instrument.RoundValue(position.Price - 0.005, position.Instrument);
			double takeProfit = Instrument.RoundValue(position.Price + 0.005, position.Instrument);

			Send("SET_SLTP", new SetSLTPOrderArgs(position, null, stopLoss, 10072, false, null));
			Until(() => position.SLOrder != null);
			Send("SET_SLTP", new SetSLTPOrderArgs(position, null, takeProfit, 10071, false, null));
			Until(() => position.TPOrder != null);
			Assert.Equal(stopLoss, position.SLOrder.Price, 5);
			Assert.Equal(takeProfit, position.TPOrder.Price, 5);
			Assert.Equal(Const.VALUE_STOP, position.SLOrder.OrderType);
			Assert.Equal(Const.VALUE_LIMIT, position.TPOrder.OrderType);
			Send("close_position", new ClosePositionArgs(position, null));
		}

		[Fact]
		public void StopLossTypedInTheFormIsSetAsTyped()
		{
			ResponseEventArgs answer = Send("trade", Buy(1, null));
			Position position = null;
			Until(() => (position = app.MultiDataCache.DataCaches[0].GetPositionById(answer.OrderId)) != null && position.Price > 0);
			// an odd number of points from the price: no whole number of pips (two points each)
			double stopLoss = Instrument.RoundValue(position.Price - 0.00501, position.Instrument);

			Assert.True(trading.DoAction(this, "Trading.SetStopLoss", new OrderArgs(position, null)).Processed);
			Form form = null;
			foreach (Form open in Application.OpenForms)
				if (open.GetType().Name == "OrderStopEditForm") form = open;
			NumericUpDown rate = Find<NumericUpDown>(form, numeric => true);
			NumericUpDown pips = Find<NumericUpDown>(form, numeric => numeric != rate);
			rate.Value = (decimal)stopLoss;
			// the user leaves the pips field for Apply
			typeof(Control).GetMethod("OnLostFocus", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pips, new object[] { EventArgs.Empty });
			typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form.AcceptButton, new object[] { EventArgs.Empty });

			Until(() => position.SLOrder != null);
			Assert.Equal(stopLoss, position.SLOrder.Price, 5);
			Send("close_position", new ClosePositionArgs(position, null));
		}

		[Fact]
		public void RightClickOnTheInformersInstrumentEditorOpensTheMenuAndAppliesTheEdit()
		{
			global::guicore.GuiCore.CompleteInit(app.MultiDataCache, null); // the editor lists its instruments
			ApplicationPanel panel = Panel(trading, "Trading.Informer");
			LayoutTable table = (LayoutTable)panel.LayoutPanel;
			panel.Show();
			Until(() => table.Rows.Count > 0);
			table.BeginEdit(table.Rows[0].GetCellByItemIndex(0));
			ComboBox editor = Find<ComboBox>(table, combo => true);
			string other = (string)editor.Items[editor.SelectedIndex == 0 ? 1 : 0];
			editor.SelectedItem = other;

			// the user's right button goes down and up (WM_RBUTTONDOWN, WM_RBUTTONUP) on the drop-down's button, the pointer on it
			Point at = new Point(editor.Width - 5, editor.Height / 2);
			Cursor.Position = editor.PointToScreen(at);
			MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
			wndProc.Invoke(editor, new object[] { Message.Create(editor.Handle, 0x204, (IntPtr)2, (IntPtr)(at.Y << 16 | at.X)) });
			wndProc.Invoke(editor, new object[] { Message.Create(editor.Handle, 0x205, IntPtr.Zero, (IntPtr)(at.Y << 16 | at.X)) });

			Until(() => !table.IsEditing && editor.IsDisposed);
			Assert.True(panel.ContextMenuStrip.Visible);
			Assert.Equal(other, table.Rows[0].TableItem.Instrument.ToString());
			panel.ContextMenuStrip.Close();
			panel.Dispose();
			global::guicore.GuiCore.Dispose();
		}

		[Fact]
		public void CancelInTheNettingSettingsKeepsTheNettingAsItWas()
		{
			app.Settings.AutoNetting = false;
			Type formType = typeof(trading::plugin.Plugin).Assembly.GetType("Trading.NettingSettingsForm");
			using (Form form = (Form)Activator.CreateInstance(formType, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { app.Settings, null }, null))
			{
				((CheckBox)formType.GetField("autoNettingCheckBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Checked = true;
				form.DialogResult = DialogResult.Cancel;
				typeof(Form).GetMethod("OnClosing", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { new System.ComponentModel.CancelEventArgs() });
			}
			Assert.False(app.Settings.AutoNetting);
		}

		[Fact]
		public void QuoteHistoryShowsEachBarsHighAndLow()
		{
			ApplicationPanel panel = Panel(trading, "Trading.QuoteHistory");
			IntPtr handle = panel.Handle; // the bars come on the panel's thread
			panel.changeSymbol("EUR/USD", false);
			List<ITableItem> bars = null;
			Until(() => (bars = panel.LayoutPanel.Items).Count > 0);

			// columns 1 open, 2 close, 3 high, 4 low: the high is the highest, the low the lowest
			foreach (ITableItem bar in bars)
			{
				Assert.True((double)bar.GetValue(3) >= Math.Max((double)bar.GetValue(1), (double)bar.GetValue(2)), bar.GetFormattedValue(6));
				Assert.True((double)bar.GetValue(4) <= Math.Min((double)bar.GetValue(1), (double)bar.GetValue(2)), bar.GetFormattedValue(6));
			}
			panel.Dispose();
		}

		[Fact]
		public void ChatMessageReachesTheOtherUsersPanel()
		{
			BaseApplication other = Connect("trader");
			trading::plugin.Plugin otherTrading = new trading::plugin.Plugin();
			otherTrading.Init(other.MultiDataCache, null);
			ApplicationPanel received = Panel(otherTrading, "Trading.Chat");
			ApplicationPanel sent = Panel(trading, "Trading.Chat");
			sent.Localize("en");
			Until(() => Find<TabControl>(sent, t => t.TabCount > 0) != null);

			Find<RichTextBox>(sent, box => !box.ReadOnly).Text = "hello from demo";
			Button send = Find<Button>(sent, button => button.Text == "Send");
			typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(send, new object[] { EventArgs.Empty });

			Until(() => Find<RichTextBox>(received, box => box.ReadOnly && box.Text.Contains("demo: hello from demo")) != null);
			other.ConnectionList.DisconnectAll();
		}
	}
}
