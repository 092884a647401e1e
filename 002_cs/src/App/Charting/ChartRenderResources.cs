/*
 * Keeps the brushes, pens, font and string format used to draw labels over a chart panel's axis.
 * The constructor builds the background brush from the panel's colour and listens for changes of
 * that colour, rebuilding the background brush and the grid pen on each one. The label shade and
 * its text colour are set together through BackColor. PaintLabel uses both and leaves the box it
 * drew in the offset and scale fields.
 */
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
            // The label font is the panel's font family and size in bold.
            boldFont = new System.Drawing.Font(panel.Font.FontFamily, panel.Font.Size, System.Drawing.FontStyle.Bold);
        }
        /// <summary>Background of the labels drawn over the axis (a shade contrasting with the axis); the text takes black or white, whichever reads.</summary>
        internal System.Drawing.Color BackColor
        {
            get { return ((System.Drawing.SolidBrush)shadeBrush).Color; }
            set
            {
                if (shadeBrush != null)
                {
                    // Old brushes are disposed before they are replaced. On the first set they are
                    // still null.
                    shadeBrush.Dispose();
                }
                shadeBrush = new System.Drawing.SolidBrush(value);
                // The shade's brightness is blended with the panel's by the shade's alpha. The
                // default black at alpha 90 over a white panel gives (0·90 + 1·165)/255 ≈ 0.65, so
                // the text is black; over a black panel the result is 0 and the text is white.
                float brightness = (value.GetBrightness() * value.A + chartPanel.BackColor.GetBrightness() * (255 - value.A)) / 255f;
                textColor = brightness < 0.5f ? System.Drawing.Color.White : System.Drawing.Color.Black;
                if (textBrush != null)
                {
                    textBrush.Dispose();
                }
                textBrush = new System.Drawing.SolidBrush(textColor);
            }
        }
        internal System.Drawing.Color ShadeColor
        {
            get { return shadeColor; }
            set
            {
                // Setting the shade goes through BackColor, so the text colour always follows it.
                shadeColor = value;
                BackColor = value;
            }
        }
        private void OnPanelBackColorChanged(object sender, System.EventArgs e)
        {
            if (backgroundBrush != null)
            {
                backgroundBrush.Dispose();
            }
            backgroundBrush = new System.Drawing.SolidBrush(chartPanel.BackColor);
            if (gridPen != null)
            {
                gridPen.Dispose();
            }
            gridPen = new System.Drawing.Pen(ChartDefaults.GetContrastColor(chartPanel.BackColor, 60));
        }
        /// <summary>Draws a label box centred on x over the axis (the time under the crosshair).</summary>
        internal void PaintLabel(System.Drawing.Graphics g, int x, string text, System.Drawing.Rectangle bounds)
        {
            System.Drawing.SizeF size = g.MeasureString(text, boldFont);
            float width = size.Width + 6;
            float left = x - width / 2;
            // The box is centred on x and then pushed inside the bounds, right edge first and left
            // edge last, so a label wider than the bounds sticks out on the right. For x = 10,
            // width 60 and a left bound of 0, left is -20 and becomes 0.
            if (left + width > bounds.Right)
            {
                left = bounds.Right - width;
            }
            if (left < bounds.Left)
            {
                left = bounds.Left;
            }
            // The drawn box stays in the public offset and scale fields after the call.
            offsetX = left;
            offsetY = bounds.Top + 1;
            scaleX = width;
            scaleY = bounds.Height - 2;
            g.FillRectangle(shadeBrush, (float)offsetX, (float)offsetY, (float)scaleX, (float)scaleY);
            // The text rectangle is as high as the text and centred vertically in the box.
            g.DrawString(text, boldFont, textBrush, new System.Drawing.RectangleF((float)offsetX, (float)offsetY + ((float)scaleY - size.Height) / 2, (float)scaleX, size.Height), centeredFormat);
        }
    }
}
