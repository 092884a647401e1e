using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using utils.resources;

namespace App.Charting
{
  /// <summary>
  /// The time axis of a chart and its horizontal scale: which bars are in view and how wide a bar is.
  /// All panes of the chart place their bars by it.
  /// </summary>
  internal partial class ChartPanel
  {
    private static readonly int[] BarDistances = new int[] { 1, 2, 3, 4, 5, 6, 8, 10, 12, 16, 20 };
    private const int RightMarginBars = 3;
    private bool autoScroll = true;
    private int plotLeft;
    private int plotWidth = 100;

    #region Constructor.
    internal ChartPanel(ChartControl chartControl)
    {
      this.chartControl = chartControl;
      this.ibardistance = 6;
      this.mode = Mode.None;
      this.actualcontrolpoint = Mode.None;
      this.clickcpt = ControlPointNone;
      this.timestampCache = new TimestampCache(TimestampCache.DefaultCapacity);
      this.multicharts = new List<IInteractiveWidget>();
      this.m_deleter = new EventHandler(OnDeleterTick);
      InitializeComponent();
      this.renderer = new ChartRenderer(this);
      this.dynamicButtons = new ChartRenderResources(this);
      this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
    }
    #endregion

    #region Initialisation.
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.toolStrip = new ToolStrip();
      this.toolButton_moveTo = new ToolStripButton();
      this.toolButton_reset = new ToolStripButton();
      this.toolButton_refresh = new ToolStripButton();
      this.toolButton_settings = new ToolStripButton();
      this.toolStripNavigation = new ToolStrip();
      this.SuspendLayout();
      // Buttons under the price scale: bars/start date, reset zoom, reload, settings.
      this.toolStrip.Dock = DockStyle.Right;
      this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
      this.toolStrip.RenderMode = ToolStripRenderMode.System;
      this.toolStrip.AutoSize = false;
      this.toolStrip.Width = 100;
      this.toolStrip.Padding = new Padding(0);
      this.toolButton_moveTo.Text = "\u2194";
      this.toolButton_moveTo.Click += new EventHandler(OnMoveToClick);
      this.toolButton_reset.Text = "1:1";
      this.toolButton_reset.Click += new EventHandler(OnResetClick);
      this.toolButton_refresh.Text = "\u21BB";
      this.toolButton_refresh.Click += new EventHandler(OnRefreshClick);
      this.toolButton_settings.Text = "\u2699";
      this.toolButton_settings.Click += new EventHandler(OnSettingsClick);
      this.toolButton_moveTo.Tag = StringDecryptor.DecryptString005();
      this.toolButton_reset.Tag = StringDecryptor.DecryptString007();
      this.toolButton_refresh.Tag = StringDecryptor.DecryptString008();
      this.toolButton_settings.Tag = StringDecryptor.DecryptString006();
      foreach (ToolStripButton button in new ToolStripButton[] { toolButton_moveTo, toolButton_reset, toolButton_refresh, toolButton_settings })
      {
        // the picture the plug-in gives for the button's command, else its sign
        button.Image = ResourceConverter.GetResource((string)button.Tag) as Image;
        button.DisplayStyle = button.Image != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
        button.Margin = new Padding(0);
        button.Padding = new Padding(0);
        this.toolStrip.Items.Add(button);
      }
      // Scroll buttons at the left end of the axis.
      this.toolStripNavigation.Dock = DockStyle.Left;
      this.toolStripNavigation.GripStyle = ToolStripGripStyle.Hidden;
      this.toolStripNavigation.RenderMode = ToolStripRenderMode.System;
      this.toolStripNavigation.AutoSize = false;
      this.toolStripNavigation.Width = 0;
      this.toolStripNavigation.Visible = false;
      this.Controls.Add(this.toolStrip);
      this.Controls.Add(this.toolStripNavigation);
      Timer deleter = new Timer(this.components);
      deleter.Interval = UpdateInterval;
      deleter.Tick += this.m_deleter;
      deleter.Start();
      this.Dock = DockStyle.Bottom;
      this.Height = 22;
      this.ResumeLayout(false);
    }

    private void InitializeChart()
    {
      UpdateRange();
    }

    private void dispose()
    {
      if (this.drawingsurface != null)
      {
        this.drawingsurface.Dispose();
        this.drawingsurface = null;
      }
      if (this.drawingbitmap != null)
      {
        this.drawingbitmap.Dispose();
        this.drawingbitmap = null;
      }
      SetSeries(null);
    }
    #endregion

