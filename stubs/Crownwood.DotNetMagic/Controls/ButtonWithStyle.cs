// Stands in for the Crownwood DotNetMagic library: a plain replacement written from this program's callers.
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Controls
{
	/// <summary>
	/// A push button (the chart toolbar's icon buttons).
	/// </summary>
	public class ButtonWithStyle : Button
	{
	}
}
