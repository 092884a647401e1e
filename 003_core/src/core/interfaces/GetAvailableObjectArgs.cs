/*
 * Event arguments carrying a list of strings that exists from construction and has no setter, so
 * handlers fill the same list in place; null goes to the ParamEventArgs base.
 */
#region Using directives

using System.Collections.Generic;

using interfaces;

#endregion

namespace core.interfaces
{
	/// <summary>
	/// Summary description for GetAvailableObjectArgs.
	/// </summary>
	public class GetAvailableObjectArgs : ParamEventArgs
	{
		#region Public properties

		public List<string> ObjectList
		{
			get
			{
				return m_objectList;
			}
		}
		#endregion
		#region Internal variables

		List<string> m_objectList = new List<string>();

		#endregion

		public GetAvailableObjectArgs() : base(null)
		{
		}
	}
}
