/*
 * Draws the pane's main series as candles and lets the user pick one. All data comes through
 * Painter, the ChartPainter that the data model holds as its first widget. Every member that needs
 * data returns early or false when there is no painter or it has no series data. Paint maps each
 * visible bar through the data model's IndexToX and PriceToY. HitTest and OnMouseDown turn the
 * mouse x back into a bar with XToIndex and rounding, and the chosen bar is kept in index for
 * Paint to frame.
 */
namespace App.Charting
{
    using System.Collections.Generic;
    using System.Drawing;
    internal class ChartCandleView : IInteractiveWidget, IPlaceable, IPaintable
    {
        internal const int DefaultLineWidth = 4;
        private System.Drawing.Color color;
        private System.Drawing.Pen pen;
        private System.Drawing.Pen selectedPen;
        private float lineWidth;
        private int lineStyle;
        private int period;
        private Alignment alignment;
        private string name;
        private string caption;
        private string description;
        private ChartDataModel dataModel;
        private System.Collections.Generic.List<PricePoint> points;
        private float candleWidth;
        private bool selected;
        private int index;
        private bool visible;
        private bool isMoving;
        private System.Drawing.Point dragStart;
        private PricePoint selectedPoint;
        private bool isEditing;
        internal ChartCandleView()
        {
            visible = true;
            lineWidth = 1f;
            // -1 means no candle is picked. Paint frames only the candle whose bar equals index.
            index = -1;
            alignment = Alignment.Center;
            name = utils.resources.ResourceConverter.GetString(StringDecryptor.DecryptString222());
            caption = name;
            points = new System.Collections.Generic.List<PricePoint>(2);
            selectedPoint = PricePoint.Empty;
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
            get { return visible; }
            set { visible = value; }
        }
        /// <summary>A candle is picked (the one at index is marked).</summary>
        public bool Selected
        {
            get { return selected; }
            set
            {
                // Clearing the selection also forgets the picked bar. A later Selected = true
                // therefore frames nothing until OnMouseDown picks a bar again.
                selected = value;
                if (!value)
                {
                    index = -1;
                    selectedPoint = PricePoint.Empty;
                }
            }
        }
        public bool IsCreating
        {
            get { return isEditing; }
        }
        /// <summary>The colours of the chart's candles (the chart's visual settings).</summary>
        public System.ICloneable Settings
        {
            // The candle colours live in the host chart's visual settings, not in this view. With
            // no data model the getter gives null and the setter does nothing.
            get { return dataModel != null ? dataModel.Host.Chart.GetVisualSettings() : null; }
            set
            {
                if (dataModel != null)
                {
                    // A value of any other type arrives as null through the as cast.
                    dataModel.Host.Chart.ApplyVisualSettings(value as ChartVisualSettings2);
                }
            }
        }
        private ChartPainter Painter
        {
            get
            {
                ChartPainter painter = dataModel != null ? dataModel.MainWidget as ChartPainter : null;
                // Also null when the main widget is some other kind of series, which leaves this
                // view drawing nothing and hitting nothing.
                return painter != null && painter.SeriesData != null ? painter : null;
            }
        }
        /// <summary>The point is on a candle (its body or wick, give or take a few pixels).</summary>
        public bool HitTest(System.Drawing.Point point)
        {
            ChartPainter painter = Painter;
            if (painter == null)
            {
                return false;
            }
            // Rounding picks the nearest bar: an x that maps to 41.6 hits bar 42.
            int bar = (int)System.Math.Round(dataModel.XToIndex(point.X));
            SeriesDataWrapper data = painter.SeriesData;
            if (bar < 0 || bar >= data.SeriesLength)
            {
                return false;
            }
            double high = data.GetSeriesValue(bar, ChartPainter.HighIndex);
            double low = data.GetSeriesValue(bar, ChartPainter.LowIndex);
            if (!ChartPainter.IsValue(high) || !ChartPainter.IsValue(low))
            {
                return false;
            }
            float top = dataModel.PriceToY(high);
            float bottom = dataModel.PriceToY(low);
            // The 3 pixel margin keeps thin candles clickable. With the high at y 100 and the low
            // at y 130, any y from 97 to 133 counts.
            return point.Y >= System.Math.Min(top, bottom) - 3 && point.Y <= System.Math.Max(top, bottom) + 3;
        }
        public bool OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            ChartPainter painter = Painter;
            if (painter == null)
            {
                return false;
            }
            // Picks the bar under the mouse and records its time and close as selectedPoint. The
            // press position is kept for the drag threshold in OnMouseMove.
            index = (int)System.Math.Round(dataModel.XToIndex(e.X));
            selected = true;
            selectedPoint = new PricePoint(painter.SeriesData.GetSeriesDateTime(index), painter.SeriesData.GetSeriesValue(index, ChartPainter.BarCloseIndex));
            dragStart = e.Location;
            return false;
        }
        public void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            // A move counts as dragging only with a button held and after more than 2 pixels on
            // either axis from the press, so a slightly shaky click is not a drag.
            isMoving = e.Button != System.Windows.Forms.MouseButtons.None && (System.Math.Abs(e.X - dragStart.X) > 2 || System.Math.Abs(e.Y - dragStart.Y) > 2);
        }
        public void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            isMoving = false;
        }
        /// <summary>Candles: the body from open to close (filled in the buy colour when rising, the sell colour when falling), the wick from high to low.</summary>
        public void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle plot)
        {
            ChartPainter painter = Painter;
            if (painter == null)
            {
                return;
            }
            SeriesDataWrapper data = painter.SeriesData;
            ChartPanel panel = dataModel.Panel;
            // Bodies take 70% of the bar spacing and are never under 1 pixel: a spacing of 10
            // gives 7 pixel bodies.
            candleWidth = System.Math.Max(1f, panel.BarDistance * 0.7f);
            // Pens are built on the first paint and rebuilt only when the painter's line colour
            // changes. The old pair is disposed first.
            if (pen == null || color != painter.LineColor)
            {
                color = painter.LineColor;
                if (pen != null)
                {
                    pen.Dispose();
                    selectedPen.Dispose();
                }
                pen = new System.Drawing.Pen(color, lineWidth);
                selectedPen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(200, System.Drawing.Color.Orange), lineWidth + 2);
            }
            points.Clear();
            using (System.Drawing.SolidBrush upBrush = new System.Drawing.SolidBrush(painter.BuyColor))
            using (System.Drawing.SolidBrush downBrush = new System.Drawing.SolidBrush(painter.SellColor))
            {
                // The loop stops at the last bar of the series even when the view reaches past it.
                int to = System.Math.Min(panel.VisibleTo, data.SeriesLength - 1);
                for (int i = panel.VisibleFrom; i <= to; i++)
                {
                    double open = data.GetSeriesValue(i, ChartPainter.OpenIndex);
                    double close = data.GetSeriesValue(i, ChartPainter.BarCloseIndex);
                    double high = data.GetSeriesValue(i, ChartPainter.HighIndex);
                    double low = data.GetSeriesValue(i, ChartPainter.LowIndex);
                    // Bars with a missing high or low, or with a low of zero or below, are left
                    // out and show as a gap.
                    if (!ChartPainter.IsValue(high) || !ChartPainter.IsValue(low) || low <= 0)
                    {
                        continue;
                    }
                    float x = dataModel.IndexToX(i);
                    float yOpen = dataModel.PriceToY(open);
                    float yClose = dataModel.PriceToY(close);
                    float top = System.Math.Min(yOpen, yClose);
                    // A minimum height of 1 pixel keeps a bar with equal open and close visible as
                    // a flat line.
                    float height = System.Math.Max(1f, System.Math.Abs(yOpen - yClose));
                    g.DrawLine(pen, x, dataModel.PriceToY(high), x, dataModel.PriceToY(low));
                    // Bodies are filled and outlined only when wider than 2 pixels. Narrower
                    // candles get a line from open to close over the wick, in fixed green or red
                    // rather than the painter's buy and sell colours.
                    if (candleWidth > 2)
                    {
                        g.FillRectangle(close >= open ? upBrush : downBrush, x - candleWidth / 2, top, candleWidth, height);
                        g.DrawRectangle(pen, x - candleWidth / 2, top, candleWidth, height);
                    }
                    else
                    {
                        g.DrawLine(close >= open ? System.Drawing.Pens.Green : System.Drawing.Pens.Red, x, yOpen, x, yClose);
                    }
                    if (selected && i == index)
                    {
                        // The frame spans the whole wick from high to low, with 2 pixels of margin
                        // on each side.
                        g.DrawRectangle(selectedPen, x - candleWidth / 2 - 2, dataModel.PriceToY(high) - 2, candleWidth + 4, dataModel.PriceToY(low) - dataModel.PriceToY(high) + 4);
                    }
                }
                // When the visible range holds at least one bar, points gets the time and close of
                // its first and last bars. The list is rebuilt on every paint.
                if (to >= panel.VisibleFrom)
                {
                    points.Add(new PricePoint(data.GetSeriesDateTime(panel.VisibleFrom), data.GetSeriesValue(panel.VisibleFrom, ChartPainter.BarCloseIndex)));
                    points.Add(new PricePoint(data.GetSeriesDateTime(to), data.GetSeriesValue(to, ChartPainter.BarCloseIndex)));
                }
            }
        }
    }
}
