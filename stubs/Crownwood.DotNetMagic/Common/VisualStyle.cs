// Stands in for the Crownwood DotNetMagic library: a plain replacement written from this program's callers.
namespace Crownwood.DotNetMagic.Common
{
	/// <summary>
	/// Colour scheme of the styled forms and controls.
	/// Value 6 has no name: the program uses it by number as its dark scheme
	/// (LayoutTable.DarkVisualStyle, ApplicationPanel.WndProc); value 2 is ApplicationPanel's default.
	/// </summary>
	public enum VisualStyle
	{
		IDE = 0,
		Plain = 1,
		IDE2005 = 2,
		Office2003 = 3,
		Whidbey = 4,
		XP = 5,
		Vista = 7,
		Office2007Grey = 8,
		Office2007Silver = 9,
		OneNote = 10,
		InfoCenter = 11,
		YahooMessenger = 12
	}
}
