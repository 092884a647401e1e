/*
 * Lets an implementer expose its HotKey configuration through a single read-only property.
 */
using System.Windows.Forms;
using guicore.hotkeys;

namespace Dialogs
{
	internal interface IHotKeyProvider
	{
		HotKey HotKeys
		{
			get;
		}
	}
}
