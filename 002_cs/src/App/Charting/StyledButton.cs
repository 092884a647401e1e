/*
 * Flat button that paints itself: the background darkens while hovered, the text is centred from a
 * stored size, and a one-pixel border is drawn with a stored pen. Mouse enter and leave, text,
 * back colour and parent changes are routed to handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace App.Charting
{
	partial class StyledButton : Button
	{
		public StyledButton()
		{
			// Not selectable, so it takes no focus; UserPaint with double buffering hands all
			// drawing to OnPaint without flicker.
			this.SetStyle(ControlStyles.Selectable, false);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.Selectable, false);
			this.MouseEnter += new EventHandler(HandleMouseEnter);
			this.MouseLeave += new EventHandler(HandleMouseLeave);
			this.TextChanged += new EventHandler(HandleTextChanged);
			this.BackColorChanged += new EventHandler(HandleBackColorChanged);
			this.Font = new Font(this.Font, FontStyle.Bold);
			this.ParentChanged += new EventHandler(HandleParentChanged);
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			Graphics g = pevent.Graphics;
			Color backColor;
			// Hover darkens the background through ChartDefaults.ChangeBrightness with -20.
			if (hovered)
				backColor = ChartDefaults.ChangeBrightness(this.BackColor, -20);
			else backColor = this.BackColor;

			Brush backBrush = new SolidBrush(backColor);
			g.FillRectangle(backBrush, 0, 0, this.Width, this.Height);
			backBrush.Dispose();

			Brush textBrush = new SolidBrush(this.ForeColor);
			// Centring uses textSize, not a measurement made here.
			g.DrawString(this.Text, this.Font, textBrush, (float)((this.Width - textSize.Width) / 2), (float)((this.Height - textSize.Height) / 2));
			textBrush.Dispose();

			// Width - 1 and Height - 1 keep the right and bottom edges of the border inside the
			// control.
			g.DrawRectangle(borderPen, 0, 0, this.Width - 1, this.Height - 1);
		}

		private Size textSize;
		private bool hovered;
		private Pen borderPen;
	}
}
