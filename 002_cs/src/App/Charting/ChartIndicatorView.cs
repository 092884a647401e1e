/*
 * Draws one output series of an indicator that a ChartPainter computes, and lets the user pick and
 * style it. The constructor reads the caption, description, colour, width and style of series
 * seriesIndex from the painter's data provider. CreatePens turns these into a drawing pen and a
 * wider translucent highlight pen, and every setter that changes them calls it again. Paint and
 * HitTest read values from painter.SeriesData in column index, map them with the data model the
 * pane assigns through DataModel, and do nothing until that model is set. GetValue also stores the
 * value it returns, and CursorValue reports it.
 */
namespace App.Charting
{
    using core.data;
    using System.Collections.Generic;
    using System.Drawing;
    internal class ChartIndicatorView : IInteractiveWidget, IPlaceable, IPaintable
    {
        internal const int DefaultLineWidth = 4;
        private System.Drawing.Color color;
        private System.Drawing.Pen pen;
        private System.Drawing.Pen selectedPen;
        private float lineWidth;
        private int lineStyle;
        private int period;
        private double[] parameters;
        private string name;
        private string caption;
        private string description;
        private ChartDataModel dataModel;
        private System.Collections.Generic.List<PricePoint> points;
        private bool selected;
        /// <summary>
        /// Here index is the series column in the painter's data, fixed at construction, not a
        /// selected bar.
        /// </summary>
        private int index;
        private bool visible;
        private bool isMoving;
        private System.Drawing.Point dragStart;
        private PricePoint selectedPoint;
        private bool isEditing;
        private ChartPainter painter;
        /// <summary>The line of series seriesIndex of an indicator drawn by painter.</summary>
        internal ChartIndicatorView(ChartPainter painter, int seriesIndex)
        {
            this.painter = painter;
            index = seriesIndex;
            visible = true;
            points = new System.Collections.Generic.List<PricePoint>(2);
            selectedPoint = PricePoint.Empty;
            // One slot holding the last value GetValue read. It is NaN until the first call.
            parameters = new double[] { double.NaN };
            interfaces.IDataCacheAccessProvider provider = painter.DataProvider;
            name = provider.ToString();
            period = provider.Period;
            // Any exception while looking up the names falls back to the provider's text as
            // caption and an empty description.
            try
            {
                caption = utils.resources.ResourceConverter.GetString(provider.GetSeriesShortName(seriesIndex));
                description = utils.resources.ResourceConverter.GetString(provider.GetSeriesDescr(seriesIndex));
            }
            catch (System.Exception)
            {
                caption = name;
                description = string.Empty;
            }
            // A lookup that succeeds but returns an empty name also falls back to the provider's
            // text.
            if (string.IsNullOrEmpty(caption))
            {
                caption = name;
            }
            color = provider.GetSeriesColor(seriesIndex);
            // A fully transparent series colour is replaced by the next default colour, so the
            // line is not invisible.
            if (color.A == 0)
            {
                color = ChartDefaults.GetNextSeriesColor();
            }
            // Width is at least 1. The style value selects the drawing mode in Paint and the hit
            // rule in HitTest.
            lineWidth = System.Math.Max(1, provider.GetSeriesWidth(seriesIndex));
            lineStyle = provider.GetSeriesStyle(seriesIndex);
            CreatePens();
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
        public bool Selected
        {
            get { return selected; }
            set { selected = value; }
        }
        public bool IsCreating
        {
            get { return isEditing; }
        }
        internal ChartPainter Painter
        {
            get { return painter; }
        }
        internal int SeriesIndex
        {
            get { return index; }
        }
        /// <summary>Value of the series at the last bar drawn under the crosshair (NaN: none).</summary>
        internal double CursorValue
        {
            get { return parameters[0]; }
        }
        /// <summary>The settings of the indicator (its periods, sources...).</summary>
        public System.ICloneable Settings
        {
            get
            {
                utils.settings.ISettable settable = painter.DataProvider as utils.settings.ISettable;
                // Null when the provider does not implement ISettable.
                return settable != null ? settable.Settings : null;
            }
            set
            {
                if (value != null)
                {
                    // The provider's Recalculate is called right after its settings are replaced.
                    painter.DataProvider.Settings = value;
                    painter.DataProvider.Recalculate();
                }
            }
        }
        /// <summary>Colour, width and style of the line.</summary>
        internal SeriesStyleSettings StyleSettings
        {
            get
            {
                // A new object is built on each read, so changing it has no effect until it is
                // assigned back.
                SeriesStyleSettings style = new SeriesStyleSettings();
                style.Color = color;
                style.LineWidth = (int)lineWidth;
                style.LineStyle = lineStyle;
                style.Visible = visible;
                style.Name = caption;
                return style;
            }
            set
            {
                if (value != null)
                {
                    color = value.Color;
                    // Applying a style also sets visibility and rebuilds the pens. The name in the
                    // style is not applied back.
                    lineWidth = System.Math.Max(1, value.LineWidth);
                    lineStyle = value.LineStyle;
                    visible = value.Visible;
                    CreatePens();
                }
            }
        }
        internal System.Drawing.Color Color
        {
            get { return color; }
            set
            {
                color = value;
                CreatePens();
            }
        }
        internal float LineWidth
        {
            get { return lineWidth; }
            set
            {
                lineWidth = value;
                CreatePens();
            }
        }
        private void CreatePens()
        {
            if (pen != null)
            {
                // The old pens are disposed before new ones are made. Both exist once the
                // constructor has run, so the null check matters only on the first call.
                pen.Dispose();
                selectedPen.Dispose();
            }
            // Style 6 draws one pixel wider than the set width. The highlight pen is 4 pixels
            // wider with alpha 120, so it shows as a translucent band under the line.
            pen = new System.Drawing.Pen(color, lineStyle == 6 ? lineWidth + 1 : lineWidth);
            OptionLists.SetPenStyle(pen, lineStyle);
            selectedPen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(120, color), lineWidth + 4);
        }
        private System.Collections.Generic.List<System.Drawing.PointF> CollectPoints(out System.Collections.Generic.List<int> indexes)
        {
            System.Collections.Generic.List<System.Drawing.PointF> list = new System.Collections.Generic.List<System.Drawing.PointF>();
            indexes = new System.Collections.Generic.List<int>();
            SeriesDataWrapper data = painter.SeriesData;
            ChartPanel panel = dataModel.Panel;
            // One bar beyond each edge of the view is read, clamped to the series, so the line
            // runs to the plot edges. A view of bars 10..59 in a 55 bar series reads bars 9..54.
            int from = System.Math.Max(0, panel.VisibleFrom - 1);
            int to = System.Math.Min(panel.VisibleTo + 1, data.SeriesLength - 1);
            for (int i = from; i <= to; i++)
            {
                double value = data.GetSeriesValue(i, index);
                if (ChartPainter.IsValue(value))
                {
                    list.Add(new System.Drawing.PointF(dataModel.IndexToX(i), dataModel.PriceToY(value)));
                    indexes.Add(i);
                }
            }
            return list;
        }
        /// <summary>The point is within a few pixels of the line (or on a column of a histogram).</summary>
        public bool HitTest(System.Drawing.Point point)
        {
            if (dataModel == null || painter.SeriesData == null)
            {
                return false;
            }
            int bar = (int)System.Math.Round(dataModel.XToIndex(point.X));
            SeriesDataWrapper data = painter.SeriesData;
            if (bar < 0 || bar >= data.SeriesLength)
            {
                return false;
            }
            double value = data.GetSeriesValue(bar, index);
            if (!ChartPainter.IsValue(value))
            {
                return false;
            }
            float y = dataModel.PriceToY(value);
            // A histogram column is hit anywhere between its top and the zero line, with 2 pixels
            // of margin either way.
            if (lineStyle == 5)
            {
                float zero = dataModel.PriceToY(0);
                return point.Y >= System.Math.Min(y, zero) - 2 && point.Y <= System.Math.Max(y, zero) + 2;
            }
            // For a line, the segment to the next bar is tested first, within 4 pixels. After
            // that, the vertical distance at the bar itself is tested.
            double nextValue = bar + 1 < data.SeriesLength ? data.GetSeriesValue(bar + 1, index) : double.NaN;
            if (ChartPainter.IsValue(nextValue))
            {
                System.Drawing.PointF a = new System.Drawing.PointF(dataModel.IndexToX(bar), y);
                System.Drawing.PointF b = new System.Drawing.PointF(dataModel.IndexToX(bar + 1), dataModel.PriceToY(nextValue));
                if (ChartDefaults.DistanceToSegment(point, a, b) <= DefaultLineWidth)
                {
                    return true;
                }
            }
            return System.Math.Abs(point.Y - y) <= DefaultLineWidth;
        }
        public bool OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            selected = true;
            dragStart = e.Location;
            // The bar and price under the mouse are kept. OnMouseMove only tracks whether a button
            // is held; nothing is moved.
            selectedPoint = dataModel.ToPricePoint(e.Location);
            return false;
        }
        public void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            isMoving = e.Button != System.Windows.Forms.MouseButtons.None;
        }
        public void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            isMoving = false;
        }
        /// <summary>Value of the series at a bar (for the pane's title line).</summary>
        internal double GetValue(int bar)
        {
            SeriesDataWrapper data = painter.SeriesData;
            if (data == null || bar < 0 || bar >= data.SeriesLength)
            {
                return double.NaN;
            }
            // Storing the value here is what feeds CursorValue. A bar out of range returns NaN
            // without changing it.
            parameters[0] = data.GetSeriesValue(bar, index);
            return parameters[0];
        }
        /// <summary>
        /// Draws the series by its style: 0..4 a line of that dash, 5 a histogram from zero, 6 a thick line, 7 dots;
        /// with coloured nodes every piece takes the colour the indicator gives its bar.
        /// </summary>
        public void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle plot)
        {
            if (dataModel == null || painter.SeriesData == null)
            {
                return;
            }
            // The colour is adjusted for contrast with the chart background on every paint. The
            // pen changes only when the adjusted colour differs, and the stored colour stays as
            // set.
            System.Drawing.Color readable = ChartDefaults.ReadableOn(color, dataModel.Host.Chart.ChartBackColor);
            if (pen.Color != readable)
            {
                pen.Color = readable;
            }
            System.Collections.Generic.List<int> indexes;
            System.Collections.Generic.List<System.Drawing.PointF> list = CollectPoints(out indexes);
            points.Clear();
            if (list.Count == 0)
            {
                return;
            }
            // points keeps only the first drawn point, with its price read back from y.
            points.Add(new PricePoint(painter.SeriesData.GetSeriesDateTime(indexes[0]), dataModel.YToPrice(list[0].Y)));
            bool colored = painter.SeriesData.UseColoredNodes;
            // The highlight is drawn first, so it lies under the series in every style.
            if (selected && list.Count > 1)
            {
                g.DrawLines(selectedPen, list.ToArray());
            }
            if (lineStyle == 5)
            {
                // The zero line is clamped into the plot, so columns for values far from zero stop
                // at the plot edge. Columns are 2 pixels narrower than the bar spacing and at
                // least 1 pixel wide: a spacing of 8 gives 6.
                float zero = System.Math.Max(plot.Top, System.Math.Min(plot.Bottom, dataModel.PriceToY(0)));
                float width = System.Math.Max(1f, dataModel.Panel.BarDistance - 2);
                for (int i = 0; i < list.Count; i++)
                {
                    System.Drawing.Color barColor = colored ? painter.SeriesData.GetSeriesNodeColor(indexes[i], index) : color;
                    // A transparent node colour falls back to the readable series colour.
                    using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(barColor.A == 0 ? readable : barColor))
                    {
                        g.FillRectangle(brush, list[i].X - width / 2, System.Math.Min(list[i].Y, zero), width, System.Math.Max(1f, System.Math.Abs(zero - list[i].Y)));
                    }
                }
            }
            else if (lineStyle == 7)
            {
                // Dots are lineWidth + 2 pixels across, and at least 2.
                float size = System.Math.Max(2f, lineWidth + 2);
                using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(readable))
                {
                    foreach (System.Drawing.PointF p in list)
                    {
                        g.FillEllipse(brush, p.X - size / 2, p.Y - size / 2, size, size);
                    }
                }
            }
            else if (colored)
            {
                // Each segment takes the colour of the bar it ends at: the segment from point 0 to
                // point 1 uses the colour of node 1.
                for (int i = 1; i < list.Count; i++)
                {
                    System.Drawing.Color nodeColor = painter.SeriesData.GetSeriesNodeColor(indexes[i], index);
                    using (System.Drawing.Pen nodePen = new System.Drawing.Pen(nodeColor.A == 0 ? readable : nodeColor, pen.Width))
                    {
                        g.DrawLine(nodePen, list[i - 1], list[i]);
                    }
                }
            }
            else if (list.Count > 1)
            {
                // A single point draws nothing in the plain line styles, since DrawLines needs at
                // least two points.
                g.DrawLines(pen, list.ToArray());
            }
        }
    }
}
