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
        /// <summary>Background of a pane's title (legend) line.</summary>
        internal static Color TitleFillColor
        {
            get { return title_fill_color; }
        }
        /// <summary>The colour for the next series added to a chart: the default colours in turn.</summary>
        internal static Color GetNextSeriesColor()
        {
            lock (defaultSerieColorsList)
            {
                Color color = defaultSerieColorsList[color_list_index];
                color_list_index = (color_list_index + 1) % defaultSerieColorsList.Count;
                return color;
            }
        }
        /// <summary>The colour made lighter (delta &gt; 0) or darker (delta &lt; 0) by delta steps of 0..255.</summary>
        internal static Color ChangeBrightness(Color color, int delta)
        {
            return Color.FromArgb(color.A, Clamp(color.R + delta), Clamp(color.G + delta), Clamp(color.B + delta));
        }
        /// <summary>A colour that stands out on the given background: darker on a light one, lighter on a dark one.</summary>
        internal static Color GetContrastColor(Color background, int delta)
        {
            if (background.GetBrightness() > 0.5f)
                return ChangeBrightness(background, -delta);
            return ChangeBrightness(background, delta);
        }
        /// <summary>A copy of the image whose background (the colour of its top left pixel) is transparent.</summary>
        internal static Bitmap SetTransparentColor(Image image)
        {
            Bitmap bitmap = new Bitmap(image);
            bitmap.MakeTransparent(bitmap.GetPixel(0, 0));
            return bitmap;
        }
        /// <summary>Paints every visible pixel of the image in the colour (keeps each pixel's alpha).</summary>
        internal static void SetTransparentColor(Bitmap bitmap, Color color)
        {
            for (int y = 0; y < bitmap.Height; y++)
            {
                for (int x = 0; x < bitmap.Width; x++)
                {
                    Color pixel = bitmap.GetPixel(x, y);
                    if (pixel.A != 0)
                        bitmap.SetPixel(x, y, Color.FromArgb(pixel.A, color));
                }
            }
        }
        /// <summary>Draws two smooth curves through the points, clipped to the bounds (the sample of a wave line).</summary>
        internal static void DrawSmoothLines(Pen firstPen, Pen secondPen, Point[] firstPoints, Point[] secondPoints, Graphics g, Rectangle bounds)
        {
            Region clip = g.Clip;
            g.SetClip(bounds);
            g.DrawCurve(secondPen, secondPoints, 0.5f);
            g.DrawCurve(firstPen, firstPoints, 0.5f);
            g.Clip = clip;
        }
        /// <summary>Distance in pixels from a point to the segment a-b.</summary>
        internal static double DistanceToSegment(Point p, PointF a, PointF b)
        {
            double dx = b.X - a.X;
            double dy = b.Y - a.Y;
            double length = dx * dx + dy * dy;
            double t = length > 0 ? ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / length : 0;
            if (t < 0) t = 0;
            else if (t > 1) t = 1;
            double x = a.X + t * dx - p.X;
            double y = a.Y + t * dy - p.Y;
            return System.Math.Sqrt(x * x + y * y);
        }
        /// <summary>The point where the line through a and b meets the vertical line x (a itself when the line is vertical).</summary>
        internal static PointF ExtendTo(PointF a, PointF b, float x)
        {
            if (b.X == a.X)
                return a;
            return new PointF(x, a.Y + (b.Y - a.Y) * (x - a.X) / (b.X - a.X));
        }
        /// <summary>The colour, or (when it would hardly show on the background, e.g. white on white) a contrasting one.</summary>
        internal static Color ReadableOn(Color color, Color background)
        {
            int distance = System.Math.Abs(color.R - background.R) + System.Math.Abs(color.G - background.G) + System.Math.Abs(color.B - background.B);
            if (distance >= 90)
                return color;
            return Color.FromArgb(color.A, GetContrastColor(background, 160));
        }
        private static int Clamp(int value)
        {
            return value < 0 ? 0 : (value > 255 ? 255 : value);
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
            return MemberwiseClone();
        }
        internal Color Color
        {
            get { return axisLowColor; }
        }
    }
}
