/*
 * Paints the parts of one chart series that surround its bars or lines: grid lines at the scale's
 * label values, volume columns, horizontal lines at the visible high and low, and, for the main
 * series, the last value for the price scale plus lines for positions and pending orders. Colours
 * arrive through SetColors. Every pen and brush is then recreated in CreatePens, which first
 * disposes the previous set, so the drawing objects always match the current colours. GetMinMax
 * finds the value range over a bar window and Paint reuses it for the high and low lines. Paint
 * needs both series data and a ChartDataModel, which supplies the panel, the scale and the price
 * and index conversions to pixels.
 */
namespace App.Charting
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using core.data;

	internal class ChartPainter : IWidget, IPlaceable, IPaintable
	{
		/// <summary>
		/// Volume ratio below which PaintVolume draws a column one pixel high.
		/// </summary>
		public const double MinimumThreshold = 0.029999999329447746;

		/// <summary>Series of a bar provider (the program's "ochl" layout): open 0, close 1, high 2, low 3, volume 10.</summary>
		internal const int OpenIndex = 0;
		internal const int BarCloseIndex = 1;
		internal const int HighIndex = 2;
		internal const int LowIndex = 3;
		internal const int VolumeIndex = 10;

		private bool isMain;
		private Color lineColor;
		private bool showLabels;
		private Color labelColor;
		private Color textColor;
		private Brush textBrush;
		private Color backColor;
		private Color buyColor;
		private Color sellColor;
		private Color gridColor;
		private Rectangle bounds;
		private bool isVisible;
		private ChartDataModel dataModel;
		private SeriesDataWrapper seriesData;
		private bool showGrid;
		private bool showCursor;
		private bool showVolume;
		private Color positionBuyColor;
		private Color positionSellColor;
		private bool showPositions;
		private bool showOrders;
		private Stance stance;
		private float fontSize;
		private int lineWidth;
		private Pen linePen;
		private Pen gridPen;
		private SolidBrush backBrush;
		private SolidBrush labelBrush;
		private Pen cursorPen;
		private Pen buyPen;
		private Pen sellPen;
		private SolidBrush buyBrush;
		private SolidBrush sellBrush;
		private Pen positionBuyPen;
		private Pen positionSellPen;
		private SolidBrush positionBuyBrush;
		private SolidBrush positionSellBrush;
		private Pen orderBuyPen;
		private Pen orderSellPen;
		private Pen stopPen;
		private Pen limitPen;
		private int barCount;
		private double priceStep;
		private List<IWidget> widgets;
		private List<int> barIndexes;
		private bool isDirty;
		private Pen highPen;
		private Pen lowPen;
		private bool showHighLow;
		private DateTime lastUpdate;
		private Color highColor;
		private Color lowColor;
		private bool showPositionLines;
		/// <summary>
		/// Lines drawn for positions and for orders, keyed by the trading object. Adding the same
		/// object again keeps the single existing line.
		/// </summary>
		private Dictionary<Position, IndicatorSeriesBase> positionSeries;
		private Color orderBuyColor;
		private Color orderSellColor;
		private Color stopColor;
		private Color limitColor;
		private bool showOrderLines;
		private Dictionary<Order, IndicatorSeriesBase> orderSeries;

		/// <summary>A data series of a chart: the instrument's bars (main) or an indicator.</summary>
		internal ChartPainter(SeriesDataWrapper data, bool main)
		{
			seriesData = data;
			isMain = main;
			isVisible = true;
			showLabels = true;
			// Grid, position and order display default to on only for the main series; an
			// indicator starts with them off.
			showGrid = main;
			showVolume = false;
			showCursor = true;
			showPositions = main;
			showOrders = main;
			showPositionLines = main;
			showOrderLines = main;
			showHighLow = false;
			stance = Stance.Right;
			fontSize = 8f;
			lineWidth = 1;
			widgets = new List<IWidget>(2);
			barIndexes = new List<int>(32);
			positionSeries = new Dictionary<Position, IndicatorSeriesBase>();
			orderSeries = new Dictionary<Order, IndicatorSeriesBase>();
			// SetColors already calls CreatePens, but the high, low, position, order, stop and
			// limit colours are assigned after it. CreatePens therefore runs once more below so
			// those pens get their real colours.
			SetColors(Color.Black, Color.White, Color.Green, Color.Red, ChartDefaults.GridColor);
			highColor = Color.FromArgb(160, Color.SeaGreen);
			lowColor = Color.FromArgb(160, Color.IndianRed);
			positionBuyColor = Color.RoyalBlue;
			positionSellColor = Color.OrangeRed;
			orderBuyColor = Color.SteelBlue;
			orderSellColor = Color.Chocolate;
			stopColor = Color.Red;
			limitColor = Color.Green;
			CreatePens();
			// Gives the series data a reference back to the painter that draws it.
			if (data != null)
				data.Widget = this;
		}

		#region Properties

		public string Caption
		{
			get
			{
				// The main series caption appends the period's display name to the series text, an
				// indicator shows only the series text, and missing data gives an empty caption.
				if (seriesData == null)
					return string.Empty;
				if (isMain)
					return seriesData.ToString() + ", " + TimeUnits.GetDisplayName(seriesData.Period, seriesData.BasePeriod);
				return seriesData.ToString();
			}
		}

		public interfaces.IDataCacheAccessProvider DataProvider
		{
			get { return seriesData; }
		}

		internal SeriesDataWrapper SeriesData
		{
			get { return seriesData; }
		}

		/// <summary>The chart's instrument series (not an indicator).</summary>
		internal bool IsMain
		{
			get { return isMain; }
		}

		public ChartDataModel DataModel
		{
			get { return dataModel; }
			set { dataModel = value; }
		}

		public bool Visible
		{
			get { return isVisible; }
			set { isVisible = value; }
		}

		internal bool ShowGrid
		{
			get { return showGrid; }
			set { showGrid = value; }
		}

		internal bool ShowVolume
		{
			get { return showVolume; }
			set { showVolume = value; }
		}

		internal bool ShowHighLow
		{
			get { return showHighLow; }
			set { showHighLow = value; }
		}

		internal bool ShowLabels
		{
			get { return showLabels; }
			set { showLabels = value; }
		}

		internal Stance Stance
		{
			get { return stance; }
			set { stance = value; }
		}

		internal Color BuyColor
		{
			get { return buyColor; }
		}

		internal Color SellColor
		{
			get { return sellColor; }
		}

		internal Color LineColor
		{
			get { return lineColor; }
		}

		internal Color BackColor
		{
			get { return backColor; }
		}

		internal Color TextColor
		{
			get { return textColor; }
		}

		internal Color GridColor
		{
			get { return gridColor; }
		}

		/// <summary>Indicators computed from this series (they go when it goes).</summary>
		internal List<IWidget> ChildWidgets
		{
			get { return widgets; }
		}

		/// <summary>Colour of the last value label on the scale: of the last bar's direction.</summary>
		internal Color LabelColor
		{
			get { return labelColor; }
		}

		#endregion

		#region Colours

		/// <summary>Colours from the chart's settings: line and text, background, rising and falling bars, grid.</summary>
		internal void SetColors(Color line, Color back, Color buy, Color sell, Color grid)
		{
			lineColor = line;
			textColor = line;
			backColor = back;
			buyColor = buy;
			sellColor = sell;
			gridColor = grid;
			// The last-value label starts in the rising colour until Paint sees the direction of
			// the last bar.
			labelColor = buy;
			// Resetting lastUpdate and raising isDirty record that the colours changed after the
			// last Paint, which clears the flag again.
			lastUpdate = DateTime.MinValue;
			isDirty = true;
			CreatePens();
		}

		internal void SetGridWidth(int width)
		{
			// Widths below 1 become 1. The width only affects the dotted grid pen.
			lineWidth = Math.Max(1, width);
			CreatePens();
		}

		private void CreatePens()
		{
			// The previous set is disposed first, so repeated calls do not accumulate GDI objects.
			// On the first call every field is still null and is skipped.
			DisposePens();
			linePen = new Pen(lineColor);
			gridPen = new Pen(gridColor, lineWidth);
			gridPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
			backBrush = new SolidBrush(backColor);
			labelBrush = new SolidBrush(labelColor);
			textBrush = new SolidBrush(textColor);
			// The cursor pen is the line colour at alpha 128, about half transparent.
			cursorPen = new Pen(Color.FromArgb(128, lineColor));
			buyPen = new Pen(buyColor);
			sellPen = new Pen(sellColor);
			// Volume columns use the rising and falling colours at alpha 110 of 255, so they are
			// partly transparent.
			buyBrush = new SolidBrush(Color.FromArgb(110, buyColor));
			sellBrush = new SolidBrush(Color.FromArgb(110, sellColor));
			positionBuyPen = new Pen(positionBuyColor, 1);
			positionSellPen = new Pen(positionSellColor, 1);
			positionBuyBrush = new SolidBrush(positionBuyColor);
			positionSellBrush = new SolidBrush(positionSellColor);
			orderBuyPen = new Pen(orderBuyColor);
			orderBuyPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			orderSellPen = new Pen(orderSellColor);
			orderSellPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			stopPen = new Pen(stopColor);
			stopPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
			limitPen = new Pen(limitColor);
			limitPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
			highPen = new Pen(highColor);
			highPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			lowPen = new Pen(lowColor);
			lowPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
		}

		private void DisposePens()
		{
			// Null entries are skipped, which covers the first call, when nothing has been created
			// yet.
			foreach (IDisposable item in new IDisposable[] { linePen, gridPen, backBrush, labelBrush, textBrush, cursorPen, buyPen, sellPen, buyBrush, sellBrush, positionBuyPen, positionSellPen, positionBuyBrush, positionSellBrush, orderBuyPen, orderSellPen, stopPen, limitPen, highPen, lowPen })
			{
				if (item != null)
					item.Dispose();
			}
		}

		internal Pen OrderPen(bool buy)
		{
			return buy ? orderBuyPen : orderSellPen;
		}

		internal Pen PositionPen(bool buy)
		{
			return buy ? positionBuyPen : positionSellPen;
		}

		internal Brush PositionBrush(bool buy)
		{
			return buy ? positionBuyBrush : positionSellBrush;
		}

		#endregion

		#region Values

		/// <summary>A value is drawn when it is a number (indicators give NaN where they have none).</summary>
		internal static bool IsValue(double value)
		{
			// Rejects NaN, both infinities and the two double extremes. The extremes are also
			// GetMinMax's start values, so a stored extreme counts as no value.
			return !double.IsNaN(value) && !double.IsInfinity(value) && value != double.MaxValue && value != double.MinValue;
		}

		/// <summary>Bars: lowest low and highest high; an indicator: its lowest and highest value over all its series.</summary>
		public bool GetMinMax(int from, int count, out double min, out double max)
		{
			// min and max start at opposite extremes so the first accepted value replaces both.
			// They keep these values when false is returned.
			min = double.MaxValue;
			max = double.MinValue;
			if (seriesData == null)
				return false;
			int length = seriesData.SeriesLength;
			// Clips the window to the series. With 100 values, from 95 and count 10 give indexes
			// 95..99. From -3 and count 5 give 0..1, because the end is computed before the start
			// is raised.
			int to = Math.Min(length, from + count);
			from = Math.Max(0, from);
			// An empty window, or one entirely past the data, reports no range.
			if (to <= from)
				return false;
			bool found = false;
			if (IsBars)
			{
				for (int i = from; i < to; i++)
				{
					double high = seriesData.GetSeriesValue(i, HighIndex);
					double low = seriesData.GetSeriesValue(i, LowIndex);
					// Bars whose low is zero or negative, or whose high or low is not a number,
					// are ignored.
					if (IsValue(low) && low > 0 && IsValue(high))
					{
						if (low < min)
							min = low;
						if (high > max)
							max = high;
						found = true;
					}
				}
			}
			else
			{
				// An indicator's range covers every one of its series at every index in the
				// window.
				int seriesCount = seriesData.SeriesCount;
				for (int s = 0; s < seriesCount; s++)
				{
					for (int i = from; i < to; i++)
					{
						double value = seriesData.GetSeriesValue(i, s);
						if (IsValue(value))
						{
							if (value < min)
								min = value;
							if (value > max)
								max = value;
							found = true;
						}
					}
				}
			}
			// barCount and priceStep change only when a value was found, so a call that finds
			// nothing keeps the previous ones.
			if (found)
			{
				barCount = to - from;
				priceStep = seriesData.DeltaValue;
			}
			return found;
		}

		/// <summary>The series has open, high, low and close (an instrument's bars, not ticks or an indicator).</summary>
		internal bool IsBars
		{
			// Only the main series with OHLC data counts as bars; an indicator with OHLC data does
			// not.
			get { return seriesData != null && isMain && seriesData.DataType == interfaces.DataType.OHLC; }
		}

		/// <summary>Index of the main series: the close of bars, the median of ticks ((int)DataType), series 0 of an indicator.</summary>
		internal int CloseIndex
		{
			// For tick data, the numeric value of DataType.Tic is itself used as the series index.
			get { return IsBars ? BarCloseIndex : (seriesData != null && seriesData.DataType == interfaces.DataType.Tic ? (int)interfaces.DataType.Tic : 0); }
		}

		/// <summary>The last value of the series, and whether the last bar rose.</summary>
		internal double GetLastValue(out bool up)
		{
			// up defaults to true, so missing or empty data reports a rise.
			up = true;
			if (seriesData == null)
				return double.NaN;
			int length = seriesData.SeriesLength;
			if (length == 0)
				return double.NaN;
			double close = seriesData.GetSeriesValue(length - 1, CloseIndex);
			// Bars compare the close with the same bar's open. Other series compare the last value
			// with the one before it, and a single value keeps up true. For example, closes 10.0
			// then 9.5 give up false.
			if (IsBars)
				up = close >= seriesData.GetSeriesValue(length - 1, OpenIndex);
			else if (length > 1)
				up = close >= seriesData.GetSeriesValue(length - 2, CloseIndex);
			return close;
		}

		#endregion

		#region Painting

		/// <summary>
		/// Draws what belongs to the series beside its bars: the grid (main series), the volume, the high and low
		/// of the bars in view, the lines of the account's positions and orders; the last value goes on the scale.
		/// </summary>
		public void Paint(Graphics g, Rectangle plot)
		{
			// bounds is stored before the null checks, so it records the plot even when nothing is
			// drawn.
			bounds = plot;
			if (seriesData == null || dataModel == null)
				return;
			ChartPanel panel = dataModel.Panel;
			if (showGrid)
			{
				// Draws one dotted horizontal line at each price label of the scale, then lets the
				// panel's renderer add its own grid.
				foreach (double value in dataModel.Scale.GetLabelValues())
				{
					float y = dataModel.PriceToY(value);
					g.DrawLine(gridPen, plot.Left, y, plot.Right, y);
				}
				panel.Renderer.PaintGrid(g, plot);
			}
			int from = panel.VisibleFrom;
			int to = panel.VisibleTo;
			// VisibleTo is used as an inclusive index here. PaintVolume loops up to it, and
			// GetMinMax receives a count of to - from + 1. For example, visible bars 40..59 give a
			// count of 20.
			if (showVolume && IsBars && to >= from)
				PaintVolume(g, plot, from, to);
			if (showHighLow && IsBars && to >= from)
			{
				double low;
				double high;
				if (GetMinMax(from, to - from + 1, out low, out high))
				{
					g.DrawLine(highPen, plot.Left, dataModel.PriceToY(high), plot.Right, dataModel.PriceToY(high));
					g.DrawLine(lowPen, plot.Left, dataModel.PriceToY(low), plot.Right, dataModel.PriceToY(low));
				}
			}
			if (isMain)
			{
				bool up;
				double last = GetLastValue(out up);
				// labelColor follows the direction of the last bar. With labels off, the scale
				// gets NaN instead of the last value.
				labelColor = up ? buyColor : sellColor;
				dataModel.Scale.LastValue = showLabels ? last : double.NaN;
				if (showPositionLines)
				{
					// Each position and order line paints itself. These lines are drawn only for
					// the main series.
					foreach (IndicatorSeriesBase line in positionSeries.Values)
						line.Paint(g, plot);
				}
				if (showOrderLines)
				{
					foreach (IndicatorSeriesBase line in orderSeries.Values)
						line.Paint(g, plot);
				}
			}
			// Records the paint time and clears the flag raised by SetColors.
			lastUpdate = DateTime.Now;
			isDirty = false;
		}

		/// <summary>Volume bars at the bottom fifth of the plot, coloured by the bar's direction.</summary>
		private void PaintVolume(Graphics g, Rectangle plot, int from, int to)
		{
			// The first pass finds the largest valid volume in the inclusive range. If none is
			// above zero, nothing is drawn.
			double maxVolume = 0;
			for (int i = from; i <= to; i++)
			{
				double volume = seriesData.GetSeriesValue(i, VolumeIndex);
				if (IsValue(volume) && volume > maxVolume)
					maxVolume = volume;
			}
			if (maxVolume <= 0)
				return;
			// Columns are scaled to a fifth of the plot height. With a plot 200 high, the largest
			// volume is 40 pixels tall and half of it is 20.
			float height = plot.Height / 5f;
			// A column is the bar spacing minus 2 pixels wide, and at least 1 pixel.
			float width = Math.Max(1f, panel().BarDistance - 2);
			for (int i = from; i <= to; i++)
			{
				double volume = seriesData.GetSeriesValue(i, VolumeIndex);
				if (!IsValue(volume) || volume <= 0)
					continue;
				float h = (float)(volume / maxVolume * height);
				// A ratio under MinimumThreshold is forced to 1 pixel, whatever its computed
				// height.
				if (volume / maxVolume < MinimumThreshold)
					h = 1f;
				float x = dataModel.IndexToX(i);
				bool up = seriesData.GetSeriesValue(i, BarCloseIndex) >= seriesData.GetSeriesValue(i, OpenIndex);
				// Each column is centred on its bar's x position and rises from the bottom edge of
				// the plot.
				g.FillRectangle(up ? buyBrush : sellBrush, x - width / 2, plot.Bottom - h, width, h);
			}
		}

		private ChartPanel panel()
		{
			return dataModel.Panel;
		}

		#endregion

		#region Orders and positions

		/// <summary>Shows a line at the open price of a position of the chart's instrument.</summary>
		internal void AddPosition(Position position)
		{
			// Adding a position that already has a line does nothing. A new line takes the data
			// model that is current when it is added.
			if (!positionSeries.ContainsKey(position))
			{
				IndicatorSeriesBase line = new IndicatorSeriesBase(this, position);
				line.DataModel = dataModel;
				positionSeries.Add(position, line);
			}
		}

		internal void RemovePosition(Position position)
		{
			// Removing a position without a line has no effect.
			positionSeries.Remove(position);
		}

		/// <summary>Shows a line at the price of a pending order of the chart's instrument.</summary>
		internal void AddOrder(Order order)
		{
			if (!orderSeries.ContainsKey(order))
			{
				IndicatorSeriesBase line = new IndicatorSeriesBase(this, order);
				line.DataModel = dataModel;
				orderSeries.Add(order, line);
			}
		}

		internal void RemoveOrder(Order order)
		{
			orderSeries.Remove(order);
		}

		internal void ClearTrading()
		{
			// Drops every position and order line at once; the objects themselves are untouched.
			positionSeries.Clear();
			orderSeries.Clear();
		}

		#endregion

		public override string ToString()
		{
			return Caption;
		}
	}
}
