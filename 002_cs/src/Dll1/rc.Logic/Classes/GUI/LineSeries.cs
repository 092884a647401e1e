using System.Collections.Generic;
using System.Drawing;

namespace App.Charting
{
  /// <summary>
  /// Series drawn as a line.
  /// </summary>
  internal class LineSeries : IInteractiveWidget, IPlaceable, IPaintable
  {
    #region Data members private.
    internal const int DefaultWidth = 4;
    private Color lineColor;
    private int barDistance;  // Bardistance in pixels.
    private bool isSelected;
    private string name;
    private ChartDataModel dataModel;
    private PricePoint firstPoint;
    private PricePoint lastPoint;
    private bool isVisible;
    private bool isDragging;
    private Pen linePen;
    private Pen highlightPen;
    private float barDistanceScale;
    private int lineWidth;
    private double[] yValues;
    private string dateToSearch;  // String for searching purposes.
    private string timeToSearch;  // String for searching purposes.
    private List<PricePoint> points;
    private int selectedIndex;
    private bool isHovered;
    private bool isMoving;
    private Point lastMousePosition;
    #endregion
  }
}
