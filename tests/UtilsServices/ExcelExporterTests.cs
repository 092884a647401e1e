using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using utils.excel;
using Xunit;

namespace ProTrader.Tests.UtilsServices
{
	public class ExcelExporterTests
	{
		/// <summary>
		/// What TableExporter.WriteTable sends: the header row, its format, the rows.
		/// </summary>
		[Fact]
		public void ExportedCellsReachTheStandInSheet()
		{
			string folder = Path.Combine(Path.GetTempPath(), "excel-" + Guid.NewGuid().ToString("N"));
			Excel.Application excel = new Excel.Application();
			excel.DefaultFilePath = folder;
			ExcelExporter exporter = new ExcelExporter();
			try
			{
				Assert.True(exporter.Connect("", "Trades"));
				exporter.PokeData(1, 1, new string[][] { new string[] { "Symbol", "Price" } });
				exporter.FormatHeader(1, 1, 1, 2);
				exporter.PokeData(2, 1, new string[][] { new string[] { "EURUSD", "1.1" }, new string[] { "GBP,USD", "1.25" } });
				Excel.Worksheet sheet = excel.Workbooks["Book1"].Worksheets["Trades"];
				Stopwatch wait = Stopwatch.StartNew();
				while (!"1.25".Equals(sheet["B3"].Value) && wait.ElapsedMilliseconds < 5000)
					Thread.Sleep(20);
				Assert.Equal(true, sheet["A1"].Font.Bold);
				Assert.True(exporter.InsertRow(2));
				Assert.Null(sheet["A2"].Value);
				Assert.Equal("EURUSD", sheet["A3"].Value);
				excel.Quit();
				Assert.False(exporter.Connected);
				Assert.Equal("Symbol,Price\r\n,\r\nEURUSD,1.1\r\n\"GBP,USD\",1.25\r\n", File.ReadAllText(Path.Combine(folder, "Book1", "Trades.csv")));
			}
			finally
			{
				excel.Quit();
			}
		}
	}
}
