namespace App.Charting
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using core.data;

	internal class ChartPainter : IWidget, IPlaceable, IPaintable
	{
		public const double MinimumThreshold = 0.029999999329447746;

		private bool isActive;
		private Color lineColor;
		private bool showLabels;
		private Color labelColor;
		private Color textColor;
		private Brush textBrush;
		private Color backColor;
		private Color buyColor;
		private Color sellColor;
		private Color gridColor;
		private Rectangle bounds;
		private bool isVisible;
		private ChartDataModel dataModel;
		private SeriesDataWrapper seriesData;
		private bool showGrid;
		private bool showCursor;
		private bool showVolume;
		private Color positionBuyColor;
		private Color positionSellColor;
		private bool showPositions;
		private bool showOrders;
		private Stance stance;
		private float fontSize;
		private int lineWidth;
		private Pen linePen;
		private Pen gridPen;
		private SolidBrush backBrush;
		private SolidBrush labelBrush;
		private Pen cursorPen;
		private Pen buyPen;
		private Pen sellPen;
		private SolidBrush buyBrush;
		private SolidBrush sellBrush;
		private Pen positionBuyPen;
		private Pen positionSellPen;
		private SolidBrush positionBuyBrush;
		private SolidBrush positionSellBrush;
		private Pen orderBuyPen;
		private Pen orderSellPen;
		private Pen stopPen;
		private Pen limitPen;
		private int barCount;
		private double priceStep;
		private List<IWidget> widgets;
		private List<int> barIndexes;
		private bool isDirty;
		private Pen highPen;
		private Pen lowPen;
		private bool showHighLow;
		private DateTime lastUpdate;
		private Color highColor;
		private Color lowColor;
		private bool showPositionLines;
		private Dictionary<Position, IndicatorSeriesBase> positionSeries;
		private Color orderBuyColor;
		private Color orderSellColor;
		private Color stopColor;
		private Color limitColor;
		private bool showOrderLines;
		private Dictionary<Order, IndicatorSeriesBase> orderSeries;
	}
}
