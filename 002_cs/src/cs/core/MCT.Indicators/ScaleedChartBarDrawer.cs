namespace App.Charting
{
	using System.Drawing;

	internal class TrendRenderer : IInteractiveWidget, IPlaceable, IPaintable
	{
		internal const int DefaultLineWidth = 4;

		private Color lineColor;
		private int selectedIndex;
		private string text;
		private ChartDataModel dataModel;
		private PricePoint anchorPoint;
		private bool isSelected;
		private bool isDragging;
		private Pen linePen;
		private Pen selectedPen;
		private float fontSize;
		private int lineWidth;
		private string startLabel;
		private string endLabel;
		private int dragIndex;
		private bool isVisible;
		private bool isEditable;
		private Point dragStart;
	}
}
