using System.Drawing;
using System.Drawing.Drawing2D;

using interfaces;

namespace App.Charting
{
  /// <summary>
  /// Draws the crosshair cursor of a chart.
  /// </summary>
  internal class CrosshairRenderer : ILocalizable
  {
    #region Data members private.
    private ChartHost host;
    private Pen dashPen;
    private SolidBrush textBrush;
    private SolidBrush backBrush;
    private Pen borderPen;
    private bool isActive;
    #endregion

    #region Constructor.
    internal CrosshairRenderer(ChartHost host)
    {
      this.host = host;
      this.dashPen = new Pen(Color.Black);
      this.dashPen.DashStyle = DashStyle.Custom;
      this.dashPen.DashPattern = new float[] { 2f, 2f };
      this.textBrush = new SolidBrush(Color.Black);
      this.borderPen = new Pen(Color.Black);
      this.backBrush = new SolidBrush(Color.Gray);
    }
    #endregion

    #region Properties.
    /// <summary>The crosshair follows the mouse.</summary>
    internal bool Active
    {
      get { return this.isActive; }
      set { this.isActive = value; }
    }

    internal void SetColor(Color color)
    {
      this.dashPen.Color = color;
      this.borderPen.Color = color;
      this.backBrush.Color = color;
      this.textBrush.Color = color.GetBrightness() < 0.6f ? Color.White : Color.Black;
    }
    #endregion

    #region Painting.
    /// <summary>
    /// Draws the crosshair at the point: a dashed vertical line at the middle of the bar under it, a dashed
    /// horizontal line, and the price in a box on the pane's scale. The time axis marks the time.
    /// </summary>
    internal void Paint(Graphics g, Rectangle plot, Rectangle scale, bool scaleLeft, Point point, ChartDataModel model)
    {
      if (!this.isActive || !plot.Contains(point) || model == null)
        return;
      float x = model.IndexToX(System.Math.Round(model.XToIndex(point.X)));
      g.DrawLine(this.dashPen, x, plot.Top, x, plot.Bottom);
      g.DrawLine(this.dashPen, plot.Left, point.Y, plot.Right, point.Y);
      double price = model.YToPrice(point.Y);
      string text = model.FormatValue(price);
      SizeF size = g.MeasureString(text, this.host.Font);
      RectangleF box = new RectangleF(scale.Left + 1, point.Y - size.Height / 2, scale.Width - 2, size.Height);
      g.FillRectangle(this.backBrush, box);
      g.DrawRectangle(this.borderPen, box.X, box.Y, box.Width, box.Height);
      g.DrawString(text, this.host.Font, this.textBrush, box.X + 2, box.Y);
    }

    /// <summary>Only the vertical line (in the other panes of the chart).</summary>
    internal void PaintVertical(Graphics g, Rectangle plot, int x, ChartDataModel model)
    {
      if (!this.isActive || x < plot.Left || x > plot.Right || model == null)
        return;
      float barX = model.IndexToX(System.Math.Round(model.XToIndex(x)));
      g.DrawLine(this.dashPen, barX, plot.Top, barX, plot.Bottom);
    }
    #endregion

    #region Methods Localisation.
    public void Localize(string locale)
    {
    }
    #endregion
  }
}
