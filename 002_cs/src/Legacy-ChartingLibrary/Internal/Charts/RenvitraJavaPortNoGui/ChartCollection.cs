using System.Collections.Generic;
using System.Drawing;

namespace App.Charting
{
    internal class Placeholder
    {
    }
    internal class SeriesRenderer : IInteractiveWidget, IPlaceable, IPaintable
    {
        private Color titleTextColor;
        private int fontHeight;
        private Alignment alignment;
        private string titleLable;
        private ChartDataModel pane;
        private PricePoint point;
        private bool gridVisible;
        private bool showAbove;
        private Pen borderGapPen;
        private Pen separateGapPen;
        private float separateThick;
        private int titleFontHeight;
        private string titleText;
        private string valueFormat;
        private List<PricePoint> arrayTimeScale;
        private int titleTextThickness;
        private bool topScaleVisible;
        private bool valueLabelVisible;
        private Point rulerPosition;
    }
    internal class AxisRenderer : IInteractiveWidget, IPlaceable, IPaintable
    {
        internal const int Padding = 4;
        private Color knotColor;
        private int fontHeight;
        private string titleLable;
        private ChartDataModel pane;
        private PricePoint point;
        private bool captureFlag;
        private bool enableMove;
        private Pen activeKnotPen;
        private Pen knotPen;
        private float knotThick;
        private int titleFontHeight;
        private string titleText;
        private string valueFormat;
        private float value;
        private List<PricePoint> arrayTimeScale;
        private int titleTextThickness;
        private bool topScaleVisible;
        private bool valueLabelVisible;
        private Point rulerPosition;
    }
    internal class ChartPanel2 : interfaces.ILocalizable
    {
        internal const int Margin = 4;
        private const int indent_val_dyn = 4;
        private ChartControl core;
        private bool hasCustomContent;
        private IInteractiveWidget pane;
        private string customContent;
        private bool useCustomContent = true;
        private System.Drawing.Point paneOffset = System.Drawing.Point.Empty;
        private PricePoint paneElement = PricePoint.Empty;
        private System.Drawing.Point labelRect = System.Drawing.Point.Empty;
        private System.Drawing.Point labelBox = System.Drawing.Point.Empty;
        internal ChartPanel2(ChartControl core)
        {
            this.core = core;
        }
        public void Localize(string locale)
        {
            customContent = locale;
        }
        private static Pen border = new Pen(System.Drawing.Color.Black);
    }
}
