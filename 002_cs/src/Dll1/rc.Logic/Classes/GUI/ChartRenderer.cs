using System;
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
  }
}
