using System.Drawing;

using core.data;

namespace App.Charting
{
	class IndicatorSeriesBase : IInteractiveWidget, IPlaceable, IPaintable
	{
		private Order order;
		private ChartPainter painter;
		private string caption;
		private int seriesIndex;
		private ChartDataModel dataModel;
		private bool selected;
		private bool hidden;
		private Pen linePen;
		private Pen selectedPen;
		private Pen markerPen;
		private bool dragging;
		private float lineWidth;
		private Color lineColor;
		private int dragIndex;
		private bool mouseOver;
		private bool locked;
	}
}
