/*
 * Holds the chart's visual settings: colours for rising and falling candles, the line, the grid
 * and the crosshair, plus line width, anti-aliasing and opacity. The settings framework reads the
 * public Get/Set method pairs. Their converter attributes name the stored values, the localized
 * attributes place the entries on the visual settings page, and opacity is marked hidden. Internal
 * properties give code direct access to the same fields, and Clone returns a field-by-field copy.
 */
namespace App.Charting
{
    using controls.settings;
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
        /// <summary>
        /// Opacity starts at 100 and anti-aliasing starts on.
        /// </summary>
        private int opacity = 100;
        private bool antiAlias = true;
        [LocalizedDisplayName(1, "ChartUpColor")]
        [LocalizedCategory(1, "ChartColorsCategory")]
        [ColorConverter("ChartUpColor", XmlValueCoverterAttribute.GET_METHOD)]
        public System.Drawing.Color GetUpColorValue()
        {
            return upColor;
        }

        [ColorConverter("ChartUpColor", XmlValueCoverterAttribute.SET_METHOD)]
        public void SetUpColorValue(System.Drawing.Color value)
        {
            upColor = value;
        }

        [LocalizedDisplayName(2, "ChartDownColor")]
        [LocalizedCategory(1, "ChartColorsCategory")]
        [ColorConverter("ChartDownColor", XmlValueCoverterAttribute.GET_METHOD)]
        public System.Drawing.Color GetDownColorValue()
        {
            return downColor;
        }

        [ColorConverter("ChartDownColor", XmlValueCoverterAttribute.SET_METHOD)]
        public void SetDownColorValue(System.Drawing.Color value)
        {
            downColor = value;
        }

        [LocalizedDisplayName(3, "ChartLineColor")]
        [LocalizedCategory(1, "ChartColorsCategory")]
        [ColorConverter("ChartLineColor", XmlValueCoverterAttribute.GET_METHOD)]
        public System.Drawing.Color GetLineColorValue()
        {
            return lineColor;
        }

        [ColorConverter("ChartLineColor", XmlValueCoverterAttribute.SET_METHOD)]
        public void SetLineColorValue(System.Drawing.Color value)
        {
            lineColor = value;
        }

        [LocalizedDisplayName(4, "ChartCrossColor")]
        [LocalizedCategory(1, "ChartColorsCategory")]
        [ColorConverter("ChartCrossColor", XmlValueCoverterAttribute.GET_METHOD)]
        public System.Drawing.Color GetCrosshairColorValue()
        {
            return crosshairColor;
        }

        [ColorConverter("ChartCrossColor", XmlValueCoverterAttribute.SET_METHOD)]
        public void SetCrosshairColorValue(System.Drawing.Color value)
        {
            crosshairColor = value;
        }

        [LocalizedDisplayName(5, "ChartLineWidth")]
        [LocalizedCategory(1, "ChartColorsCategory")]
        [XmlValueCoverter("ChartLineWidth", typeof(int), XmlValueCoverterAttribute.GET_METHOD)]
        public int GetLineWidthValue()
        {
            return lineWidth;
        }

        [XmlValueCoverter("ChartLineWidth", typeof(int), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetLineWidthValue(int value)
        {
            // Values are clamped to 1..5: 0 becomes 1 and 9 becomes 5.
            lineWidth = System.Math.Max(1, System.Math.Min(5, value));
        }

        [LocalizedDisplayName(6, "ChartAntiAlias")]
        [LocalizedCategory(1, "ChartColorsCategory")]
        [XmlValueCoverter("ChartAntiAlias", typeof(bool), XmlValueCoverterAttribute.GET_METHOD)]
        public bool GetAntiAliasValue()
        {
            return antiAlias;
        }

        [XmlValueCoverter("ChartAntiAlias", typeof(bool), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetAntiAliasValue(bool value)
        {
            antiAlias = value;
        }

        [HiddenProperty]
        [XmlValueCoverter("ChartOpacity", typeof(int), XmlValueCoverterAttribute.GET_METHOD)]
        public int GetOpacityValue()
        {
            return opacity;
        }

        [XmlValueCoverter("ChartOpacity", typeof(int), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetOpacityValue(int value)
        {
            // Opacity is stored as given.
            opacity = value;
        }

        public ChartVisualSettings2()
        {
            // Default colours of a new object. The grid colour is taken from ChartDefaults.
            upColor = System.Drawing.Color.FromArgb(38, 166, 91);
            downColor = System.Drawing.Color.FromArgb(214, 69, 65);
            lineColor = System.Drawing.Color.Black;
            gridColor = ChartDefaults.GridColor;
            crosshairColor = System.Drawing.Color.DimGray;
        }

        /// <summary>
        /// The internal properties read and write the same fields as the Get/Set methods. Line
        /// width, the only clamped value, has no internal property.
        /// </summary>
        internal System.Drawing.Color UpColor
        {
            get { return upColor; }
            set { upColor = value; }
        }

        internal System.Drawing.Color DownColor
        {
            get { return downColor; }
            set { downColor = value; }
        }

        internal System.Drawing.Color LineColor
        {
            get { return lineColor; }
            set { lineColor = value; }
        }

        internal System.Drawing.Color CrosshairColor
        {
            get { return crosshairColor; }
            set { crosshairColor = value; }
        }

        internal bool AntiAlias
        {
            get { return antiAlias; }
            set { antiAlias = value; }
        }

        public override object Clone()
        {
            // Every field declared here is a value type, so through these fields the copy shares
            // nothing with its source.
            return MemberwiseClone();
        }
    }
}
