using System;
using System.Drawing;
using System.Windows.Forms;

namespace controls.element
{
	/// <summary>
	/// A button that can be "slipped" like the button cells of the layout table: with SlippedLogic on,
	/// a Ctrl+click holds it down without clicking it, and a click on a held button releases it, again
	/// without a click. It raises DragStartEvent when the mouse is dragged off it with the left button down.
	/// </summary>
	public class SlippedButton : MyButton
	{
		private bool slippedLogic = true;
		private bool slipped;
		private bool skipClick;
		private Rectangle dragBox = Rectangle.Empty;

		public event EventHandler DragStartEvent;

		/// <summary>
		/// Whether Ctrl+click holds the button down; turning it off releases a held button.
		/// </summary>
		public bool SlippedLogic
		{
			get { return slippedLogic; }
			set
			{
				slippedLogic = value;
				if (!value && slipped)
				{
					slipped = false;
					Invalidate();
				}
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				Size dragSize = SystemInformation.DragSize;
				dragBox = new Rectangle(new Point(e.X - dragSize.Width / 2, e.Y - dragSize.Height / 2), dragSize);

				if (slipped)
				{
					slipped = false;
					skipClick = true;
				}
				else if (slippedLogic && Control.ModifierKeys == Keys.Control)
				{
					slipped = true;
					skipClick = true;
				}
				else
				{
					skipClick = false;
				}
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if ((e.Button & MouseButtons.Left) == MouseButtons.Left && dragBox != Rectangle.Empty && !dragBox.Contains(e.X, e.Y))
			{
				dragBox = Rectangle.Empty;
				if (DragStartEvent != null)
				{
					DragStartEvent(this, EventArgs.Empty);
				}
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			dragBox = Rectangle.Empty;
			base.OnMouseUp(e);
			Invalidate();
		}

		protected override void OnClick(EventArgs e)
		{
			if (skipClick)
			{
				skipClick = false;
				return;
			}
			base.OnClick(e);
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			base.OnPaint(pevent);
			if (slipped)
			{
				ControlPaint.DrawBorder3D(pevent.Graphics, ClientRectangle, Border3DStyle.Sunken);
			}
		}
	}
}
