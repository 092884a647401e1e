using System;
using System.Windows.Forms;
using System.Drawing;

namespace App.Charting
{
	class MultilineTextBox : TextBox
	{
		public MultilineTextBox()
		{
			font = this.Font;
			this.Multiline = true;
		}

		public override bool PreProcessMessage(ref Message msg)
		{
			return false;
		}
		
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r' || e.KeyChar == '\n')
			{
				if ((Control.ModifierKeys == Keys.Shift || Control.ModifierKeys == Keys.Control)
					&& enterPressed != null)
				{
					enterPressed(this, new EventArgs());
					return;
				}
			}
			else if (e.KeyChar == (char)27)
			{
				if (escapePressed != null)
					escapePressed(this, new EventArgs());
			}
		}
		
		Font font = null;
		EventHandler enterPressed;
		EventHandler escapePressed;
	}
}
