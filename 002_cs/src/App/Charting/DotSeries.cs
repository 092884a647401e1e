/*
 * Draws the main series as a dot at each bar close and lets the user pick a bar by clicking. Paint
 * refreshes the pens, collects screen points of the closes in view and one bar beyond each side,
 * fills a dot at each and rings the picked bar. Paint, HitTest and OnMouseDown resolve the chart's
 * main painter through Painter and do nothing without it. OnMouseDown stores the picked bar index,
 * its time and close as a PricePoint, and its date and time text.
 */
using System.Collections.Generic;
using System.Drawing;

namespace App.Charting
{
  /// <summary>
  /// Series drawn as dots.
  /// </summary>
  internal class DotSeries : IInteractiveWidget, IPlaceable, IPaintable
  {
    #region Data members private.
    internal const int DefaultWidth = 4;
    private Color lineColor;
    private Pen linePen;
    private Pen highlightPen;
    private float barDistanceScale;
    private int lineWidth;
    private int barDistance;  // Bardistance in pixels.
    private double[] yValues;
    private string name;
    private string dateToSearch;  // String for searching purposes.
    private string timeToSearch;  // String for searching purposes.
    private ChartDataModel dataModel;
    private List<PricePoint> points;
    private bool isVisible;
    /// <summary>
    /// Index of the picked bar, or -1 for none; set by OnMouseDown and cleared through Selected.
    /// </summary>
    private int selectedIndex;
    private bool isHovered;
    private bool isMoving;
    private Point lastMousePosition;
    private PricePoint currentPoint;
    private bool isDragging;
    #endregion

