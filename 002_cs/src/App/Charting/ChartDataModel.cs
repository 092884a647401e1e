/*
 * Holds the contents of one chart pane and converts between screen and data coordinates. Series
 * are kept in widgets, the first being the main one, and drawings in interactiveWidgets. Adding
 * either kind sets the widget's DataModel back to this model when it is IPlaceable, and every
 * change marks the pane dirty. Horizontal conversions go through the ChartPanel and vertical ones
 * through the ScaleCalculator, whose range UpdateScale sets from the visible values. Paint then
 * draws series first and drawings over them, and HitTest walks drawings in reverse paint order, so
 * BringToFront also decides which drawing a click picks.
 */
namespace App.Charting
{
    using core;
    using core.data;
    using System.Collections.Generic;
    /// <summary>
    /// What one pane of a chart shows: its series (widgets), its drawings and drawn series (interactive widgets)
    /// and its price scale. It turns bars and times into x (by the chart's time axis) and values into y (by its scale).
    /// </summary>
    internal class ChartDataModel
    {
        private ChartHost chartHost;
        private ScaleCalculator scaleCalculator;
        private bool isLoaded;
        /// <summary>
        /// Set by every change of contents or auto scale, and cleared only at the end of
        /// UpdateScale.
        /// </summary>
        private bool isDirty;
        private bool autoScale;
        private string[] seriesNames;
        private ChartPanel chartPanel;
        private System.Collections.Generic.List<IWidget> widgets;
        private System.Collections.Generic.List<IInteractiveWidget> interactiveWidgets;
        /// <summary>
        /// Tolerance for the range check in UpdateScale, so that a flat series whose min equals its
        /// max still sets a range.
        /// </summary>
        private const double Epsilon = 1E-07;
        internal ChartDataModel(ChartHost host, ChartPanel panel)
        {
            chartHost = host;
            chartPanel = panel;
            widgets = new System.Collections.Generic.List<IWidget>(2);
            interactiveWidgets = new System.Collections.Generic.List<IInteractiveWidget>(8);
            scaleCalculator = new ScaleCalculator(this);
            // Auto scale starts on and the pane starts dirty, so the first UpdateScale fits the
            // scale to the data.
            autoScale = true;
            isDirty = true;
            // An empty array rather than null, so readers of SeriesNames need no null check before
            // any widget is added.
            seriesNames = new string[0];
        }
        internal ChartHost Host
        {
            get { return chartHost; }
        }
        internal ChartPanel Panel
        {
            get { return chartPanel; }
        }
        internal ScaleCalculator Scale
        {
            get { return scaleCalculator; }
        }
        internal System.Collections.Generic.List<IWidget> Widgets
        {
            get { return widgets; }
        }
        internal System.Collections.Generic.List<IInteractiveWidget> InteractiveWidgets
        {
            get { return interactiveWidgets; }
        }
        /// <summary>Names of the series shown, for the pane's title.</summary>
        internal string[] SeriesNames
        {
            get { return seriesNames; }
        }
        /// <summary>Some series of the pane has data.</summary>
        internal bool IsLoaded
        {
            get { return isLoaded; }
        }
        internal bool IsDirty
        {
            get { return isDirty; }
            set { isDirty = value; }
        }
        internal bool AutoScale
        {
            get { return autoScale; }
            set
            {
                autoScale = value;
                // The flag is mirrored into the calculator because UpdateScale tests the
                // calculator's AutoScale, not this field.
                scaleCalculator.AutoScale = value;
                isDirty = true;
            }
        }
        #region Contents
        internal void AddWidget(IWidget widget)
        {
            // A widget already in the pane is ignored, so adding it twice neither duplicates it
            // nor marks the pane dirty.
            if (!widgets.Contains(widget))
            {
                widgets.Add(widget);
                IPlaceable placeable = widget as IPlaceable;
                if (placeable != null)
                {
                    // This back-reference is how placeable widgets reach the coordinate methods
                    // and the host. RemoveWidget does not clear it.
                    placeable.DataModel = this;
                }
                // Names are rebuilt from the captions in list order, so the title follows the
                // order in which widgets were added.
                UpdateSeriesNames();
                isDirty = true;
            }
        }
        internal void RemoveWidget(IWidget widget)
        {
            if (widgets.Remove(widget))
            {
                UpdateSeriesNames();
                isDirty = true;
            }
        }
        internal void AddInteractive(IInteractiveWidget widget)
        {
            if (!interactiveWidgets.Contains(widget))
            {
                interactiveWidgets.Add(widget);
                IPlaceable placeable = widget as IPlaceable;
                if (placeable != null)
                {
                    placeable.DataModel = this;
                }
                isDirty = true;
            }
        }
        internal void RemoveInteractive(IInteractiveWidget widget)
        {
            if (interactiveWidgets.Remove(widget))
            {
                isDirty = true;
            }
        }
        /// <summary>Moves a drawing to the end of the list: it is drawn last and picked first.</summary>
        internal void BringToFront(IInteractiveWidget widget)
        {
            // Only a drawing already in the pane is moved; an unknown one is not added. Nothing is
            // marked dirty, so the new order shows at the next repaint.
            if (interactiveWidgets.Remove(widget))
            {
                interactiveWidgets.Add(widget);
            }
        }
        private void UpdateSeriesNames()
        {
            List<string> names = new List<string>(widgets.Count);
            foreach (IWidget widget in widgets)
            {
                names.Add(widget.Caption);
            }
            seriesNames = names.ToArray();
        }
        /// <summary>The main series of the pane (the first one), whose provider formats values.</summary>
        internal IWidget MainWidget
        {
            // Being first in widgets is what makes a series the main one. Removing it promotes the
            // next one.
            get { return widgets.Count > 0 ? widgets[0] : null; }
        }
        #endregion
        #region Coordinates
        internal float IndexToX(double index)
        {
            return chartPanel.IndexToX(index);
        }
        internal double XToIndex(float x)
        {
            return chartPanel.XToIndex(x);
        }
        internal float TimeToX(System.DateTime time)
        {
            double index = chartPanel.TimeToIndex(time);
            // NaN when the time has no place on the panel's axis. IsNear then compares against NaN
            // and gets false.
            if (double.IsNaN(index))
            {
                return float.NaN;
            }
            return chartPanel.IndexToX(index);
        }
        internal System.DateTime XToTime(float x)
        {
            return chartPanel.IndexToTime(chartPanel.XToIndex(x));
        }
        internal float PriceToY(double price)
        {
            return scaleCalculator.ValueToY(price);
        }
        internal double YToPrice(float y)
        {
            return scaleCalculator.YToValue(y);
        }
        /// <summary>The screen point of a time and price.</summary>
        internal System.Drawing.PointF ToPoint(PricePoint point)
        {
            return new System.Drawing.PointF(TimeToX(point.DateTime), PriceToY(point.Price));
        }
        /// <summary>The time and price at a screen point (the time of the bar under it: drawings stick to bars).</summary>
        internal PricePoint ToPricePoint(System.Drawing.Point point)
        {
            // Rounding snaps the time to the nearest bar, while the price keeps the exact y: an x
            // at index 41.6 gives the time of bar 42.
            double index = System.Math.Round(chartPanel.XToIndex(point.X));
            return new PricePoint(chartPanel.IndexToTime(index), YToPrice(point.Y));
        }
        /// <summary>A point moved as the mouse moved from one position to another (by fractions of bars and by price).</summary>
        internal PricePoint Shift(PricePoint point, System.Drawing.Point from, System.Drawing.Point to)
        {
            double index = chartPanel.TimeToIndex(point.DateTime);
            if (double.IsNaN(index))
            {
                // A point whose time is not on the axis is returned unchanged.
                return point;
            }
            // The move is counted in fractional bars: 15 pixels with a bar spacing of 6 is 2.5
            // bars, and the new time is what IndexToTime gives for that fractional index.
            double bars = (double)(to.X - from.X) / chartPanel.BarDistance;
            // The price moves by the difference between the prices at the two y positions.
            return new PricePoint(chartPanel.IndexToTime(index + bars), point.Price + YToPrice(to.Y) - YToPrice(from.Y));
        }
        /// <summary>The mouse is on the point (within HandleSize pixels).</summary>
        internal bool IsNear(PricePoint point, System.Drawing.Point mouse)
        {
            if (point == null || point.IsEmpty)
            {
                return false;
            }
            System.Drawing.PointF p = ToPoint(point);
            // The test area is a square, not a circle: each axis may be off by up to HandleSize
            // plus one pixel.
            return System.Math.Abs(p.X - mouse.X) <= ChartDrawingElement.HandleSize + 1 && System.Math.Abs(p.Y - mouse.Y) <= ChartDrawingElement.HandleSize + 1;
        }
        /// <summary>Small squares on the points of a selected drawing.</summary>
        internal void PaintHandles(System.Drawing.Graphics g, System.Drawing.Color color, params PricePoint[] points)
        {
            int size = ChartDrawingElement.HandleSize;
            using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.White))
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color))
            {
                foreach (PricePoint point in points)
                {
                    // Missing points are skipped, so a drawing still being created can pass its
                    // unset points.
                    if (point == null || point.IsEmpty)
                    {
                        continue;
                    }
                    System.Drawing.PointF p = ToPoint(point);
                    // Each square is twice HandleSize wide and centred on the point.
                    g.FillRectangle(brush, p.X - size, p.Y - size, size * 2, size * 2);
                    g.DrawRectangle(pen, p.X - size, p.Y - size, size * 2, size * 2);
                }
            }
        }
        /// <summary>The value as the pane's main series writes it (price digits of the instrument).</summary>
        internal string FormatValue(double value)
        {
            IWidget main = MainWidget;
            if (main != null && main.DataProvider != null)
            {
                try
                {
                    // Any exception from the provider's formatting falls through to the
                    // scale-based format below.
                    return main.DataProvider.FormatValue(value);
                }
                catch (System.Exception)
                {
                }
            }
            double step = scaleCalculator.Step;
            // Digits follow the scale step. A step of 0.0005 gives ceil(3.3) + 1 = 5 digits and
            // 0.25 gives 2, never more than 8. A step of 1 or more, or of zero, gives 2.
            int digits = step > 0 && step < 1 ? System.Math.Min(8, (int)System.Math.Ceiling(-System.Math.Log10(step)) + 1) : 2;
            return value.ToString("F" + digits);
        }
        #endregion
        #region Scale and painting
        /// <summary>Scales the pane to the values of its series in view (when auto scale is on) and lays out the scale on the plot.</summary>
        internal void UpdateScale(System.Drawing.Rectangle plot)
        {
            int from = chartPanel.VisibleFrom;
            // count is the number of visible bars: bars 100 to 149 give 50. Zero or less skips the
            // fitting.
            int count = chartPanel.VisibleTo - from + 1;
            // Reset first, so the pane counts as loaded only if some widget reports data in this
            // pass.
            isLoaded = false;
            if (scaleCalculator.AutoScale && count > 0)
            {
                double min = double.MaxValue;
                double max = double.MinValue;
                foreach (IWidget widget in widgets)
                {
                    IPlaceable placeable = widget as IPlaceable;
                    // Hidden placeable widgets do not widen the range. Widgets that are not
                    // IPlaceable always count.
                    if (placeable != null && !placeable.Visible)
                    {
                        continue;
                    }
                    double widgetMin;
                    double widgetMax;
                    if (widget.GetMinMax(from, count, out widgetMin, out widgetMax))
                    {
                        isLoaded = true;
                        if (widgetMin < min)
                        {
                            min = widgetMin;
                        }
                        if (widgetMax > max)
                        {
                            max = widgetMax;
                        }
                    }
                }
                // The range is set only when some widget had values; otherwise the previous range
                // stays. The -Epsilon bound lets min equal max. For example, widgets reporting
                // 1.20..1.45 and 1.31..1.50 give SetRange(1.20, 1.50).
                if (isLoaded && max - min > -Epsilon)
                {
                    scaleCalculator.SetRange(min, max);
                }
            }
            else
            {
                // Without fitting, loaded only means that some series has any bars, visible or
                // not. The range is left as it is.
                foreach (IWidget widget in widgets)
                {
                    if (widget.DataProvider != null && widget.DataProvider.SeriesLength > 0)
                    {
                        isLoaded = true;
                    }
                }
            }
            // Layout runs on every call, fitted or not, so a resized plot is laid out even with
            // auto scale off.
            scaleCalculator.Layout(plot);
            isDirty = false;
        }
        /// <summary>Draws the series, then the drawings, into the plot.</summary>
        internal void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle plot)
        {
            // The caller's clip is saved and restored afterwards, so series and drawings cannot
            // paint outside the plot and the caller keeps its own clip.
            System.Drawing.Region clip = g.Clip;
            g.SetClip(plot);
            // Iterating over copies keeps both loops valid if a widget adds or removes widgets
            // while painting.
            foreach (IWidget widget in widgets.ToArray())
            {
                IPlaceable placeable = widget as IPlaceable;
                IPaintable paintable = widget as IPaintable;
                if (paintable != null && (placeable == null || placeable.Visible))
                {
                    paintable.Paint(g, plot);
                }
            }
            foreach (IInteractiveWidget widget in interactiveWidgets.ToArray())
            {
                IPlaceable placeable = widget as IPlaceable;
                IPaintable paintable = widget as IPaintable;
                if (paintable != null && (placeable == null || placeable.Visible))
                {
                    paintable.Paint(g, plot);
                }
            }
            g.Clip = clip;
        }
        /// <summary>The drawing (or drawn series) under a point: the one drawn last first.</summary>
        internal IInteractiveWidget HitTest(System.Drawing.Point point)
        {
            // Reverse order means the drawing painted last, topmost on screen, is tested first.
            // Hidden placeable drawings cannot be hit.
            for (int i = interactiveWidgets.Count - 1; i >= 0; i--)
            {
                IInteractiveWidget widget = interactiveWidgets[i];
                IPlaceable placeable = widget as IPlaceable;
                if ((placeable == null || placeable.Visible) && widget.HitTest(point))
                {
                    return widget;
                }
            }
            return null;
        }
        #endregion
    }
}
