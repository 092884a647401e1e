/*
 * Adds a Cancel flag, false until a handler sets it, to the cell event arguments; the cell is
 * passed unchanged to CellEventArgs.
 */
#region Using Directives

using System.Windows.Forms;

using guicore;
using guicore.controls;
using guicore.controls.element;
using guicore.dataview;

#endregion


namespace guicore.controls.element
{
	/// <summary>
	/// Cancelable event args
	/// </summary>
	public class CellCancelEventArgs : CellEventArgs
	{
		#region Variables

		bool cancel;

		#endregion


		public bool Cancel
		{
            get { return this.cancel; }
			set { this.cancel = value; }
		}

		public CellCancelEventArgs(Cell cell)
			:base(cell)
		{}
	}
}
