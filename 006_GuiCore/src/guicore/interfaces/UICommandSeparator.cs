/*
 * A command that only passes its sort position to UICommandBase.
 */
namespace guicore.interfaces
{
	public class UICommandSeparator : UICommandBase
	{
		public UICommandSeparator(int sortId)
			: base(sortId)
		{
		}
	}
}
