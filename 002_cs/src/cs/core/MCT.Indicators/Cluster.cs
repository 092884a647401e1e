namespace App.Charting
{
	using System.Collections.Generic;
	using System.Drawing;

	internal class OverlayRenderer : IInteractiveWidget, IPlaceable, IPaintable
	{
		internal const int DefaultLineWidth = 4;

		private Color lineColor;
		private int selectedIndex;
		private Color fillColor;
		private Brush fillBrush;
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
		private List<PricePoint> points;
		private int dragIndex;
		private bool isVisible;
		private bool isEditable;
		private Point dragStart;
	}
}
