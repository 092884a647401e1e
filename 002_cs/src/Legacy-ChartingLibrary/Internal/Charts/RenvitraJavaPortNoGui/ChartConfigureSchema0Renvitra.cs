using System.Collections.Generic;
using System.Drawing;
using controls.settings;
using utils.settings;

namespace App.Charting
{
    internal class ChartDefaults
    {
        internal static Font LabelFont;
        internal static int MaxBars;
        internal static Color GridColor;
        internal static float BarWidth;
        internal static float MaxValue;
        private static Color title_fill_color;
        private static List<Color> defaultSerieColorsList;
        private static int color_list_index;
        static ChartDefaults()
        {
            LabelFont = new Font(StringDecryptor.DecryptString104(), 7f, FontStyle.Regular);
            MaxBars = 190;
            GridColor = Color.FromArgb(128, Color.DarkGray);
            BarWidth = 20f;
            MaxValue = 100f;
            title_fill_color = Color.FromArgb(0, 0, 0, 0);
            color_list_index = 0;
            defaultSerieColorsList = new List<Color>(10);
            defaultSerieColorsList.Add(Color.DarkRed);
            defaultSerieColorsList.Add(Color.DarkGreen);
            defaultSerieColorsList.Add(Color.DarkBlue);
            defaultSerieColorsList.Add(Color.Purple);
            defaultSerieColorsList.Add(Color.RoyalBlue);
            defaultSerieColorsList.Add(Color.DarkCyan);
        }
    }
    [ClassConverter("isos", typeof(ChartVisualSettings3))]
    [TabPage("CHART_SETTINGS_VISUAL", "CHART_SETTINGS_VISUAL")]
    [Settings("isos", typeof(ChartVisualSettings3))]
    internal class ChartVisualSettings3 : LayoutSettings
    {
        private int axisLGap = 1;
        private Color axisLowColor;
        private int axisRGap;
        private int valAxisCellWidth = 100;
        private bool has_log_attr = true;
        public override object Clone()
        {
            return (ChartVisualSettings3)MemberwiseClone();
        }
    }
}
