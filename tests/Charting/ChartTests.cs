extern alias charting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using controls.settings;
using utils.resources;
using utils.settings;
using Xunit;
using ChartControl = charting::App.Charting.ChartControl;
using ChartDataModel = charting::App.Charting.ChartDataModel;
using ChartHost = charting::App.Charting.ChartHost;
using IInteractiveWidget = charting::App.Charting.IInteractiveWidget;
using PricePoint = charting::App.Charting.PricePoint;
using SeriesOptions = charting::App.Charting.SeriesOptions;
using TrendLineSettings = charting::App.Charting.TrendLineSettings;
using ChartingPlugin = charting::plugin.Plugin;
using ColorSwatchSettings = charting::App.Charting.ColorSwatchSettings;

namespace ProTrader.Tests.Charting
{
	/// <summary>
	/// The chart plug-in: a chart of known bars (a bar file, read by SeriesDataCache) places bars and prices on
	/// the screen and back; a trend line drawn with the mouse is picked where it is drawn; the chart's saved
	/// state brings its drawing back.
	/// </summary>
	[Collection("ResourceConverter")]
	public class ChartTests : IDisposable
	{
		private const int Bars = 60;
		private readonly string file;
		private readonly DateTime first = new DateTime(2024, 3, 4, 10, 0, 0);

		public ChartTests()
		{
			file = Path.Combine(Path.GetTempPath(), "chart-test-" + Guid.NewGuid().ToString("N") + ".csv");
			StringBuilder text = new StringBuilder("time;open;high;low;close;volume\n");
			for (int i = 0; i < Bars; i++)
			{
				double close = 100 + 5 * Math.Sin(i / 6.0);
				double open = close - 0.5;
				text.AppendFormat(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss};{1};{2};{3};{4};{5}\n", first.AddHours(i), open, close + 1, open - 1, close, 100 + i);
			}
			File.WriteAllText(file, text.ToString());
		}

		public void Dispose()
		{
			File.Delete(file);
		}

		private ChartControl CreateChart()
		{
			ChartControl chart = new ChartControl(null, null);
			chart.Size = new Size(800, 400);
			chart.ChangeSymbol(file);
			return chart;
		}

		private static Rectangle Plot(ChartControl chart)
		{
			return new Rectangle(chart.Panel.PlotLeft, 0, chart.Panel.PlotWidth, 300);
		}

		[Fact]
		public void BarsAndPricesMapToPixelsAndBack()
		{
			using (ChartControl chart = CreateChart())
			{
				ChartDataModel model = chart.MainHost.Model;
				Rectangle plot = Plot(chart);
				model.UpdateScale(plot);

				Assert.Equal(Bars, chart.Panel.BarCount);
				Assert.True(chart.Panel.VisibleTo == Bars - 1);
				float x = model.IndexToX(Bars - 10);
				Assert.InRange(x, plot.Left, plot.Right);
				Assert.Equal(Bars - 10, model.XToIndex(x), 6);
				DateTime time = first.AddHours(Bars - 10);
				Assert.Equal(x, model.TimeToX(time), 3);
				Assert.Equal(time, model.ToPricePoint(new Point((int)x + 1, 100)).DateTime);
				// beyond the last bar the time goes on by the bars' period
				Assert.Equal(first.AddHours(Bars + 1), model.ToPricePoint(new Point((int)model.IndexToX(Bars + 1), 100)).DateTime);

				// the scale holds every bar in view, highest at the top
				double high = 100 + 5 + 1;
				double low = 100 - 5 - 0.5 - 1;
				Assert.True(model.PriceToY(high) >= plot.Top && model.PriceToY(high) < model.PriceToY(low) && model.PriceToY(low) <= plot.Bottom);
				Assert.Equal(101.25, model.YToPrice(model.PriceToY(101.25)), 6);
			}
		}

		[Fact]
		public void CrosshairTimeFollowsBarsArrivingUnderIt()
		{
			using (ChartControl chart = new ChartControl(null, null))
			using (Bitmap picture = new Bitmap(800, 30))
			using (Graphics g = Graphics.FromImage(picture))
			{
				chart.Size = new Size(800, 400);
				chart.Panel.SetCursor(300, 10);
				chart.ChangeSymbol(file);
				chart.Panel.Render(g);
				Assert.InRange(chart.Panel.CursorDate, first, first.AddHours(Bars - 1));
			}
		}

		private static MouseEventArgs Mouse(PointF p)
		{
			return new MouseEventArgs(MouseButtons.Left, 1, (int)p.X, (int)p.Y, 0);
		}

