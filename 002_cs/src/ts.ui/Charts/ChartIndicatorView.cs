namespace App.Charting
{
    using core.data;
    using core.settings;
    using guicore.settings;
    using guicore.tools;
    using System.Collections.Generic;
    using System.Drawing;
    internal class ChartIndicatorView : IInteractiveWidget, IPlaceable, IPaintable
    {
        internal const int DefaultLineWidth = 4;
        private System.Drawing.Color color;
        private System.Drawing.Pen pen;
        private System.Drawing.Pen selectedPen;
        private float lineWidth;
        private int lineStyle;
        private int period;
        private double[] parameters;
        private string name;
        private string caption;
        private string description;
        private ChartDataModel dataModel;
        private System.Collections.Generic.List<PricePoint> points;
        private bool selected;
        private int index;
        private bool visible;
        private bool isMoving;
        private System.Drawing.Point dragStart;
        private PricePoint selectedPoint;
        private bool isEditing;
    }
}
