/*
 * Gives UI commands an integer id that orders them; CompareTo sorts them ascending by that id.
 */
using System;

namespace guicore.interfaces
{
	public abstract class UICommandBase : IComparable<UICommandBase>
	{
		private readonly int cmdId;

		public int SortId
		{
			get { return cmdId; }
		}

		#region Construction
		protected UICommandBase(int cmdId)
		{
			this.cmdId = cmdId;
		}
		#endregion

		#region IComparable Members

		public int CompareTo(UICommandBase other)
		{
			return cmdId - other.cmdId;
		} 

		#endregion
	}
}
