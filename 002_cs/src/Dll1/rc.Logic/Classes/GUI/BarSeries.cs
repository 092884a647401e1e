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
    private int selectedIndex;
    private bool isHovered;
    private bool isMoving;
    private Point lastMousePosition;
    private bool isDragging;
    #endregion
  }
}
