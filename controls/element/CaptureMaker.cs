using System.Drawing;
using System.Windows.Forms;

namespace controls.element
{
	/// <summary>
	/// Screenshots of controls (the panels' "screenshot to file / by e-mail" export).
	/// </summary>
	public static class CaptureMaker
	{
		/// <summary>
		/// A picture of the control: the whole window drawn by the control itself, or copied from the
		/// screen (the whole window, or only its client area).
		/// </summary>
		public static Bitmap Control(Control control, bool clientAreaOnly, bool fromScreen)
		{
			Rectangle bounds = clientAreaOnly
				? control.RectangleToScreen(control.ClientRectangle)
				: (control.Parent != null ? control.Parent.RectangleToScreen(control.Bounds) : control.Bounds);
			Bitmap bitmap = new Bitmap(bounds.Width, bounds.Height);

			// Mono's DrawToBitmap paints the control alone, without its children: there the picture is taken from the screen
			if (fromScreen || clientAreaOnly || System.Type.GetType("Mono.Runtime") != null)
			{
				// only the part of the control that lies on the screen can be copied (X refuses the rest); the rest stays blank
				Rectangle visible = Rectangle.Intersect(bounds, SystemInformation.VirtualScreen);
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					if (!visible.IsEmpty)
					{
						g.CopyFromScreen(visible.Location, new Point(visible.X - bounds.X, visible.Y - bounds.Y), visible.Size);
					}
				}
			}
			else
			{
				control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bounds.Size));
			}
			return bitmap;
		}
	}
}
