/*
 * Event data for a layout cell. The Cursor starts as Cursors.Default, and a handler may replace
 * it.
 */
using System;
using System.Windows.Forms;

namespace guicore.controls.element
{
	public class LayoutCursorArgs : EventArgs
	{
		LayoutCellBase cell;
		System.Windows.Forms.Cursor cursor = Cursors.Default;

		public LayoutCellBase Cell
		{
			get { return cell; }
		}

		public Cursor Cursor
		{
			get { return cursor; }
			set { cursor = value; }
		}

		public LayoutCursorArgs(LayoutCellBase cell)
		{
			this.cell = cell;
		}
	}
}
