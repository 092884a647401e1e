namespace App.Charting
{
    using guicore.features;
    using guicore.pluginsystem;
    using guicore.settings;
    using guicore.tools;
    using System.Drawing;
    using System.Windows.Forms;
    internal class ChartDrawState
    {
        private ChartControl chartControl;
        private System.Collections.Hashtable itemStates;
        private System.Collections.Hashtable itemBounds;
        private System.Drawing.Color lineColor;
        private System.Drawing.Pen linePen;
        private bool isDragging;
        private System.Drawing.Point lastPoint;
    }
}