    #region Horizontal scale.
    /// <summary>Width of a bar in pixels.</summary>
    internal int BarDistance
    {
      get { return this.ibardistance; }
      set
      {
        int distance = Math.Max(BarDistances[0], Math.Min(BarDistances[BarDistances.Length - 1], value));
        if (distance != this.ibardistance)
        {
          double center = XToIndex(this.plotLeft + this.plotWidth / 2);
          this.ibardistance = distance;
          if (!this.autoScroll)
            this.ifirstbar = (int)Math.Round(center - this.plotWidth / 2.0 / distance);
          UpdateRange();
        }
      }
    }

    /// <summary>The bar at the left edge of the plot.</summary>
    internal int FirstBar
    {
      get { return this.ifirstbar; }
    }

    /// <summary>The bar at the right edge of the plot.</summary>
    internal int LastBar
    {
      get { return this.ilastbar; }
    }

    /// <summary>How many bars fit into the plot.</summary>
    internal int VisibleBarCount
    {
      get { return this.imaxnumbars; }
    }

    /// <summary>The first bar in view that has data, and how many such bars are in view.</summary>
    internal int VisibleFrom
    {
      get { return this.visibleFrom; }
    }

    internal int VisibleTo
    {
      get { return this.visibleTo; }
    }

    /// <summary>The newest bar stays in view as bars come.</summary>
    internal bool AutoScroll
    {
      get { return this.autoScroll; }
      set
      {
        this.autoScroll = value;
        UpdateRange();
      }
    }

    /// <summary>Horizontal extent of the panes' plot area (they share it with this axis).</summary>
    internal void SetPlotArea(int left, int width)
    {
      this.plotLeft = left;
      this.plotWidth = Math.Max(1, width);
      UpdateRange();
    }

    internal int PlotLeft
    {
      get { return this.plotLeft; }
    }

    internal int PlotWidth
    {
      get { return this.plotWidth; }
    }

    /// <summary>The series whose bars give the time axis (the chart's instrument).</summary>
    internal SeriesDataWrapper SeriesData
    {
      get { return this.seriesData; }
    }

    internal void SetSeries(SeriesDataWrapper data)
    {
      this.seriesData = data;
      this.timestampCache.Clear();
      this.period = data != null && data.Period > 0 ? TimeSpan.FromSeconds(data.Period) : TimeSpan.Zero;
      UpdateRange();
    }

    internal int BarCount
    {
      get { return this.seriesData != null ? this.seriesData.SeriesLength : 0; }
    }

    /// <summary>Recomputes the bars in view from the plot width, the bar width and the number of bars.</summary>
    internal void UpdateRange()
    {
      this.imaxnumbars = Math.Max(1, this.plotWidth / this.ibardistance);
      int count = BarCount;
      if (this.autoScroll)
      {
        this.ilastbar = count - 1 + RightMarginBars;
        this.ifirstbar = this.ilastbar - this.imaxnumbars + 1;
      }
      else
      {
        int maxFirst = Math.Max(0, count - 1);
        if (this.ifirstbar > maxFirst)
          this.ifirstbar = maxFirst;
        this.ilastbar = this.ifirstbar + this.imaxnumbars - 1;
      }
      if (this.ifirstbar < 0 && count <= this.imaxnumbars - RightMarginBars)
      {
        this.ifirstbar = 0;
        this.ilastbar = this.imaxnumbars - 1;
      }
      this.visibleFrom = Math.Max(0, this.ifirstbar);
      this.visibleTo = Math.Min(count - 1, this.ilastbar);
      if (this.seriesData != null && count > 0 && this.visibleTo >= this.visibleFrom)
      {
        this.startDate = this.seriesData.GetSeriesDateTime(this.visibleFrom);
        this.endDate = this.seriesData.GetSeriesDateTime(this.visibleTo);
      }
      else
      {
        this.startDate = DateTime.MinValue;
        this.endDate = DateTime.MinValue;
      }
    }

