extern alias trading;

using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using core;
using core.connection;
using core.data;
using core.interfaces;
using guicore.controls.element;
using guicore.controls.panels;
using guicore.interfaces;
using utils.resources;
using Xunit;

namespace ProTrader.Tests.Trading
{
	[Collection("ResourceConverter")]
	public class QuoteBoardTests
	{
		private static T Find<T>(Control parent) where T : Control
		{
			foreach (Control child in parent.Controls)
			{
				if (child is T) return (T)child;
				T found = Find<T>(child);
				if (found != null) return found;
			}
			return null;
		}

		private static void Click(Control cell, string text)
		{
			foreach (Control child in cell.Controls)
			{
				if (child is Button && child.Text == text)
					typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(child, new object[] { EventArgs.Empty });
			}
		}

		[Fact]
		public void OrderCellOfTheBoardSendsASellAndABuy()
		{
			BaseApplication app = new BaseApplication();
			MultiDataCache controlPoint = app.MultiDataCache;
			trading::plugin.Plugin trading = new trading::plugin.Plugin();
			trading.Init(controlPoint, null);
			GetPanelArgs panelArgs = new GetPanelArgs("Trading.QuoteBoard", true);
			Assert.True(trading.DoAction(this, "get_panel", panelArgs).Processed);
			LayoutPanel cells = Find<LayoutPanel>(panelArgs.Panel);
			cells.AddItem(new Instrument(new BaseDataCache(app.Settings, "test"), "EURUSD", controlPoint));
			// the board adds its cells on its timer
			for (DateTime end = DateTime.UtcNow.AddSeconds(5); cells.Cells.Count == 0 && DateTime.UtcNow < end; System.Threading.Thread.Sleep(20))
				Application.DoEvents();

			List<MarketOrderArgs> orders = new List<MarketOrderArgs>();
			DoActionDelegate capture = delegate(object sender, string actionId, EventArgs args)
			{
				if (actionId == "trade") orders.Add((MarketOrderArgs)args);
				return new ActionResult(true);
			};
			ResourceConverter.OnDoAction += capture;
			try
			{
				Click(cells.Cells[0], "Sell");
				Click(cells.Cells[0], "Buy");
			}
			finally
			{
				ResourceConverter.OnDoAction -= capture;
				panelArgs.Panel.Dispose();
			}
			Assert.Equal(2, orders.Count);
			Assert.Equal(10001, orders[0].Operation);
			Assert.Equal(10000, orders[1].Operation);
			Assert.Equal("EURUSD", orders[0].Instrument.Name);
		}
	}
}
