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

    #region Methods Localisation.
    public void Localize(string locale)
    {
    }
    #endregion
  }
}
