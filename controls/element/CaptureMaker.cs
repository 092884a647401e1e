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
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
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
