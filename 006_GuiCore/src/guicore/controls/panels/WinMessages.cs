namespace guicore.controls.panels
{
	/// <summary>
	/// Keyboard messages a panel processes as command keys
	/// </summary>
	internal enum WinMessages
	{
		WM_KEYDOWN = 0x0100,
		WM_SYSKEYDOWN = 0x0104
	}
}
