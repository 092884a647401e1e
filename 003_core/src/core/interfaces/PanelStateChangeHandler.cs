namespace core.interfaces
{
	/// <summary>
	/// Raised by a panel when its state (normal, maximized, docked...) changes.
	/// </summary>
	public delegate void PanelStateChangeHandler(object sender, PanelState oldState, PanelState currentState);
}
