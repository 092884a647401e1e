using System;
using System.Drawing;
using System.Windows.Forms;

namespace App.Charting
{
	/// <summary>
	/// A flat button drawn by itself: darker under the mouse, its text centred, a border a shade darker than its
	/// background; it takes the background of its parent.
	/// </summary>
	partial class StyledButton
	{
		private void HandleMouseEnter(object sender, EventArgs e)
		{
			hovered = true;
			Invalidate();
		}

		private void HandleMouseLeave(object sender, EventArgs e)
		{
			hovered = false;
			Invalidate();
		}

		private void HandleTextChanged(object sender, EventArgs e)
		{
			textSize = TextRenderer.MeasureText(Text, Font);
			Invalidate();
		}

		private void HandleBackColorChanged(object sender, EventArgs e)
		{
			if (borderPen != null)
				borderPen.Dispose();
			borderPen = new Pen(ChartDefaults.ChangeBrightness(BackColor, -60));
			Invalidate();
		}

		private void HandleParentChanged(object sender, EventArgs e)
		{
			if (Parent != null)
				BackColor = Parent.BackColor;
			HandleBackColorChanged(sender, e);
		}
	}
}
