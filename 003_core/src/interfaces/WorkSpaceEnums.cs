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
		Layout,
		File,
		View,
		Tools,
		Window,
		Help,
		Extras,
		Settings
	}

	/// <summary>
	/// Toolbar of the main window a plug-in fills.
	/// </summary>
	public enum ToolbarGroup
	{
		NotSet,
		MainToolbar,
		View,
		Trade,
		Chart,
		Tools,
		Navigation,
		Drawing,
		Script,
		Status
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
