/*
 * Event arguments carrying one layout row, fixed at construction and stored as given, null
 * included, and a Cancel flag that starts false until a handler sets it.
 */
#region Using directives

using System;


#endregion

namespace guicore.controls.element
{
	/// <summary>
	/// Event args
	/// </summary>
	public class LayoutRowEventArgs: System.EventArgs
	{
		#region Variables
		private bool cancel;
		private LayoutRow row;
		#endregion

		//...to stop unappropriated operations
		public bool Cancel
		{
			get { return this.cancel; }
			set { this.cancel = value; }
		}

		public LayoutRow Row
		{
			get { return this.row; }
		}

		public LayoutRowEventArgs(LayoutRow row)
		{
			this.row = row;
		}
	}
}
