using System.Windows.Forms;

namespace controls.element
{
	/// <summary>
	/// A window that handles the program's command keys (hot keys) before the focused control does.
	/// </summary>
	public interface ICommandKeyProcessor
	{
		bool ProcessCommandKey(ref Message msg, Keys keyData);
	}
}
