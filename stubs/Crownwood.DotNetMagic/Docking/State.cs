// Stands in for the Crownwood DotNetMagic library: a plain replacement written from this program's callers.
namespace Crownwood.DotNetMagic.Docking
{
	/// <summary>
	/// Where a DockingManager shows a content: docked on a side of its host, or in a floating form.
	/// </summary>
	public enum State
	{
		DockLeft,
		DockRight,
		DockTop,
		DockBottom,
		Floating
	}
}
