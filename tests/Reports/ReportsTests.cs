using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using core;
using core.data;
using core.interfaces;
using guicore.controls.element;
using interfaces;
using Moq;
using Xunit;

namespace ProTrader.Tests.Reports
{
	/// <summary>
	/// The Reports plug-in (008): a requested report shows as table rows; a link cell requests the linked report.
	/// </summary>
	[Collection("ResourceConverter")]
	public class ReportsTests
	{
		private readonly List<GetReportArgs> requests = new List<GetReportArgs>();
		private readonly List<Form> forms = new List<Form>();

		private ResponseEventArgs Answer(GetReportArgs args)
		{
			lock (requests)
			{
				requests.Add(args);
			}
			ReportLink link = new ReportLink();
			link.Text = "7";
			link.AdditionalParameters["ReportKey"] = "report_order";
			link.AdditionalParameters["OrderId"] = "7";
			Report report = new Report(TimeZone.CurrentTimeZone);
			report.Name = "Trades";
			report.Headers = new string[] { "Time", "Order", "Symbol", "Price" };
			report.ColumnTypes = new Type[] { typeof(DateTime), typeof(string), typeof(string), typeof(double) };
			report.Data.Add(new object[] { DateTime.Now, link, "EURUSD", 1.1 });
			report.FormattedData.Add(new string[] { "", "7", "EURUSD", "1.1000" });
			report.Data.Add(new object[] { DateTime.Now, "8", "GBPUSD", 1.3 });
			report.FormattedData.Add(new string[] { "", "8", "GBPUSD", "1.3000" });
			return new ReportResponceArgs(new Report[] { report }, args, 0, "");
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

		private static void WaitFor(Func<bool> condition)
		{
			DateTime end = DateTime.Now.AddSeconds(20);
			while (!condition() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
			Assert.True(condition());
		}

		[Fact]
		public void ReportShowsAsRowsAndLinkRequestsTheLinkedReport()
		{
			BaseApplication app = new BaseApplication();
			Mock<IDataCacheAccessControl> controlPoint = new Mock<IDataCacheAccessControl> { DefaultValue = DefaultValue.Empty };
			controlPoint.Setup(c => c.Settings).Returns(app.Settings);
			controlPoint.Setup(c => c.ActiveVendors).Returns(new string[] { "demo" });
			controlPoint.Setup(c => c.Traders).Returns(new List<User>());
			controlPoint.Setup(c => c.GetReport("demo", It.IsAny<object>(), It.IsAny<ParamEventArgs>()))
				.Returns<string, object, ParamEventArgs>((vendor, sender, args) => Answer((GetReportArgs) args));
			Mock<IWorkSpace> workSpace = new Mock<IWorkSpace>();
			workSpace.Setup(w => w.AddForm(It.IsAny<ILocalizable>())).Callback<ILocalizable>(f => forms.Add((Form) f));
			IPlugin reports = (IPlugin) Activator.CreateInstance(Assembly.Load("Reports").GetType("plugin.Plugin"));
			reports.Init(controlPoint.Object, workSpace.Object);
			try
			{
				// the menu item opens the request dialog; its "Create" button opens the report window
				Assert.True(reports.DoAction(null, "report_request", new GetReportArgs("report_trades")).Processed);
				Form dialog = forms.Find(f => f.GetType().Name == "ReportRequestForm");
				Button create = (Button) dialog.Controls.Find("okButton", true)[0];
				create.PerformClick();
				Form window = forms.Find(f => f.GetType().Name == "ReportWindow");
				LayoutTable table = null;
				WaitFor(() => (table = Find<LayoutTable>(window)) != null);
				Assert.Equal(2, table.Items.Count);
				Assert.Equal("report_trades", requests[0].ReportKey);

				// a click on the link cell (the order of the first row)
				ITableItem row = table.Items.Find(item => item.GetFormattedValue(2) == "EURUSD");
				LayoutCell cell = ((LayoutRow) row.Tag)[1];
				typeof(LayoutTable).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(table, new object[] { new LayoutCellEventArgs(cell) });
				WaitFor(() => { lock (requests) return requests.Count == 2; });
				Assert.Equal("report_order", requests[1].ReportKey);
				Assert.Equal("7", requests[1].AdditionalParameters["OrderId"]);
			}
			finally
			{
				foreach (Form form in forms)
				{
					form.Dispose();
				}
			}
		}
	}
}
