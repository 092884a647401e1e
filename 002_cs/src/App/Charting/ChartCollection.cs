/*
 * Holds three chart overlays: a vertical time marker and a horizontal price line that the user
 * places and drags with the mouse, and a box that shows the values of the bar under the cursor.
 * The marker and the line follow the same steps. BeginCreation sets the creating flag, and the
 * next OnMouseDown places the object at the clicked point. After that, OnMouseDown on a hit starts
 * a drag, OnMouseMove moves the object and OnMouseUp ends the drag. Both convert between pixels
 * and time or price through the ChartDataModel in DataModel, which OnMouseDown uses without a null
 * check, so it must be set first. ChartPanel2.Paint reads the series of the model's main
 * ChartPainter and lays out its box anew on each call.
 */
using System.Collections.Generic;
using System.Drawing;

namespace App.Charting
{
    internal class Placeholder
    {
    }
    /// <summary>
    /// The settings object holds the marker's time, colour, name and visibility. While its Time is
    /// DateTime.MinValue, the marker counts as not yet placed, and HitTest and Paint do nothing.
    /// </summary>
    internal class SeriesRenderer : IInteractiveWidget, IPlaceable, IPaintable
    {
        private Color titleTextColor;
        private int fontHeight;
        private Alignment alignment;
        private string titleLable;
        private ChartDataModel pane;
        private PricePoint point;
        private bool gridVisible;
        private bool showAbove;
        private Pen borderGapPen;
        private Pen separateGapPen;
        private float separateThick;
        private int titleFontHeight;
        private string titleText;
        private string valueFormat;
        private List<PricePoint> arrayTimeScale;
        private int titleTextThickness;
        private bool topScaleVisible;
        private bool valueLabelVisible;
        private Point rulerPosition;
        private TimestampSettings settings;
        private bool selected;
        private bool creating;
        private bool dragging;
        private bool visible = true;
        /// <summary>A vertical line at a time, its time written at the bottom.</summary>
        internal SeriesRenderer()
        {
            settings = new TimestampSettings();
            settings.SetLineColor(Color.SlateGray);
            // titleText starts as the name, but Paint overwrites it with the formatted time
            // whenever the value label is shown.
            settings.SetName(utils.resources.ResourceConverter.GetString(StringDecryptor.DecryptString009()));
            titleText = settings.GetName();
            alignment = Alignment.Left;
            valueLabelVisible = true;
            arrayTimeScale = new List<PricePoint>(1);
            point = PricePoint.Empty;
        }
        public string Caption
        {
            get { return settings.GetName(); }
        }
        public ChartDataModel DataModel
        {
            get { return pane; }
            set { pane = value; }
        }
        public bool Visible
        {
            // Both flags must be set, so setting Visible to true cannot show a marker that its
            // settings hide.
            get { return visible && settings.GetVisible(); }
            set { visible = value; }
        }
        public bool Selected
        {
            get { return selected; }
            set { selected = value; }
        }
        public bool IsCreating
        {
            get { return creating; }
        }
        public System.ICloneable Settings
        {
            get { return settings; }
            set
            {
                // A value of another type, or null, is ignored and the current settings stay.
                TimestampSettings line = value as TimestampSettings;
                if (line != null)
                {
                    settings = line;
                }
            }
        }
        internal void BeginCreation()
        {
            creating = true;
        }
        public bool HitTest(Point p)
        {
            if (pane == null || settings.Time == System.DateTime.MinValue)
            {
                return false;
            }
            // The tolerance is 4 pixels either side. For a marker at x = 100, a click at 104 hits
            // and a click at 105 misses.
            return System.Math.Abs(pane.TimeToX(settings.Time) - p.X) <= 4;
        }
        public bool OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            // The time is taken from the click on every press, both when placing and when starting
            // a drag, so grabbing the marker snaps it to the pointer.
            settings.Time = pane.ToPricePoint(e.Location).DateTime;
            // The placing click only places the marker and starts no drag, so moving the mouse
            // afterwards leaves the marker where it is.
            if (creating)
            {
                creating = false;
                return true;
            }
            rulerPosition = e.Location;
            dragging = true;
            return true;
        }
        public void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            if (dragging)
            {
                settings.Time = pane.ToPricePoint(e.Location).DateTime;
                rulerPosition = e.Location;
            }
        }
        public void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            // Ends any drag, whether or not one was in progress.
            dragging = false;
        }
        public void Paint(Graphics g, Rectangle plot)
        {
            if (pane == null || settings.Time == System.DateTime.MinValue)
            {
                return;
            }
            float x = pane.TimeToX(settings.Time);
            using (Pen pen = settings.CreatePen())
            {
                // A selected marker is drawn 2 px wider than the settings pen. The pen is made
                // anew for each paint and disposed by the using block.
                if (selected)
                {
                    pen.Width += 2;
                }
                g.DrawLine(pen, x, plot.Top, x, plot.Bottom);
            }
            if (valueLabelVisible)
            {
                // The "g" format is the current culture's short date and short time.
                titleText = settings.Time.ToString("g");
                fontHeight = ChartDefaults.LabelFont.Height;
                using (SolidBrush back = new SolidBrush(settings.DrawColor))
                {
                    SizeF size = g.MeasureString(titleText, ChartDefaults.LabelFont);
                    // The label sits 1 px right of the line with its bottom 1 px above the plot's
                    // bottom. The box is filled in the line's colour and the text is written in
                    // white.
                    g.FillRectangle(back, x + 1, plot.Bottom - size.Height - 1, size.Width, size.Height);
                    g.DrawString(titleText, ChartDefaults.LabelFont, Brushes.White, x + 1, plot.Bottom - size.Height - 1);
                }
            }
        }
    }
    /// <summary>
    /// Unlike the time marker, an unplaced line is marked by the creating flag rather than a
    /// sentinel value. While that flag is set, the line is neither hit nor painted.
    /// </summary>
    internal class AxisRenderer : IInteractiveWidget, IPlaceable, IPaintable
    {
        /// <summary>
        /// Used both as the hit tolerance and as the gap between the label and the plot's right
        /// edge.
        /// </summary>
        internal const int Padding = 4;
        private Color knotColor;
        private int fontHeight;
        private string titleLable;
        private ChartDataModel pane;
        private PricePoint point;
        private bool captureFlag;
        private bool enableMove;
        private Pen activeKnotPen;
        private Pen knotPen;
        private float knotThick;
        private int titleFontHeight;
        private string titleText;
        private string valueFormat;
        private float value;
        private List<PricePoint> arrayTimeScale;
        private int titleTextThickness;
        private bool topScaleVisible;
        private bool valueLabelVisible;
        private Point rulerPosition;
        private ScaleSettings settings;
        private bool selected;
        private bool creating;
        private bool visible = true;
        /// <summary>A horizontal line at a price, the price written on its right.</summary>
        internal AxisRenderer()
        {
            settings = new ScaleSettings();
            settings.SetLineColor(Color.Crimson);
            settings.SetName(utils.resources.ResourceConverter.GetString(StringDecryptor.DecryptString236()));
            titleText = settings.GetName();
            // While enableMove is false, pressing on an existing line returns false and starts no
            // drag.
            enableMove = true;
            valueLabelVisible = true;
            knotThick = 1f;
            arrayTimeScale = new List<PricePoint>(1);
            point = PricePoint.Empty;
        }
        public string Caption
        {
            get { return settings.GetName(); }
        }
        public ChartDataModel DataModel
        {
            get { return pane; }
            set { pane = value; }
        }
        public bool Visible
        {
            get { return visible && settings.GetVisible(); }
            set { visible = value; }
        }
        public bool Selected
        {
            get { return selected; }
            set { selected = value; }
        }
        public bool IsCreating
        {
            get { return creating; }
        }
        public System.ICloneable Settings
        {
            get { return settings; }
            set
            {
                ScaleSettings level = value as ScaleSettings;
                if (level != null)
                {
                    settings = level;
                }
            }
        }
        internal void BeginCreation()
        {
            creating = true;
        }
        public bool HitTest(Point p)
        {
            if (pane == null || creating)
            {
                return false;
            }
            // A hit means within 4 px vertically. For a line at y = 200, clicks at y = 196 to 204
            // hit.
            return System.Math.Abs(pane.PriceToY(settings.Price) - p.Y) <= Padding;
        }
        public bool OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            if (creating)
            {
                // Only the placing click sets the price. A later grab does not move the line until
                // the mouse moves.
                settings.Price = pane.YToPrice(e.Y);
                creating = false;
                return true;
            }
            if (!enableMove)
            {
                return false;
            }
            captureFlag = true;
            rulerPosition = e.Location;
            return true;
        }
        public void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            if (captureFlag)
            {
                // Only the pointer's Y is used, so the line follows vertical motion only.
                settings.Price = pane.YToPrice(e.Y);
                rulerPosition = e.Location;
            }
        }
        public void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            captureFlag = false;
        }
        public void Paint(Graphics g, Rectangle plot)
        {
            if (pane == null || creating)
            {
                return;
            }
            value = (float)settings.Price;
            float y = pane.PriceToY(settings.Price);
            knotColor = settings.DrawColor;
            using (Pen pen = settings.CreatePen())
            {
                if (selected)
                {
                    pen.Width += 2;
                }
                // The line spans the whole plot width at the price's y.
                g.DrawLine(pen, plot.Left, y, plot.Right, y);
            }
            if (valueLabelVisible)
            {
                // The price text comes from the model, so it follows the model's number format.
                valueFormat = pane.FormatValue(settings.Price);
                using (SolidBrush brush = new SolidBrush(knotColor))
                {
                    SizeF size = g.MeasureString(valueFormat, ChartDefaults.LabelFont);
                    // The label is right-aligned Padding px inside the plot, with its bottom at
                    // the line, so it sits just above it. For plot.Right = 500 and a text 40 px
                    // wide, it is drawn at x = 456.
                    g.DrawString(valueFormat, ChartDefaults.LabelFont, brush, plot.Right - size.Width - Padding, y - size.Height);
                }
            }
        }
    }
    /// <summary>
    /// Localize stores the given string in customContent; Paint does not read it.
    /// </summary>
    internal class ChartPanel2 : interfaces.ILocalizable
    {
        internal const int Margin = 4;
        private const int indent_val_dyn = 4;
        private ChartControl core;
        private bool hasCustomContent;
        private IInteractiveWidget pane;
        private string customContent;
        private bool useCustomContent = true;
        /// <summary>
        /// The last box's top-left corner. labelBox holds its width and height as X and Y.
        /// </summary>
        private System.Drawing.Point paneOffset = System.Drawing.Point.Empty;
        private PricePoint paneElement = PricePoint.Empty;
        private System.Drawing.Point labelRect = System.Drawing.Point.Empty;
        private System.Drawing.Point labelBox = System.Drawing.Point.Empty;
        internal ChartPanel2(ChartControl core)
        {
            this.core = core;
        }
        public void Localize(string locale)
        {
            customContent = locale;
        }
        /// <summary>
        /// One static pen is shared by every instance.
        /// </summary>
        private static Pen border = new Pen(System.Drawing.Color.Black);
        /// <summary>The object under the mouse: its name is shown in the box.</summary>
        internal IInteractiveWidget Hover
        {
            get { return pane; }
            set { pane = value; }
        }
        /// <summary>The box is shown (the chart's "data box" option).</summary>
        internal bool Enabled
        {
            get { return useCustomContent; }
            set { useCustomContent = value; }
        }
        /// <summary>
        /// Draws the values of the bar under the mouse in a box at the top left of the price pane:
        /// time, open, high, low, close and volume (for ticks: the price), and the name of the object under the mouse.
        /// </summary>
        internal void Paint(Graphics g, Rectangle plot, ChartDataModel model, Point cursor, Font font)
        {
            // A null model yields a null painter, so the box is hidden.
            ChartPainter painter = model != null ? model.MainWidget as ChartPainter : null;
            // The box is hidden when it is disabled, when there is no main ChartPainter or series,
            // or when the cursor is outside the plot. hasCustomContent then records that nothing
            // was drawn.
            if (!useCustomContent || painter == null || painter.SeriesData == null || !plot.Contains(cursor))
            {
                hasCustomContent = false;
                return;
            }
            SeriesDataWrapper data = painter.SeriesData;
            // The cursor's fractional bar index is rounded. Math.Round rounds halves to even, so
            // 12.4 and 12.5 give 12 and 12.6 gives 13.
            int index = (int)System.Math.Round(model.XToIndex(cursor.X));
            // A cursor left of the first bar or right of the last bar shows no box.
            if (index < 0 || index >= data.SeriesLength)
            {
                hasCustomContent = false;
                return;
            }
            List<string> lines = new List<string>(7);
            System.DateTime time = data.GetSeriesDateTime(index);
            lines.Add(time.ToString("dd.MM.yyyy HH:mm"));
            if (painter.IsBars)
            {
                lines.Add("O: " + model.FormatValue(data.GetSeriesValue(index, ChartPainter.OpenIndex)));
                lines.Add("H: " + model.FormatValue(data.GetSeriesValue(index, ChartPainter.HighIndex)));
                lines.Add("L: " + model.FormatValue(data.GetSeriesValue(index, ChartPainter.LowIndex)));
                lines.Add("C: " + model.FormatValue(data.GetSeriesValue(index, ChartPainter.BarCloseIndex)));
                double volume = data.GetSeriesValue(index, ChartPainter.VolumeIndex);
                // The volume line is added only when ChartPainter.IsValue accepts the volume.
                if (ChartPainter.IsValue(volume))
                {
                    lines.Add("V: " + volume.ToString("0"));
                }
            }
            else
            {
                // A tick series gets a single price line, read from the painter's CloseIndex.
                lines.Add(model.FormatValue(data.GetSeriesValue(index, painter.CloseIndex)));
            }
            if (pane != null)
            {
                lines.Add(pane.Caption);
            }
            // Records the time and close value of the bar now shown.
            paneElement = new PricePoint(time, data.GetSeriesValue(index, painter.CloseIndex));
            float width = 0;
            float height = 0;
            // The box is as wide as the widest line and as tall as all lines together.
            foreach (string line in lines)
            {
                SizeF size = g.MeasureString(line, font);
                width = System.Math.Max(width, size.Width);
                height += size.Height;
            }
            // The box starts Margin px in from the left. From the top it is offset by Margin, one
            // font height and the indent. With plot.Top = 0 and a 12 px font, y = 0 + 4 + 12 + 4 =
            // 20.
            paneOffset = new Point(plot.Left + Margin, plot.Top + Margin + font.Height + indent_val_dyn);
            // The width gets Margin on each side. The height gets one Margin, split above and
            // below by starting the text at Margin / 2 (2 px in integer division).
            labelBox = new Point((int)width + Margin * 2, (int)height + Margin);
            labelRect = paneOffset;
            // An alpha of 200 lets the chart show faintly through the box.
            using (SolidBrush back = new SolidBrush(System.Drawing.Color.FromArgb(200, System.Drawing.Color.LightYellow)))
            {
                g.FillRectangle(back, paneOffset.X, paneOffset.Y, labelBox.X, labelBox.Y);
            }
            g.DrawRectangle(border, paneOffset.X, paneOffset.Y, labelBox.X, labelBox.Y);
            float y = paneOffset.Y + Margin / 2;
            foreach (string line in lines)
            {
                g.DrawString(line, font, Brushes.Black, paneOffset.X + Margin, y);
                // Each line advances by its own measured height, the same heights that sized the
                // box.
                y += g.MeasureString(line, font).Height;
            }
            hasCustomContent = true;
        }
    }
}
