namespace App.Charting
{
	using System.Collections.Generic;
	using System.Drawing;

	internal class ShapeRenderer : IInteractiveWidget, IPlaceable, IPaintable
	{
		internal const int DefaultLineWidth = 4;

		private Color lineColor;
		private Color fillColor;
		private int selectedIndex;
		private string text;
		private ChartDataModel dataModel;
		private PricePoint anchorPoint;
		private bool isSelected;
		private bool isDragging;
		private Pen linePen;
		private Pen selectedPen;
		private SolidBrush fillBrush;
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
