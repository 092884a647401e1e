/*
 * Draws an order or an open position of the instrument as a horizontal line across the plot at the
 * order's price. A label above the line shows side, amount and price, plus the open profit for a
 * position. The line is created locked, so a mouse press selects it but does not start a drag.
 * Pens are built on the first paint. DataModel must be set before the line paints or hit-tests.
 */
using System;
using System.Drawing;

using core.data;

namespace App.Charting
{
	class IndicatorSeriesBase : IInteractiveWidget, IPlaceable, IPaintable
	{
		private Order order;
		private ChartPainter painter;
		private string caption;
		private int seriesIndex;
		private ChartDataModel dataModel;
		private bool selected;
		private bool hidden;
		private Pen linePen;
		private Pen selectedPen;
		private Pen markerPen;
		private bool dragging;
		private float lineWidth;
		private Color lineColor;
		private int dragIndex;
		private bool mouseOver;
		private bool locked;

		/// <summary>A horizontal line at the price of an order (or of the opening of a position) of the chart's instrument.</summary>
		internal IndicatorSeriesBase(ChartPainter painter, Order order)
		{
			this.painter = painter;
			this.order = order;
			// Locked from the start, and nothing in this class clears the flag, so OnMouseDown
			// returns false and dragging stays off.
			locked = true;
			lineWidth = 1f;
			dragIndex = -1;
			seriesIndex = -1;
			bool buy = order.BuySell == (int)OrderSide.Buy;
			// Positions use RoyalBlue for buy and OrangeRed for sell; orders use SteelBlue for buy
			// and Chocolate for sell.
			lineColor = order is Position ? (buy ? Color.RoyalBlue : Color.OrangeRed) : (buy ? Color.SteelBlue : Color.Chocolate);
			caption = order.ToString();
		}

		public string Caption
		{
			get { return caption; }
		}

		public ChartDataModel DataModel
		{
			get { return dataModel; }
			set { dataModel = value; }
		}

		public bool Visible
		{
			get { return !hidden; }
			set { hidden = !value; }
		}

		public bool Selected
		{
			get { return selected; }
			set { selected = value; }
		}

		public bool IsCreating
		{
			get { return false; }
		}

		/// <summary>Orders and positions have no settings of their own on a chart.</summary>
		public System.ICloneable Settings
		{
			get { return null; }
			set { }
		}

		internal Order Order
		{
			get { return order; }
		}

		/// <summary>Text at the line: side, amount and price (and the open profit of a position).</summary>
		private string GetLabel()
		{
			bool buy = order.BuySell == (int)OrderSide.Buy;
			Position position = order as Position;
			string text = (buy ? "Buy " : "Sell ") + order.Amount.ToString("0.##") + " @ " + dataModel.FormatValue(order.Price);
			if (position != null)
				text += "  " + position.ProfitAccountStr;
			return text;
		}

		public bool HitTest(Point point)
		{
			if (dataModel == null || hidden)
				return false;
			// The hit band is 3 pixels either side of the line: with the price at y 120, pointer y
			// 117 to 123 hits.
			mouseOver = Math.Abs(dataModel.PriceToY(order.Price) - point.Y) <= 3;
			return mouseOver;
		}

		/// <summary>Order lines stay where the order is: the mouse only selects them.</summary>
		public bool OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			selected = true;
			dragging = !locked;
			// The return value tells whether a drag began; while locked that is false.
			return !locked;
		}

		public void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			mouseOver = HitTest(e.Location);
		}

		public void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			dragging = false;
		}

		public void Paint(Graphics g, Rectangle plot)
		{
			// Orders with a price of zero or below are not drawn.
			if (dataModel == null || hidden || order.Price <= 0)
				return;
			// The pens are made once and kept: the main pen comes from the painter, and the
			// selection halo is 4 wider at alpha 90.
			if (linePen == null)
			{
				bool position = order is Position;
				linePen = position ? painter.PositionPen(order.BuySell == (int)OrderSide.Buy) : painter.OrderPen(order.BuySell == (int)OrderSide.Buy);
				selectedPen = new Pen(Color.FromArgb(90, lineColor), lineWidth + 4);
				markerPen = new Pen(lineColor);
			}
			float y = dataModel.PriceToY(order.Price);
			if (selected)
				g.DrawLine(selectedPen, plot.Left, y, plot.Right, y);
			g.DrawLine(linePen, plot.Left, y, plot.Right, y);
			string label = GetLabel();
			SizeF size = g.MeasureString(label, ChartDefaults.LabelFont);
			using (SolidBrush back = new SolidBrush(Color.FromArgb(200, lineColor)))
				g.FillRectangle(back, plot.Left + 2, y - size.Height, size.Width, size.Height);
			g.DrawString(label, ChartDefaults.LabelFont, Brushes.White, plot.Left + 2, y - size.Height);
		}
	}
}
