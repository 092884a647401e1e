using System.Windows.Forms;

namespace controls.element
{
	/// <summary>
	/// A text box that only shows its text: it can't be edited or focused, and the mouse goes through
	/// it to its parent (the login form shows a hint when the mouse is over it).
	/// </summary>
	public class BlockedTextBox : TextBox
	{
		private const int WM_NCHITTEST = 0x84;
		private const int HTTRANSPARENT = -1;

		public BlockedTextBox()
		{
			this.ReadOnly = true;
			this.TabStop = false;
		}

		protected override void WndProc(ref Message m)
		{
			if (m.Msg == WM_NCHITTEST)
			{
				m.Result = (System.IntPtr)HTTRANSPARENT;
				return;
			}
			base.WndProc(ref m);
		}
	}
}