    /// <summary>Moves the view by a number of bars (positive: to newer bars). Reaching the newest bar turns auto scroll on.</summary>
    internal void ScrollBars(int bars)
    {
      if (bars == 0)
        return;
      int count = BarCount;
      int first = this.ifirstbar + bars;
      int maxFirst = count - 1 + RightMarginBars - this.imaxnumbars + 1;
      if (first >= maxFirst)
      {
        this.autoScroll = true;
      }
      else
      {
        this.autoScroll = false;
        this.ifirstbar = Math.Max(Math.Min(0, maxFirst), first);
        if (this.ifirstbar < -this.imaxnumbars / 2)
          this.ifirstbar = -this.imaxnumbars / 2;
      }
      UpdateRange();
    }

    /// <summary>Wider (zoom in) or narrower (zoom out) bars.</summary>
    internal void Zoom(bool zoomIn)
    {
      int index = Array.IndexOf(BarDistances, this.ibardistance);
      if (index < 0)
        index = 5;
      index += zoomIn ? 1 : -1;
      if (index >= 0 && index < BarDistances.Length)
        BarDistance = BarDistances[index];
    }

    internal bool CanZoomIn
    {
      get { return this.ibardistance < BarDistances[BarDistances.Length - 1]; }
    }

    internal bool CanZoomOut
    {
      get { return this.ibardistance > BarDistances[0]; }
    }

    /// <summary>X of the middle of a bar.</summary>
    internal float IndexToX(double index)
    {
      return (float)(this.plotLeft + (index - this.ifirstbar) * this.ibardistance + this.ibardistance / 2.0);
    }

    /// <summary>Bar (with fraction) under an x.</summary>
    internal double XToIndex(float x)
    {
      return this.ifirstbar + (x - this.plotLeft - this.ibardistance / 2.0) / this.ibardistance;
    }

    /// <summary>Time of a bar; beyond the last bar the time goes on by the period.</summary>
    internal DateTime IndexToTime(double index)
    {
      int count = BarCount;
      if (count == 0)
        return DateTime.MinValue;
      FillTimestamps();
      int whole = (int)Math.Floor(index);
      if (whole < 0)
        return this.timestampCache[0] - TimeSpan.FromTicks((long)(-index * BarSpan.Ticks));
      if (whole >= count - 1)
        return this.timestampCache[count - 1] + TimeSpan.FromTicks((long)((index - (count - 1)) * BarSpan.Ticks));
      DateTime a = this.timestampCache[whole];
      DateTime b = this.timestampCache[whole + 1];
      return a + TimeSpan.FromTicks((long)((b - a).Ticks * (index - whole)));
    }

    /// <summary>Bar (with fraction) of a time; the inverse of IndexToTime.</summary>
    internal double TimeToIndex(DateTime time)
    {
      int count = BarCount;
      if (count == 0 || time == DateTime.MinValue)
        return double.NaN;
      FillTimestamps();
      DateTime first = this.timestampCache[0];
      DateTime last = this.timestampCache[count - 1];
      long span = Math.Max(1L, BarSpan.Ticks);
      if (time <= first)
        return -(double)(first - time).Ticks / span;
      if (time >= last)
        return count - 1 + (double)(time - last).Ticks / span;
      int index = this.timestampCache.IndexOf(time);
      DateTime a = this.timestampCache[index];
      DateTime b = this.timestampCache[index + 1];
      return index + (b > a ? (double)(time - a).Ticks / (b - a).Ticks : 0);
    }

    /// <summary>The time a bar stands for: the period, or for tick charts the mean time between the last ticks.</summary>
    internal TimeSpan BarSpan
    {
      get
      {
        if (this.period > TimeSpan.Zero)
          return this.period;
        int count = BarCount;
        if (count > 1)
        {
          FillTimestamps();
          int from = Math.Max(0, count - 100);
          return TimeSpan.FromTicks(Math.Max(TimeSpan.TicksPerSecond, (this.timestampCache[count - 1] - this.timestampCache[from]).Ticks / (count - 1 - from)));
        }
        return TimeSpan.FromMinutes(1);
      }
    }

    private void FillTimestamps()
    {
      int count = BarCount;
      if (this.timestampCache.Count != count || (count > 0 && this.timestampCache[count - 1] != this.seriesData.GetSeriesDateTime(count - 1)) || (count > 0 && this.timestampCache[0] != this.seriesData.GetSeriesDateTime(0)))
      {
        this.timestampCache.Clear();
        for (int i = 0; i < count; i++)
          this.timestampCache.Add(this.seriesData.GetSeriesDateTime(i));
      }
    }
    #endregion

