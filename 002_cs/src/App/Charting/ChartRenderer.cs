/*
 * Lays out and paints the time axis of a chart panel and the vertical grid lines that line up with
 * its labels. GetLabelIndexes first calls ChooseLabelSpan to pick a label interval from the bar
 * spacing and bar duration, then walks the visible bars and keeps those where the time bucket
 * changes and there is room for a label. PaintAxis turns these bars into ticks and text through
 * FormatLabel, and PaintGrid draws a dotted line at each, so axis and grid share positions.
 * SetColors replaces the brush and grid pen the renderer holds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace App.Charting
{
  /// <summary>
  /// Holds the drawing state of a chart panel.
  /// </summary>
  internal class ChartRenderer
  {
    #region Data members private.
    private ChartPanel panel;
    private Graphics graphics;
    private Color gridColor;
    private Pen gridPen;
    private Pen axisPen;
    private Color textColor;
    private Brush textBrush;
    private int fontHeight;
    private bool showTime;
    private DateTime firstDate;
    private DateTime lastDate;
    private TimeSpan visibleSpan;
    private TimeSpan labelSpan;
    private DateTime labelStart;
    private DateTime labelEnd;
    private TimeSpan gridSpan;
    private int labelWidth;
    private Pen cursorPen;
    private Pen selectionPen;
    private double valueScale;
    private int plotLeft;
    private int plotTop;
    private int plotBottom;
    private string dateFormat;
    private string timeFormat;
    private int plotRight;
    private int plotWidth;
    private int plotHeight;
    private int valueAxisWidth;
    private int dateAxisHeight;
    private Pen framePen;
    private bool drawGrid;
    private int lastLabelX;
    private DateTime lastLabelDate;
    private int cursorX;
    private int cursorY;
    // Periods in minutes.
    private static int[] PeriodMinutes = new int[] { 1, 5, 10, 15, 30, 60, 120, 180, 720, 1440 };
    #endregion

    #region Constructor.
    internal ChartRenderer(ChartPanel panel)
    {
      this.panel = panel;
      this.gridColor = ChartDefaults.GridColor;
      this.gridPen = new Pen(this.gridColor);
      this.gridPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
      this.axisPen = new Pen(Color.Gray);
      this.framePen = new Pen(Color.DarkGray);
      this.cursorPen = new Pen(Color.Black);
      this.selectionPen = new Pen(Color.SteelBlue);
      this.textColor = Color.Black;
      this.textBrush = new SolidBrush(this.textColor);
      this.fontHeight = panel.Font.Height;
      // Initial width until ChooseLabelSpan measures a sample label and sets it.
      this.labelWidth = 60;
      this.dateFormat = "dd MMM";
      this.timeFormat = "HH:mm";
      this.drawGrid = true;
    }
    #endregion

    #region Colours.
    /// <summary>Colours of the axis text and the grid (from the chart's settings).</summary>
    internal void SetColors(Color text, Color grid, int gridWidth)
    {
      this.textColor = text;
      // The old brush and pen are disposed before being replaced; the grid width is at least 1,
      // and the dotted style is set again because it belongs to the pen.
      this.textBrush.Dispose();
      this.textBrush = new SolidBrush(text);
      this.gridColor = grid;
      this.gridPen.Dispose();
      this.gridPen = new Pen(grid, Math.Max(1, gridWidth));
      this.gridPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
    }

    internal bool DrawGrid
    {
      get { return this.drawGrid; }
      set { this.drawGrid = value; }
    }
    #endregion

    #region Labels.
    /// <summary>
    /// Chooses the span between two time labels: the smallest step of TimeUnits.TicksSteps (or of
    /// PeriodMinutes for minute charts) whose labels stand at least a label's width apart.
    /// </summary>
    private void ChooseLabelSpan(Graphics g)
    {
      int barDistance = this.panel.BarDistance;
      // Label width is the measured width of a sample label plus 8 px of spacing.
      this.labelWidth = (int)g.MeasureString("00 MMM 00:00", this.panel.Font).Width + 8;
      TimeSpan barSpan = this.panel.BarSpan;
      // Bars needed per label: with a label 80 px wide and bars 6 px apart, ceil(80/6) = 14 bars,
      // so on 5-minute bars a label needs at least 70 minutes.
      double barsPerLabel = Math.Ceiling((double)this.labelWidth / Math.Max(1, barDistance));
      long minTicks = (long)(barSpan.Ticks * barsPerLabel);
      this.labelSpan = TimeSpan.Zero;
      // For bars shorter than a day the PeriodMinutes steps are tried in their ascending order and
      // the first at least minTicks long and not shorter than a bar wins; in the example above
      // that is 120 minutes.
      if (barSpan < TimeSpan.FromDays(1))
      {
        foreach (int minutes in PeriodMinutes)
        {
          if (TimeSpan.FromMinutes(minutes).Ticks >= minTicks && TimeSpan.FromMinutes(minutes) >= barSpan)
          {
            this.labelSpan = TimeSpan.FromMinutes(minutes);
            break;
          }
        }
      }
      // Otherwise, or when no minute step is long enough, TimeUnits.TicksSteps is searched in its
      // order the same way, and failing that its last step is used.
      if (this.labelSpan == TimeSpan.Zero)
      {
        foreach (long ticks in TimeUnits.TicksSteps)
        {
          if (ticks >= minTicks && ticks >= barSpan.Ticks)
          {
            this.labelSpan = TimeSpan.FromTicks(ticks);
            break;
          }
        }
      }
      if (this.labelSpan == TimeSpan.Zero)
        this.labelSpan = TimeSpan.FromTicks(TimeUnits.TicksSteps[TimeUnits.TicksSteps.Length - 1]);
      this.gridSpan = this.labelSpan;
      // Labels carry the time of day only when they are less than a day apart.
      this.showTime = this.labelSpan < TimeSpan.FromDays(1);
      // Ticks of time per pixel choose how much of the date a label shows.
      long ticksPerPixel = barSpan.Ticks / Math.Max(1, barDistance);
      // The formats follow how much time one pixel covers: seconds appear only for bars shorter
      // than a minute at the finest scale, and past ScaleFive the date drops the day, then shows
      // the year alone once the label span reaches the last TicksSteps step.
      if (ticksPerPixel < TimeUnits.ScaleOne && barSpan < TimeSpan.FromMinutes(1))
        this.timeFormat = "HH:mm:ss";
      else
        this.timeFormat = "HH:mm";
      if (ticksPerPixel < TimeUnits.ScaleFive)
        this.dateFormat = "dd MMM";
      else if (this.labelSpan.Ticks < TimeUnits.TicksSteps[TimeUnits.TicksSteps.Length - 1])
        this.dateFormat = "MMM yyyy";
      else
        this.dateFormat = "yyyy";
    }

    /// <summary>The bucket of a time for the label span (labels stand where the bucket changes).</summary>
    private long Bucket(DateTime time)
    {
      // Maps a time to a number that changes exactly when a new label period starts: the year for
      // the largest step, year*4 plus quarter for the next, year*12 plus month for the third, the
      // Monday of its week for spans of a week or more, otherwise whole label spans since
      // DateTime's zero.
      if (this.labelSpan.Ticks >= TimeUnits.TicksSteps[TimeUnits.TicksSteps.Length - 1])
        return time.Year;
      if (this.labelSpan.Ticks >= TimeUnits.TicksSteps[TimeUnits.TicksSteps.Length - 2])
        return time.Year * 4 + (time.Month - 1) / 3;
      if (this.labelSpan.Ticks >= TimeUnits.TicksSteps[TimeUnits.TicksSteps.Length - 3])
        return time.Year * 12 + time.Month;
      if (this.labelSpan.Ticks >= TimeSpan.TicksPerDay * 7)
        return (time.Date.AddDays(-(((int)time.DayOfWeek + 6) % 7))).Ticks / TimeSpan.TicksPerDay;
      return time.Ticks / this.labelSpan.Ticks;
    }

    /// <summary>Bars in view where a new label span starts.</summary>
    internal List<int> GetLabelIndexes(Graphics g)
    {
      List<int> indexes = new List<int>();
      SeriesDataWrapper data = this.panel.SeriesData;
      // No data or no bars gives an empty list, and ChooseLabelSpan is not run.
      if (data == null || this.panel.BarCount == 0)
        return indexes;
      ChooseLabelSpan(g);
      int from = Math.Max(0, this.panel.VisibleFrom);
      int to = this.panel.VisibleTo;
      // The bucket of the bar before the view is the baseline, so the first visible bar gets a
      // label only if a new period starts on it; at the first bar of the series long.MinValue
      // makes it differ.
      long previous = from > 0 ? Bucket(data.GetSeriesDateTime(from - 1)) : long.MinValue;
      // Starting one label width left of zero lets a first label at any x of 0 or more pass the
      // spacing test.
      this.lastLabelX = -this.labelWidth;
      for (int i = from; i <= to; i++)
      {
        DateTime time = data.GetSeriesDateTime(i);
        // Bars without a time are skipped and leave the baseline unchanged.
        if (time == DateTime.MinValue)
          continue;
        long bucket = Bucket(time);
        if (bucket != previous)
        {
          int x = (int)this.panel.IndexToX(i);
          // A period start closer than a label width to the previous label is dropped, though its
          // bucket still becomes the baseline: with 80 px labels, starts at x=10 and x=60 give one
          // label at 10.
          if (x - this.lastLabelX >= this.labelWidth)
          {
            indexes.Add(i);
            this.lastLabelX = x;
          }
          previous = bucket;
        }
      }
      return indexes;
    }

    /// <summary>Text of a label: the time, or the date where the day changes (or for daily and longer spans).</summary>
    private string FormatLabel(DateTime time)
    {
      // newDay is true for the first label of a paint, since PaintAxis resets lastLabelDate, and
      // whenever the calendar day differs from the previous label's.
      bool newDay = this.lastLabelDate == DateTime.MinValue || time.Date != this.lastLabelDate.Date;
      this.lastLabelDate = time;
      // With time labels, a label on a new day shows date and time, later labels that day only the
      // time, and a new day starting exactly at midnight only the date; without time labels every
      // label is the date.
      if (this.showTime && !(newDay && time.TimeOfDay == TimeSpan.Zero))
        return newDay ? time.ToString(this.dateFormat + " " + this.timeFormat) : time.ToString(this.timeFormat);
      return time.ToString(this.dateFormat);
    }

    /// <summary>Text of the time under the crosshair.</summary>
    internal string FormatCursorDate(DateTime time)
    {
      // Intraday bars show day, month, two-digit year and the time in the axis's chosen format;
      // daily and longer bars show the full date.
      if (this.panel.BarSpan < TimeSpan.FromDays(1))
        return time.ToString("dd MMM yy " + this.timeFormat);
      return time.ToString("dd MMM yyyy");
    }
    #endregion

    #region Painting.
    /// <summary>Draws the time axis: a tick and a label where each label span starts.</summary>
    internal void PaintAxis(Graphics g, Rectangle bounds)
    {
      this.graphics = g;
      this.plotLeft = bounds.Left;
      this.plotRight = bounds.Right;
      this.plotWidth = bounds.Width;
      this.plotTop = bounds.Top;
      this.plotBottom = bounds.Bottom;
      this.dateAxisHeight = bounds.Height;
      this.fontHeight = this.panel.Font.Height;
      // The axis line along the top of the bounds is drawn even when there is no data.
      g.DrawLine(this.axisPen, bounds.Left, bounds.Top, bounds.Right, bounds.Top);
      SeriesDataWrapper data = this.panel.SeriesData;
      if (data == null)
        return;
      // First and last dates of the view, or MinValue when the range is empty.
      this.firstDate = this.panel.VisibleTo >= this.panel.VisibleFrom ? data.GetSeriesDateTime(this.panel.VisibleFrom) : DateTime.MinValue;
      this.lastDate = this.panel.VisibleTo >= this.panel.VisibleFrom ? data.GetSeriesDateTime(this.panel.VisibleTo) : DateTime.MinValue;
      this.visibleSpan = this.lastDate - this.firstDate;
      // Resetting this makes the first label of the paint show its date.
      this.lastLabelDate = DateTime.MinValue;
      // The caller's clip is saved and restored so labels running past the axis bounds are cut off
      // without affecting later drawing.
      Region clip = g.Clip;
      g.SetClip(bounds);
      foreach (int index in GetLabelIndexes(g))
      {
        DateTime time = data.GetSeriesDateTime(index);
        int x = (int)this.panel.IndexToX(index);
        // A 3 px tick down from the axis line, with the label text 2 px to its right and centred
        // vertically in the axis height.
        g.DrawLine(this.axisPen, x, bounds.Top, x, bounds.Top + 3);
        string text = FormatLabel(time);
        if (this.labelStart == DateTime.MinValue || time < this.labelStart)
          this.labelStart = time;
        this.labelEnd = time;
        g.DrawString(text, this.panel.Font, this.textBrush, x + 2, bounds.Top + (bounds.Height - this.fontHeight) / 2);
      }
      g.Clip = clip;
    }

    /// <summary>Draws the vertical grid lines of a pane at the label positions of the time axis.</summary>
    internal void PaintGrid(Graphics g, Rectangle plot)
    {
      if (!this.drawGrid || this.panel.SeriesData == null)
        return;
      // Label positions are recomputed here, so grid lines fall under the axis ticks for the same
      // view; lines outside the plot's horizontal range are skipped.
      foreach (int index in GetLabelIndexes(g))
      {
        int x = (int)this.panel.IndexToX(index);
        if (x >= plot.Left && x <= plot.Right)
          g.DrawLine(this.gridPen, x, plot.Top, x, plot.Bottom);
      }
    }
    #endregion
  }
}
