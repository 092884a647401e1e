using System.Drawing;

namespace App.Charting
{
	class ChannelIndicator : IInteractiveWidget, IPlaceable, IPaintable
	{
		internal const int BorderWidth = 4;

		private Color lineColor;
		private int seriesIndex;
		private string caption;
		private ChartDataModel dataModel;
		private PricePoint anchorPoint;
		private bool selected;
		private bool locked;
		private Pen linePen;
		private Pen borderPen;
		private float lineWidth;
		private int lineStyle;
		private string beginLabel;
		private string endLabel;
		private int dragIndex;
		private bool dragging;
		private bool mouseOver;
		private Point dragStart;
	}
}
