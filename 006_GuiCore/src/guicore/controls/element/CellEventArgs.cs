/*
 * Event arguments carrying one Cell, set at construction and read-only afterwards; null is stored
 * as given.
 */
#region Using directives

using System;
using interfaces;


#endregion

namespace guicore.controls.element
{
	/// <summary>
	/// Event args
	/// </summary>
	public class CellEventArgs: EventArgs
	{
		#region Variables
		
		private Cell cell;
		
		#endregion


		public Cell Cell
		{
			get { return this.cell; }
		}


		public CellEventArgs(Cell cell)
		{
			this.cell = cell;
		}
	}
}
