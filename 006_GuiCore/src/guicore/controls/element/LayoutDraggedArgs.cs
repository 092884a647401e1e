using System;

namespace guicore.controls.element
{
	/// <summary>
	/// A column or a cell dragged inside its table (carried as DraggedArgs.Tag)
	/// </summary>
	public class LayoutDraggedArgs : EventArgs
	{
		private LayoutTable table;
		private LayoutCellBase layoutCell;

		public LayoutDraggedArgs(LayoutTable table, LayoutCellBase layoutCell)
		{
			this.table = table;
			this.layoutCell = layoutCell;
		}

		public LayoutTable Table
		{
			get { return table; }
		}

		public LayoutCellBase LayoutCell
		{
			get { return layoutCell; }
		}
	}
}
