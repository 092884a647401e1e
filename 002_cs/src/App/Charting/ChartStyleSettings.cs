/*
 * A chart's look as a settings object registered under "ists": colour, width and style for a line,
 * an area and a border, plus opacity and visibility. Other code reads only the three colours,
 * through read-only properties.
 */
using System.Drawing;
using System.Drawing.Design;

using utils.settings;
using controls.settings;

namespace App.Charting
{
    [TabPageAttribute("CHART_SETTINGS_VISUAL", "CHART_SETTINGS_VISUAL")]
    [Settings("ists", typeof(ChartStyleSettings))]
    [ClassConverter("ists", typeof(ChartStyleSettings))]
    class ChartStyleSettings : LayoutSettings
	{
        public ChartStyleSettings() { }

        public override object Clone()
        {
            // MemberwiseClone is a shallow copy, which is enough here because every field is a
            // value type (Color, int or bool).
            return MemberwiseClone();
        }

        private Color lineColor;
        private int lineWidth = 1;
        private int lineStyle;
        private Color areaColor;
        private int areaWidth = 1;
        private int areaStyle;
        private Color borderColor;
        private int borderWidth = 1;
        private int borderStyle;
        /// <summary>
        /// The defaults give fully opaque (100) and visible, with each width at 1.
        /// </summary>
        private int opacity = 100;
        private bool visible = true;

        internal Color Color
        {
            get { return lineColor; }
        }

        internal Color BorderColor
        {
            get { return borderColor; }
        }

        internal Color AreaColor
        {
            get { return areaColor; }
        }
    }
}
