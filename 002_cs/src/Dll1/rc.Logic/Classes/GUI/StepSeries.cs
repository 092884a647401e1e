using System.Collections.Generic;
using System.Drawing;

namespace App.Charting
{
  /// <summary>
  /// Series drawn as steps.
  /// </summary>
  internal class StepSeries : IInteractiveWidget, IPlaceable, IPaintable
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
    private PricePoint firstPoint;
    private PricePoint lastPoint;
    private List<PricePoint> points;
    private bool isVisible;
    private int selectedIndex;
    private bool isHovered;
    private bool isMoving;
    private Point lastMousePosition;
    private bool isDragging;
    #endregion
  }
}
