using System;

namespace interfaces
{
	/// <summary>
	/// Menu of the main window a plug-in fills.
	/// </summary>
	public enum MenuGroup
	{
		NotSet,
		MainMenu,
		Layout
	}

	/// <summary>
	/// Toolbar of the main window a plug-in fills.
	/// </summary>
	public enum ToolbarGroup
	{
		NotSet,
		MainToolbar
	}

	/// <summary>
	/// Corner of the main window where a tip form is shown.
	/// </summary>
	public enum WorkSpaceCorner
	{
		leftBottom,
		BottomLeft = leftBottom,
		right_bottom
	}

	/// <summary>
	/// How a new application panel is placed.
	/// </summary>
	[Flags]
	public enum ApplicationPanelInitFlags
	{
		None = 0
	}
}
