/*
 * A splitter with a minimum of 8 pixels on each side that paints only a black line along its top
 * and bottom edges.
 */
namespace App.Charting
{
	using System.Drawing;
	using System.Windows.Forms;

	internal class ThinSplitter : Splitter
	{
		internal const int DividerThickness = 3;

		public ThinSplitter()
		{
			MinExtra = 8;
			MinSize = 8;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.DrawLine(Pens.Black, 0, 0, Width, 0);
			e.Graphics.DrawLine(Pens.Black, 0, Height - 1, Width, Height - 1);
		}
	}
}
