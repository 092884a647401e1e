namespace App.Charting
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    /// <summary>
    /// Shows a live picture of a chart in another window (the floating chart): it takes a picture of the chart
    /// every second while the window is visible, and paints it scaled into the window with the chart's title.
    /// </summary>
    internal class OverlayHost : interfaces.ILocalizable, IDisposable
    {
        private ChartControl chart;
        private Form host;
        private bool live;
        private Bitmap picture;
        private Timer timer;
        private Font titleFont;
        private string locale = string.Empty;
        internal OverlayHost(ChartControl chart, Form host, bool live)
        {
            this.chart = chart;
            this.host = host;
            this.live = live;
            titleFont = new Font(ChartDefaults.LabelFont, FontStyle.Bold);
            timer = new Timer();
            timer.Interval = 1000;
            timer.Tick += new EventHandler(OnTimerTick);
            host.VisibleChanged += new EventHandler(OnHostVisibleChanged);
        }
        /// <summary>Font of the title.</summary>
        internal Font TitleFont
        {
            get { return titleFont; }
            set
            {
                if (value != null)
                {
                    titleFont = value;
                    host.Invalidate(true);
                }
            }
        }
        private void OnHostVisibleChanged(object sender, EventArgs e)
        {
            if (host.Visible && live)
            {
                Capture();
                timer.Start();
            }
            else
            {
                timer.Stop();
            }
        }
        private void OnTimerTick(object sender, EventArgs e)
        {
            Capture();
        }
        /// <summary>Takes a new picture of the chart (only while the chart has a size and is in a window).</summary>
        internal void Capture()
        {
            if (chart.IsDisposed || chart.Width <= 0 || chart.Height <= 0)
            {
                return;
            }
            Bitmap old = picture;
            picture = chart.GetBitmap();
            if (old != null)
            {
                old.Dispose();
            }
            host.Invalidate(true);
        }
        /// <summary>The picture of the chart scaled into the bounds (keeping its proportions) under its title.</summary>
        internal void Paint(Graphics g, Rectangle bounds, Color background)
        {
            using (SolidBrush back = new SolidBrush(background))
            {
                g.FillRectangle(back, bounds);
            }
            string title = chart.Symbol.Length > 0 ? chart.Symbol + ", " + TimeUnits.GetDisplayName(chart.Period, chart.BasePeriod) : string.Empty;
            int titleHeight = title.Length > 0 ? titleFont.Height + 2 : 0;
            if (titleHeight > 0)
            {
                using (SolidBrush text = new SolidBrush(ChartDefaults.GetContrastColor(background, 200)))
                {
                    g.DrawString(title, titleFont, text, bounds.Left + 2, bounds.Top + 1);
                }
            }
            if (picture == null)
            {
                return;
            }
            Rectangle area = new Rectangle(bounds.Left, bounds.Top + titleHeight, bounds.Width, Math.Max(1, bounds.Height - titleHeight));
            double ratio = Math.Min((double)area.Width / picture.Width, (double)area.Height / picture.Height);
            int width = (int)(picture.Width * ratio);
            int height = (int)(picture.Height * ratio);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
            g.DrawImage(picture, area.Left + (area.Width - width) / 2, area.Top + (area.Height - height) / 2, width, height);
        }
        public void Localize(string locale)
        {
            this.locale = locale;
            host.Invalidate(true);
        }
        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
            if (picture != null)
            {
                picture.Dispose();
                picture = null;
            }
        }
    }
}
