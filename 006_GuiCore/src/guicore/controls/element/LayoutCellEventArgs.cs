/*
 * Event arguments for layout cells. LayoutCellEventArgs carries one cell and a Cancel flag that
 * stays false until a handler sets it. LayoutCellListEventArgs carries a list of cells and reports
 * its first cell as Cell.
 */
#region Using directives

using System;
using System.Collections.Generic;


#endregion

namespace guicore.controls.element
{
	/// <summary>
	/// Event args
	/// </summary>
	public class LayoutCellEventArgs : System.EventArgs
	{
		#region Variables
		private bool cancel;
		private LayoutCell cell;
		#endregion

		//...to stop unappropriated operations
		public bool Cancel
		{
			get { return this.cancel; }
			set { this.cancel = value; }
		}

        public virtual LayoutCell Cell
		{
            get { return this.cell; }
		}

        public LayoutCellEventArgs(LayoutCell cell)
		{
            this.cell = cell;
		}
	}


	/// <summary>
	/// Event args
	/// </summary>
	public class LayoutCellListEventArgs : LayoutCellEventArgs
	{
		#region Variables

		private List<LayoutCell> cellList;

		#endregion


		public List<LayoutCell> CellList
		{
			get { return this.cellList; }
		}

		/// <summary>
		/// The base is given null, so Cell comes from the list: its first element, or null for a
		/// null or empty list.
		/// </summary>
		public override LayoutCell Cell
		{
			get
			{
				if (this.cellList == null || this.cellList.Count <= 0)
					return null;
				return this.cellList[0];
			}
		}

		public LayoutCellListEventArgs(List<LayoutCell> cellList)
			:base(null)
		{
			this.cellList = cellList;
		}
	}
}
