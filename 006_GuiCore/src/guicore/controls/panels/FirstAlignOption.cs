namespace guicore.controls.panels
{
	public enum FirstAlignOption
	{
		ByDefault = 0,
		ByContent = 1,
		/// <summary>A new panel is docked at the left of the main window</summary>
		Left = 2,
		/// <summary>A new panel is shown as a floating window</summary>
		FloatingUndocked = 3,
		/// <summary>The panel sizes itself (SetAutoPanelSize); placed as a new panel is by default</summary>
		Auto = 4
	}
}
