/*
 * Draws the main series as bars: a vertical line from high to low with a tick to the left at the
 * open and to the right at the close, rising bars in the buy colour and falling ones in the sell
 * colour, and lets the user pick a bar by clicking. Paint, HitTest and OnMouseDown reach the data
 * through the Painter property and do nothing without it. OnMouseDown stores the picked bar index
 * and its date and time text; Paint draws that bar in the highlight pen and SelectedText reports
 * it. GetImage supplies a small cached picture of two bars.
 */
using System.Drawing;

namespace App.Charting
{
  /// <summary>
  /// Series drawn as bars.
  /// </summary>
  internal class BarSeries : IInteractiveWidget, IPlaceable, IPaintable
  {
    #region Data members private.
    private int barDistance;  // Bardistance in pixels.
    /// <summary>
    /// Created on the first GetImage call and returned on every later call.
    /// </summary>
    private Bitmap barBitmap;
    private Color lineColor;
    private Pen linePen;
    private Pen highlightPen;
    private float barDistanceScale;
    private int lineWidth;
    private string name;
    private string dateToSearch;  // String for searching purposes.
    private string timeToSearch;  // String for searching purposes.
    private ChartDataModel dataModel;
    private PricePoint firstPoint;
    private PricePoint lastPoint;
    private bool isVisible;
    /// <summary>
    /// Index of the picked bar, or -1 when nothing is picked.
    /// </summary>
    private int selectedIndex;
    private bool isHovered;
    private bool isMoving;
    private Point lastMousePosition;
    private bool isDragging;
    #endregion

    #region Constructor.
    internal BarSeries()
    {
      this.isVisible = true;
      this.lineWidth = 1;
      this.selectedIndex = -1;
      // Scale for the open and close ticks: with bars 10 px apart each tick is 3.5 px long.
      this.barDistanceScale = 0.35f;
      this.name = utils.resources.ResourceConverter.GetString(StringDecryptor.DecryptString221());
      this.firstPoint = PricePoint.Empty;
      this.lastPoint = PricePoint.Empty;
    }
    #endregion

    #region Properties.
    public string Caption
    {
      get { return this.name; }
    }

    public ChartDataModel DataModel
    {
      get { return this.dataModel; }
      set { this.dataModel = value; }
    }

    public bool Visible
    {
      get { return this.isVisible; }
      set { this.isVisible = value; }
    }

    /// <summary>A bar is picked (the bar at selectedIndex is marked).</summary>
    public bool Selected
    {
      get { return this.selectedIndex >= 0; }
      // Only clearing has an effect: assigning true leaves the index as it is, so a bar is picked
      // only by OnMouseDown.
      set
      {
        if (!value)
          this.selectedIndex = -1;
      }
    }

    public bool IsCreating
    {
      get { return false; }
    }

    /// <summary>The colours of the chart's bars (the chart's visual settings).</summary>
    public System.ICloneable Settings
    {
      get { return this.dataModel != null ? this.dataModel.Host.Chart.GetVisualSettings() : null; }
      set
      {
        if (this.dataModel != null)
          this.dataModel.Host.Chart.ApplyVisualSettings(value as ChartVisualSettings2);
      }
    }

    /// <summary>Date and time of the picked bar.</summary>
    internal string SelectedText
    {
      // Empty when nothing is picked; otherwise the date and time text stored by OnMouseDown,
      // joined by a space.
      get { return this.selectedIndex >= 0 ? this.dateToSearch + " " + this.timeToSearch : string.Empty; }
    }
    #endregion

    #region Mouse.
    /// <summary>The point is on a bar (between its high and low, give or take a few pixels).</summary>
    public bool HitTest(Point point)
    {
      ChartPainter painter = Painter;
      if (painter == null)
        return false;
      // Rounds the fractional bar position to the nearest bar; any index outside the series is a
      // miss.
      int index = (int)System.Math.Round(this.dataModel.XToIndex(point.X));
      SeriesDataWrapper data = painter.SeriesData;
      if (index < 0 || index >= data.SeriesLength)
        return false;
      double high = data.GetSeriesValue(index, ChartPainter.HighIndex);
      double low = data.GetSeriesValue(index, ChartPainter.LowIndex);
      if (!ChartPainter.IsValue(high) || !ChartPainter.IsValue(low))
        return false;
      float top = this.dataModel.PriceToY(high);
      float bottom = this.dataModel.PriceToY(low);
      // A hit lies inside the high-to-low span widened by 3 px at each end, and Min and Max make
      // it hold whichever price lies higher on screen: with the high at y=50 and the low at y=90,
      // y=47 to y=93 hit.
      this.isHovered = point.Y >= System.Math.Min(top, bottom) - 3 && point.Y <= System.Math.Max(top, bottom) + 3;
      return this.isHovered;
    }

    public bool OnMouseDown(System.Windows.Forms.MouseEventArgs e)
    {
      ChartPainter painter = Painter;
      if (painter == null)
        return false;
      // The rounded index is what Paint compares against to choose the highlight pen.
      this.selectedIndex = (int)System.Math.Round(this.dataModel.XToIndex(e.X));
      System.DateTime time = painter.SeriesData.GetSeriesDateTime(this.selectedIndex);
      this.dateToSearch = time.ToShortDateString();
      this.timeToSearch = time.ToLongTimeString();
      this.lastMousePosition = e.Location;
      return false;
    }

