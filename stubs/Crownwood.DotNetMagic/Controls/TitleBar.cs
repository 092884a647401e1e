// Stands in for the Crownwood DotNetMagic library: a plain replacement written from this program's callers.
using System;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

namespace Crownwood.DotNetMagic.Controls
{
	/// <summary>
	/// A caption bar with a text and an arrow button; a click on the button raises ButtonClick.
	/// A bar taller than wide shows its text vertically.
	/// </summary>
	public class TitleBar : Control
	{
		private VisualStyle style;
		private ArrowButton arrowButton = ArrowButton.NoButton;
		private Color mouseOverColor = Color.Empty;
		private bool overButton;

		public event EventHandler ButtonClick;

		public TitleBar()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			ApplyColors(GlobalStyle.Style);
		}

		public VisualStyle Style
		{
			get { return style; }
			set { ApplyColors(value); }
		}

		public ArrowButton ArrowButton
		{
			get { return arrowButton; }
			set
			{
				arrowButton = value;
				Invalidate();
			}
		}

		/// <summary>Background of the button under the mouse (Empty: unchanged).</summary>
		public Color MouseOverColor
		{
			get { return mouseOverColor; }
			set { mouseOverColor = value; }
		}

		private void ApplyColors(VisualStyle value)
		{
			style = value;
			BackColor = StyleColors.Header(value);
			ForeColor = StyleColors.Text(value);
		}

		private bool Vertical
		{
			get { return Height > Width; }
		}

		private Rectangle ButtonRectangle
		{
			get
			{
				if (arrowButton == ArrowButton.NoButton)
					return Rectangle.Empty;
				int size = Math.Min(Width, Height);
				bool far = arrowButton == ArrowButton.FarLeft || arrowButton == ArrowButton.FarRight;
				if (Vertical)
					return new Rectangle(0, far ? Height - size : 0, size, size);
				return new Rectangle(far ? Width - size : 0, 0, size, size);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle button = ButtonRectangle;
			Rectangle textArea = ClientRectangle;
			if (!button.IsEmpty)
			{
				if (overButton && !mouseOverColor.IsEmpty)
				{
					using (Brush hover = new SolidBrush(mouseOverColor))
						e.Graphics.FillRectangle(hover, button);
				}
				DrawArrow(e.Graphics, button);
				if (Vertical)
				{
					textArea.Height -= button.Height;
					if (button.Top == 0)
						textArea.Y += button.Height;
				}
				else
				{
					textArea.Width -= button.Width;
					if (button.Left == 0)
						textArea.X += button.Width;
				}
			}
			if (!string.IsNullOrEmpty(Text))
			{
				using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
				using (Brush brush = new SolidBrush(ForeColor))
				{
					if (Vertical)
						format.FormatFlags |= StringFormatFlags.DirectionVertical;
					format.LineAlignment = StringAlignment.Center;
					format.Trimming = StringTrimming.EllipsisCharacter;
					e.Graphics.DrawString(Text, Font, brush, textArea, format);
				}
			}
		}

		private void DrawArrow(Graphics graphics, Rectangle button)
		{
			int half = Math.Max(2, button.Width / 5);
			Point centre = new Point(button.Left + button.Width / 2, button.Top + button.Height / 2);
			bool left = arrowButton == ArrowButton.NearLeft || arrowButton == ArrowButton.FarLeft;
			Point[] points = left
				? new Point[] { new Point(centre.X - half, centre.Y), new Point(centre.X + half, centre.Y - half * 2), new Point(centre.X + half, centre.Y + half * 2) }
				: new Point[] { new Point(centre.X + half, centre.Y), new Point(centre.X - half, centre.Y - half * 2), new Point(centre.X - half, centre.Y + half * 2) };
			using (Brush brush = new SolidBrush(ForeColor))
				graphics.FillPolygon(brush, points);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			bool over = ButtonRectangle.Contains(e.Location);
			if (over != overButton)
			{
				overButton = over;
				Invalidate();
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (overButton)
			{
				overButton = false;
				Invalidate();
			}
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			if (e.Button == MouseButtons.Left && ButtonRectangle.Contains(e.Location) && ButtonClick != null)
				ButtonClick(this, EventArgs.Empty);
		}
	}
}