    #region Cursor.
    /// <summary>The crosshair's x (or -1): the axis marks the time under it.</summary>
    internal void SetCursor(int x, int y)
    {
      if (x != this.cursorX)
      {
        this.cursorX = x;
        this.cursorY = y;
        this.cursorDate = x >= 0 && BarCount > 0 ? IndexToTime(Math.Round(XToIndex(x))) : DateTime.MinValue;
        Invalidate();
      }
    }

    internal DateTime CursorDate
    {
      get { return this.cursorDate; }
    }

    internal ChartRenderer Renderer
    {
      get { return this.renderer; }
    }

    internal ChartControl Chart
    {
      get { return this.chartControl; }
    }
    #endregion

    #region Painting.
    protected override void OnPaint(PaintEventArgs e)
    {
      Render(e.Graphics);
    }

    /// <summary>Paints the axis (on the screen, or into a picture of the chart).</summary>
    internal void Render(Graphics target)
    {
      int width = Math.Max(1, this.ClientSize.Width);
      int height = Math.Max(1, this.ClientSize.Height);
      if (this.drawingbitmap == null || this.drawingbitmap.Width != width || this.drawingbitmap.Height != height)
      {
        if (this.drawingsurface != null)
          this.drawingsurface.Dispose();
        if (this.drawingbitmap != null)
          this.drawingbitmap.Dispose();
        this.drawingbitmap = new Bitmap(width, height);
        this.drawingsurface = Graphics.FromImage(this.drawingbitmap);
      }
      this.NormalForm = new Rectangle(this.plotLeft, 0, this.plotWidth, height);
      this.drawingsurface.Clear(this.BackColor);
      this.renderer.PaintAxis(this.drawingsurface, this.NormalForm);
      if (this.cursorX >= 0 && BarCount > 0)
        this.cursorDate = IndexToTime(Math.Round(XToIndex(this.cursorX)));
      if (this.cursorX >= 0 && this.cursorDate != DateTime.MinValue)
        this.dynamicButtons.PaintLabel(this.drawingsurface, this.cursorX, this.renderer.FormatCursorDate(this.cursorDate), this.NormalForm);
      target.DrawImageUnscaled(this.drawingbitmap, 0, 0);
    }
    #endregion

    #region Mouse: dragging the axis stretches or compresses the bars.
    protected override void OnMouseDown(MouseEventArgs e)
    {
      base.OnMouseDown(e);
      if (e.Button == MouseButtons.Left)
      {
        this.mouseDownPoint = e.Location;
        this.mouseMovePoint = e.Location;
        this.dragOffset = this.ibardistance;
        this.actualcontrolpoint = Mode.Zooming;
        this.Capture = true;
      }
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
      base.OnMouseMove(e);
      if (this.actualcontrolpoint == Mode.Zooming)
      {
        this.mouseMovePoint = e.Location;
        int steps = (e.X - this.mouseDownPoint.X) / 20;
        int index = Array.IndexOf(BarDistances, this.dragOffset);
        if (index < 0)
          index = 5;
        index = Math.Max(0, Math.Min(BarDistances.Length - 1, index + steps));
        if (BarDistances[index] != this.ibardistance)
        {
          BarDistance = BarDistances[index];
          this.chartControl.RefreshChart();
        }
      }
      else
      {
        this.Cursor = Cursors.SizeWE;
      }
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
      base.OnMouseUp(e);
      this.actualcontrolpoint = Mode.None;
      this.Capture = false;
    }

    protected override void OnMouseDoubleClick(MouseEventArgs e)
    {
      base.OnMouseDoubleClick(e);
      OnResetClick(this, EventArgs.Empty);
    }
    #endregion

    #region Buttons.
    private void OnMoveToClick(object sender, EventArgs e)
    {
      this.chartControl.ShowPeriodPicker();
    }

    private void OnResetClick(object sender, EventArgs e)
    {
      this.ibardistance = 6;
      this.autoScroll = true;
      UpdateRange();
      this.chartControl.RefreshChart();
    }

    private void OnRefreshClick(object sender, EventArgs e)
    {
      this.chartControl.ReloadData();
    }

    private void OnSettingsClick(object sender, EventArgs e)
    {
      this.chartControl.ShowSettingsDialog(null);
    }

    /// <summary>Once a half hour the timestamps are read anew (the series may have been reloaded).</summary>
    private void OnDeleterTick(object sender, EventArgs e)
    {
      this.timestampCache.Clear();
    }
    #endregion
  }
}