    public void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
    {
      this.isMoving = e.Button != System.Windows.Forms.MouseButtons.None;
      this.lastMousePosition = e.Location;
    }

    public void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
    {
      this.isMoving = false;
      this.isDragging = false;
    }
    #endregion

    #region Painting.
    /// <summary>
    /// The main widget as a ChartPainter, or null when there is no model, the widget is another
    /// type or it has no series data.
    /// </summary>
    private ChartPainter Painter
    {
      get
      {
        ChartPainter painter = this.dataModel != null ? this.dataModel.MainWidget as ChartPainter : null;
        return painter != null && painter.SeriesData != null ? painter : null;
      }
    }

    /// <summary>Bars: a line from high to low, the open to the left, the close to the right; rising bars in the buy colour.</summary>
    public void Paint(Graphics g, Rectangle plot)
    {
      ChartPainter painter = Painter;
      if (painter == null)
        return;
      SeriesDataWrapper data = painter.SeriesData;
      ChartPanel panel = this.dataModel.Panel;
      this.barDistance = panel.BarDistance;
      // Tick length is the bar spacing times 0.35, held at 1 px or more.
      float tick = System.Math.Max(1f, this.barDistance * this.barDistanceScale);
      // The cached pens are rebuilt when any of the buy, sell or line colours no longer matches;
      // linePen draws falling bars in the sell colour, highlightPen the picked bar in the line
      // colour and 2 px wider.
      if (this.lineColor != painter.BuyColor || this.linePen == null || this.linePen.Color != painter.SellColor || this.highlightPen.Color != painter.LineColor)
      {
        this.lineColor = painter.BuyColor;
        if (this.linePen != null)
          this.linePen.Dispose();
        if (this.highlightPen != null)
          this.highlightPen.Dispose();
        this.linePen = new Pen(painter.SellColor, this.lineWidth);
        this.highlightPen = new Pen(painter.LineColor, this.lineWidth + 2);
      }
      // The rising-bar pen is made and disposed on each paint.
      using (Pen upPen = new Pen(painter.BuyColor, this.lineWidth))
      {
        // Only bars in view are drawn, with the end capped at the last bar of the series.
        int to = System.Math.Min(panel.VisibleTo, data.SeriesLength - 1);
        for (int i = panel.VisibleFrom; i <= to; i++)
        {
          double open = data.GetSeriesValue(i, ChartPainter.OpenIndex);
          double close = data.GetSeriesValue(i, ChartPainter.BarCloseIndex);
          double high = data.GetSeriesValue(i, ChartPainter.HighIndex);
          double low = data.GetSeriesValue(i, ChartPainter.LowIndex);
          // Bars with a missing high or low, or a low at or below zero, are skipped; open and
          // close are not checked.
          if (!ChartPainter.IsValue(high) || !ChartPainter.IsValue(low) || low <= 0)
            continue;
          float x = this.dataModel.IndexToX(i);
          // The picked bar takes the highlight pen whatever its direction; otherwise a close equal
          // to the open counts as rising.
          Pen pen = i == this.selectedIndex ? this.highlightPen : (close >= open ? upPen : this.linePen);
          g.DrawLine(pen, x, this.dataModel.PriceToY(high), x, this.dataModel.PriceToY(low));
          // Open and close ticks are drawn only when bars are more than 2 px apart, so tightly
          // packed bars are plain vertical lines.
          if (this.barDistance > 2)
          {
            g.DrawLine(pen, x - tick, this.dataModel.PriceToY(open), x, this.dataModel.PriceToY(open));
            g.DrawLine(pen, x, this.dataModel.PriceToY(close), x + tick, this.dataModel.PriceToY(close));
          }
          if (i == panel.VisibleFrom)
            this.firstPoint = new PricePoint(data.GetSeriesDateTime(i), close);
          this.lastPoint = new PricePoint(data.GetSeriesDateTime(i), close);
        }
      }
    }

    /// <summary>A small picture of a bar, for the chart type menu.</summary>
    internal Image GetImage()
    {
      // Drawn once: a green rising bar on the left, its open tick at y=10 below its close tick at
      // y=4, and a red falling bar on the right, open at y=6 above close at y=12.
      if (this.barBitmap == null)
      {
        this.barBitmap = new Bitmap(16, 16);
        using (Graphics g = Graphics.FromImage(this.barBitmap))
        {
          g.DrawLine(Pens.Green, 5, 2, 5, 12);
          g.DrawLine(Pens.Green, 2, 10, 5, 10);
          g.DrawLine(Pens.Green, 5, 4, 8, 4);
          g.DrawLine(Pens.Red, 11, 4, 11, 14);
          g.DrawLine(Pens.Red, 8, 6, 11, 6);
          g.DrawLine(Pens.Red, 11, 12, 14, 12);
        }
      }
      return this.barBitmap;
    }
    #endregion
  }
}
