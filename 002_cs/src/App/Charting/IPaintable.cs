namespace App.Charting
{
    using System.Drawing;
    /// <summary>
    /// Something a chart pane draws: it paints itself into the plot area of its pane.
    /// </summary>
    internal interface IPaintable
    {
        void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle plotBounds);
    }
}
