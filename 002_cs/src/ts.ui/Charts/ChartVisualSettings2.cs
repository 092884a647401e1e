namespace App.Charting
{
    using controls.settings;
    using guicore.settings;
    using System.Drawing;
    using utils;
    using utils.settings;
    [ClassConverterAttribute("isfs", typeof(ChartVisualSettings2))]
    [SettingsAttribute("isfs", typeof(ChartVisualSettings2)), TabPageAttribute("CHART_SETTINGS_VISUAL", "CHART_SETTINGS_VISUAL")]
    internal class ChartVisualSettings2 : LayoutSettings
    {
        private System.Drawing.Color upColor;
        private int upWidth = 1;
        private int upStyle;
        private System.Drawing.Color downColor;
        private int downWidth = 1;
        private int downStyle;
        private System.Drawing.Color lineColor;
        private int lineWidth = 1;
        private int lineStyle;
        private System.Drawing.Color gridColor;
        private int gridWidth = 1;
        private int gridStyle;
        private System.Drawing.Color crosshairColor;
        private int crosshairWidth = 1;
        private int crosshairStyle;
        private int opacity = 100;
        private bool antiAlias = true;
        public override object Clone()
        {
            return (ChartVisualSettings2)MemberwiseClone();
        }
    }
}
