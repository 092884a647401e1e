// Stands in for the Crownwood DotNetMagic library: a plain replacement written from this program's callers.
namespace Crownwood.DotNetMagic.Controls
{
	/// <summary>
	/// The arrow button of a TitleBar: at its near (left/top) or far (right/bottom) end,
	/// pointing left or right; NoButton shows none.
	/// </summary>
	public enum ArrowButton
	{
		NoButton,
		NearLeft,
		NearRight,
		FarLeft,
		FarRight
	}
}