		private static IInteractiveWidget DrawTrendLine(ChartControl chart, PointF from, PointF to)
		{
			chart.DoCommand("ToolTrendLine");
			IInteractiveWidget line = chart.DrawState.CreateWidget(chart.MainHost);
			line.OnMouseDown(Mouse(from));
			line.OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, (int)to.X, (int)to.Y, 0));
			line.OnMouseUp(Mouse(to));
			return line;
		}

		[Fact]
		public void TrendLineDrawnWithTheMouseIsPickedOnItsLineOnly()
		{
			using (ChartControl chart = CreateChart())
			{
				ChartDataModel model = chart.MainHost.Model;
				model.UpdateScale(Plot(chart));
				PointF a = new PointF(model.IndexToX(20), model.PriceToY(99));
				PointF b = new PointF(model.IndexToX(40), model.PriceToY(103));
				IInteractiveWidget line = DrawTrendLine(chart, a, b);

				Assert.False(line.IsCreating);
				Assert.Contains(line, model.InteractiveWidgets);
				TrendLineSettings settings = (TrendLineSettings)line.Settings;
				Assert.Equal(first.AddHours(20), settings.BeginDateTime);
				Assert.True(line.HitTest(Point.Round(new PointF((a.X + b.X) / 2, (a.Y + b.Y) / 2))));
				Assert.False(line.HitTest(Point.Round(new PointF((a.X + b.X) / 2, (a.Y + b.Y) / 2 + 30))));
				Assert.Same(line, model.HitTest(Point.Round(b)));
			}
		}

		/// <summary>Delete, with the selected drawing's pane closed, does nothing: it no longer hands the key back to the chart's Delete command.</summary>
		[Fact]
		public void DeleteOfADrawingWhosePaneWasClosedDoesNothing()
		{
			using (ChartControl chart = CreateChart())
			{
				ChartHost pane = chart.AddPane();
				chart.DoCommand("ToolTrendLine");
				IInteractiveWidget line = chart.DrawState.CreateWidget(pane);
				chart.SelectWidget(line);
				chart.RemovePane(pane);
				Assert.False(chart.DoCommand("ChartDelete"));
			}
		}

		/// <summary>The marker's settings paint its picture in the marker's colour at every paint, not only when the colour changes.</summary>
		[Fact]
		public void MarkerPictureIsPaintedInTheMarkersColourAtEveryPaint()
		{
			ColorSwatchSettings marker = new ColorSwatchSettings();
			marker.SetColor(Color.Blue);
			using (PropertiesEditor grid = new PropertiesEditor())
			{
				grid.Settings = marker;
				Stack<GridItem> items = new Stack<GridItem>();
				items.Push(grid.SelectedGridItem.Parent);
				GridItem item;
				do
				{
					item = items.Pop();
					foreach (GridItem child in item.GridItems)
						items.Push(child);
				}
				while (item.GridItemType != GridItemType.Property || item.Label != "MarkerImage");
				UITypeEditor editor = (UITypeEditor)item.PropertyDescriptor.GetEditor(typeof(UITypeEditor));
				for (int paint = 0; paint < 2; paint++)
				{
					using (Bitmap swatch = new Bitmap(40, 20))
					using (Graphics g = Graphics.FromImage(swatch))
					{
						editor.PaintValue(new PaintValueEventArgs((ITypeDescriptorContext)item, item.Value, g, new Rectangle(0, 0, 40, 20)));
						Assert.Contains(Color.Blue.ToArgb(), Enumerable.Range(0, 800).Select(i => swatch.GetPixel(i % 40, i / 40).ToArgb()));
					}
				}
			}
		}

		[Fact]
		public void SavedChartBringsItsDrawingBack()
		{
			ChartingPlugin plugin = new ChartingPlugin();
			GetTypesDelegate types = delegate { return plugin.SettingTypes; };
			ResourceConverter.OnGetSettingsTypes += types;
			try
			{
				Serializer.InitTypeTables();
				MemoryStream stream = new MemoryStream();
				using (ChartControl chart = CreateChart())
				{
					ChartDataModel model = chart.MainHost.Model;
					model.UpdateScale(Plot(chart));
					DrawTrendLine(chart, new PointF(model.IndexToX(20), model.PriceToY(99)), new PointF(model.IndexToX(40), model.PriceToY(103)));
					chart.SetChartType(ChartControl.ChartTypeLine);
					Assert.True(new Serializer().Serialize(stream, chart.GetSettings(), ConfigFormat.Xml));
				}
				stream.Position = 0;
				SeriesOptions options = (SeriesOptions)new Serializer().Deserialize(stream, typeof(SeriesOptions));
				using (ChartControl restored = new ChartControl(null, null))
				{
					restored.Size = new Size(800, 400);
					restored.ApplySettings(options);
					restored.ChangeSymbol(file);
					Assert.Equal(ChartControl.ChartTypeLine, restored.ChartType);
					TrendLineSettings line = null;
					foreach (IInteractiveWidget widget in restored.MainHost.Model.InteractiveWidgets)
					{
						if (widget.Settings is TrendLineSettings)
							line = (TrendLineSettings)widget.Settings;
					}
					Assert.NotNull(line);
					Assert.Equal(first.AddHours(40), line.End.DateTime);
				}
			}
			finally
			{
				ResourceConverter.OnGetSettingsTypes -= types;
			}
		}
	}
}
