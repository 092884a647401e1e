using System;
using System.Drawing;

namespace App.Charting
{
	class ScaleCalculator
	{
		internal static double MinStepRatio = 0.03;
		private static double[] minStepPriceScale = new double[] { 1, 1, 2, 2, 2, 5, 5, 5, 5, 5, 5, 5 };

		private ChartDataModel dataModel;
		private Color lineColor;
		private Pen linePen;
		private Color textColor;
		private Brush textBrush;
		private int scaleWidth;
		private bool autoScale;
		private double minValue;
		private double step;
		private double scaleFactor;
		private int labelCount;
		private int labelHeight;
		private Bitmap bitmap;
		private Graphics bitmapGraphics;
		private bool inverted;
		private double maxValue;
		private double range;
		private double lastValue;
		private bool dirty;
		private IntPtr hdc;
		private Point origin;
		private Rectangle clipRect;
	}
}
