using System.Collections.Generic;
using System.Drawing;

namespace App.Charting
{
	class PolylineIndicator : IInteractiveWidget, IPlaceable, IPaintable
	{
		private Color lineColor;
		private int seriesIndex;
		private string caption;
		private ChartDataModel dataModel;
		private SeriesDataWrapper seriesData;
		private PricePoint anchorPoint;
		private bool selected;
		private bool locked;
		private Pen linePen;
		private Pen selectedPen;
		private Pen markerPen;
		private float lineWidth;
		private int lineStyle;
		private string beginLabel;
		private string endLabel;
		private Point beginPoint;
		private Point endPoint;
		private int pointCount;
		private List<PricePoint> points;
		private int dragIndex;
		private bool dragging;
		private bool mouseOver;
		private Point dragStart;
	}
}
