namespace core
{
	/// <summary>
	/// State of an application panel. Normal, Maximized and Minimized are the choices of the terminal settings (0, 1, 2).
	/// </summary>
	public enum PanelState
	{
		Unknown = -1,
		Normal = 0,
		Maximized = 1,
		Minimized = 2,
		Dockable = 3,
		FloatingDialog = 4
	}

	/// <summary>
	/// Which workspace the program opens at start (terminal settings values 1, 2, 3).
	/// </summary>
	public enum LoadWorkspaceMode
	{
		Previous = 1,
		Specific = 2,
		Empty = 3
	}
}
