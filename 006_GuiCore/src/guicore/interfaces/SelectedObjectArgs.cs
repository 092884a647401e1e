/*
 * Carries an object whose SelectedObject can be replaced after construction. Null is passed to the
 * base.
 */
using interfaces;

namespace guicore.interfaces
{
	public class SelectedObjectArgs : ParamEventArgs
	{
		private object selectedObject;
		public object SelectedObject
		{
			get { return selectedObject; }
			set { selectedObject = value; }
		}

		public SelectedObjectArgs(object obj)
			: base(null)
		{
			selectedObject = obj;
		}
	}
}