    #region Constructor.
    internal DotSeries()
    {
      this.isVisible = true;
      this.lineWidth = 1;
      this.selectedIndex = -1;
      this.barDistanceScale = 1f;
      this.name = utils.resources.ResourceConverter.GetString(StringDecryptor.DecryptString225());
      this.points = new List<PricePoint>();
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

    /// <summary>A bar of the line is picked (the one at selectedIndex is marked).</summary>
    public bool Selected
    {
      get { return this.selectedIndex >= 0; }
      // Only clearing has an effect: assigning true leaves the index as it is.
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

    /// <summary>The colours of the chart (the chart's visual settings).</summary>
    public System.ICloneable Settings
    {
      get { return this.dataModel != null ? this.dataModel.Host.Chart.GetVisualSettings() : null; }
      set
      {
        if (this.dataModel != null)
          this.dataModel.Host.Chart.ApplyVisualSettings(value as ChartVisualSettings2);
      }
    }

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
    #endregion

    #region Mouse.
    /// <summary>The point is near the close of the bar under it.</summary>
    public bool HitTest(Point point)
    {
      ChartPainter painter = Painter;
      if (painter == null)
        return false;
      // Rounds the fractional bar position to the nearest bar; any index outside the series is a
      // miss.
      int index = (int)System.Math.Round(this.dataModel.XToIndex(point.X));
      if (index < 0 || index >= painter.SeriesData.SeriesLength)
        return false;
      double close = painter.SeriesData.GetSeriesValue(index, painter.CloseIndex);
      if (!ChartPainter.IsValue(close))
        return false;
      // A hit needs the close within 4 px vertically: with the close at y=120, y=123 hits and
      // y=125 misses.
      this.isHovered = System.Math.Abs(this.dataModel.PriceToY(close) - point.Y) <= 4;
      return this.isHovered;
    }

    public bool OnMouseDown(System.Windows.Forms.MouseEventArgs e)
    {
      ChartPainter painter = Painter;
      if (painter == null)
        return false;
      // The rounded index is what CollectPoints and PaintSelection compare against on the next
      // paint.
      this.selectedIndex = (int)System.Math.Round(this.dataModel.XToIndex(e.X));
      // Time and close of the picked bar, the time read through SelectedTime.
      this.currentPoint = new PricePoint(SelectedTime(painter), painter.SeriesData.GetSeriesValue(this.selectedIndex, painter.CloseIndex));
      System.DateTime time = painter.SeriesData.GetSeriesDateTime(this.selectedIndex);
      // Date and time text in the current culture's short date and long time formats.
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
    /// <summary>Screen points of the closes in view (and of the picked bar).</summary>
    private List<PointF> CollectPoints(ChartPainter painter, out PointF selectedPoint)
    {
      SeriesDataWrapper data = painter.SeriesData;
      ChartPanel panel = this.dataModel.Panel;
      this.barDistance = panel.BarDistance;
      List<PointF> list = new List<PointF>();
      selectedPoint = PointF.Empty;
      this.points.Clear();
      // One bar past each edge of the view, capped at the series: with VisibleFrom 10, VisibleTo
      // 50 and 51 bars, from is 9 and to is 50.
      int to = System.Math.Min(panel.VisibleTo + 1, data.SeriesLength - 1);
      int from = System.Math.Max(0, panel.VisibleFrom - 1);
      this.yValues = new double[System.Math.Max(0, to - from + 1)];
      for (int i = from; i <= to; i++)
      {
        double close = data.GetSeriesValue(i, painter.CloseIndex);
        // Missing or zero closes get no dot.
        if (!ChartPainter.IsValue(close) || close == 0)
          continue;
        this.yValues[i - from] = close;
        PointF p = new PointF(this.dataModel.IndexToX(i), this.dataModel.PriceToY(close));
        list.Add(p);
        // selectedPoint stays Empty when the picked bar is outside the range or has no valid
        // close, and no ring is drawn.
        if (i == this.selectedIndex)
          selectedPoint = p;
      }
      // End points are recorded only when the range holds at least one bar; an empty series gives
      // to = -1.
      if (to >= from)
      {
        this.points.Add(new PricePoint(data.GetSeriesDateTime(from), data.GetSeriesValue(from, painter.CloseIndex)));
        this.points.Add(new PricePoint(data.GetSeriesDateTime(to), data.GetSeriesValue(to, painter.CloseIndex)));
      }
      return list;
    }

    private void UpdatePens(ChartPainter painter)
    {
      // Pens are rebuilt only on the first paint or when the chart's line colour changes, and both
      // old pens are disposed first.
      if (this.linePen == null || this.lineColor != painter.LineColor)
      {
        this.lineColor = painter.LineColor;
        if (this.linePen != null)
        {
          this.linePen.Dispose();
          this.highlightPen.Dispose();
        }
        // Width is lineWidth times barDistanceScale, 1 px with the constructor's values.
        this.linePen = new Pen(this.lineColor, this.lineWidth * this.barDistanceScale);
        this.highlightPen = new Pen(Color.FromArgb(200, Color.Orange), 2);
      }
    }

    /// <summary>Marks the picked bar with a ring.</summary>
    private void PaintSelection(Graphics g, PointF selectedPoint)
    {
      // Ring of 8 px diameter centred on the picked close.
      if (this.selectedIndex >= 0 && selectedPoint != PointF.Empty)
        g.DrawEllipse(this.highlightPen, selectedPoint.X - 4, selectedPoint.Y - 4, 8, 8);
    }

    private System.DateTime SelectedTime(ChartPainter painter)
    {
      return painter.SeriesData.GetSeriesDateTime(this.selectedIndex);
    }

    /// <summary>A dot at each close.</summary>
    public void Paint(Graphics g, Rectangle plot)
    {
      ChartPainter painter = Painter;
      if (painter == null)
        return;
      UpdatePens(painter);
      PointF selectedPoint;
      List<PointF> list = CollectPoints(painter, out selectedPoint);
      // Dot diameter is 0.6 of the bar spacing held between 2 and 6 px: bars 2 px apart give 2
      // (1.2 raised), 5 px give 3, 20 px give 6.
      float size = System.Math.Max(2f, System.Math.Min(6f, this.barDistance * 0.6f));
      // Dots are filled in the line colour that UpdatePens stored, and the brush is disposed after
      // the loop; an empty list draws nothing.
      using (SolidBrush brush = new SolidBrush(this.lineColor))
      {
        foreach (PointF p in list)
          g.FillEllipse(brush, p.X - size / 2, p.Y - size / 2, size, size);
      }
      // Drawn after the dots so the ring lies on top.
      PaintSelection(g, selectedPoint);
    }
    #endregion
  }
}
