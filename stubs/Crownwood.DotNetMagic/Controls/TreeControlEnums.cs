// Stands in for the Crownwood DotNetMagic library: a plain replacement written from this program's callers.
namespace Crownwood.DotNetMagic.Controls
{
	/// <summary>
	/// Look of a TreeControl, set by TreeControl.SetTreeControlStyle.
	/// </summary>
	public enum TreeControlStyles
	{
		Standard,
		XP,
		Office,
		Office2003,
		Office2007Grey,
		Whidbey,
		Messenger,
		ExplorerItems,
		ExplorerMediaPanel,
		ExplorerThemed
	}

	/// <summary>
	/// Whether a TreeControl keeps one selected node or several.
	/// </summary>
	public enum SelectMode
	{
		Single,
		MultiSelect
	}

	/// <summary>
	/// When a TreeControl shows a scroll bar.
	/// </summary>
	public enum ScrollVisibility
	{
		Auto,
		Never
	}
}
