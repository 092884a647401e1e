namespace App.Charting
{
    using core.data;
    using System;
    using System.Drawing;
    internal partial class ChartRenderResources
    {
        private ChartPanel chartPanel;
        private System.Drawing.Font boldFont;
        internal double offsetX;
        internal double offsetY;
        internal double scaleX;
        internal double scaleY;
        private System.Drawing.Color textColor;
        private System.Drawing.Brush textBrush;
        private System.Drawing.Brush backgroundBrush;
        private System.Drawing.Pen gridPen;
        private System.Drawing.Color shadeColor;
        private System.Drawing.Brush shadeBrush;
        private System.Drawing.StringFormat centeredFormat;
        internal ChartRenderResources(ChartPanel panel)
        {
            chartPanel = panel;
            backgroundBrush = new System.Drawing.SolidBrush(panel.BackColor);
            chartPanel.BackColorChanged += new System.EventHandler(OnPanelBackColorChanged);
            ShadeColor = System.Drawing.Color.FromArgb(90, System.Drawing.Color.Black);
            centeredFormat = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.NoWrap);
            centeredFormat.Alignment = System.Drawing.StringAlignment.Center;
            boldFont = new System.Drawing.Font(panel.Font.FontFamily, panel.Font.Size, System.Drawing.FontStyle.Bold);
        }
    }
}
