using System;
using System.Drawing;
using System.Windows.Forms;

namespace controls.element
{
	/// <summary>
	/// A label that can start a drag: DragStartEvent is raised when the mouse moves beyond the drag
	/// distance with the left button held down on it.
	/// </summary>
	public class MyLabel : Label
	{
		private Rectangle dragBox = Rectangle.Empty;

		public event EventHandler DragStartEvent;

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				Size dragSize = SystemInformation.DragSize;
				dragBox = new Rectangle(new Point(e.X - dragSize.Width / 2, e.Y - dragSize.Height / 2), dragSize);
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
		}
	}
}
