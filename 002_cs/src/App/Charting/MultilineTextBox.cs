/*
 * A multiline text box that raises EnterPressed on Shift+Enter or Ctrl+Enter and EscapePressed on
 * Escape. Keys are not preprocessed, so Enter and Escape reach the box instead of being taken by a
 * form.
 */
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
			// Returning false leaves every message unhandled at the preprocessing stage, so it
			// arrives as ordinary key input.
			return false;
		}
		
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r' || e.KeyChar == '\n')
			{
				// The modifier must be exactly Shift or exactly Ctrl; with both held, ModifierKeys
				// equals neither value and the event does not fire.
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
		
		/// <summary>Shift+Enter or Ctrl+Enter: the text is done.</summary>
		internal event EventHandler EnterPressed
		{
			add { enterPressed += value; }
			remove { enterPressed -= value; }
		}

		/// <summary>Escape: the edit is cancelled.</summary>
		internal event EventHandler EscapePressed
		{
			add { escapePressed += value; }
			remove { escapePressed -= value; }
		}

		Font font = null;
		EventHandler enterPressed;
		EventHandler escapePressed;
	}
}
