using System;
using System.Windows.Forms;

namespace guicore.controls.element
{
	/// <summary>
	/// Args for the cell editing events
	/// </summary>
	public class LayoutCellEditArgs : EventArgs
	{
		#region Public Properties

		/// <summary>
		/// Control that is being used to edit this cell
		/// </summary>
		public Control Control
		{
			get { return editControl; }
			set { editControl = value; }
		}
		/// <summary>
		/// Cell that is being edited
		/// </summary>
		public LayoutCell Cell { get { return this.cell; } }

		#endregion 

		/// <summary>
		/// Stays null until a handler or caller sets it, because the constructor only stores the
		/// cell.
		/// </summary>
		private Control editControl;
		private LayoutCell cell;

		public LayoutCellEditArgs(LayoutCell cell)
		{ 
			this.cell = cell;
		}
	}

	public class LayoutCellEndEditArgs : LayoutCellEditArgs
	{
		#region Public Properites
		 
		/// <summary>
		/// True if contents of the cell should be applied, false for not applying
		/// </summary>
		public bool Apply { get { return this.apply; } }

		#endregion

		private bool apply;

		/// <summary>
		/// Takes both the cell and the edit control from the start-edit args, so end-edit handlers
		/// see the same control.
		/// </summary>
		public LayoutCellEndEditArgs(LayoutCellEditArgs editArgs, bool apply):base(editArgs.Cell)
		{
			Control = editArgs.Control; 
			this.apply = apply;
		}

		public LayoutCellEndEditArgs(LayoutCell layoutCell, Control control, bool apply):base(layoutCell)
		{
			Control = control;
			this.apply = apply;
		}
	}

}
