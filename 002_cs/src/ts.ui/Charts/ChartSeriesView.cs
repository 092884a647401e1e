namespace App.Charting
{
    using core;
    using core.data;
    using core.settings;
    using guicore.settings;
    using guicore.tools;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    internal class ChartSeriesView : IInteractiveWidget, IPlaceable, IPaintable
    {
        private MultilineTextBox textBox;
        private System.Drawing.Color color;
        private System.Drawing.Pen pen;
        private System.Drawing.Pen selectedPen;
        private float lineWidth;
        private int lineStyle;
        private string name;
        private string caption;
        private string description;
        private ChartDataModel dataModel;
        private System.Drawing.Point location;
        private PricePoint startPoint;
        private PricePoint endPoint;
        private bool selected;
        private int index;
        private bool visible;
        private bool isMoving;
        private System.Drawing.Point dragStart;
        private bool isEditing;
    }
}
