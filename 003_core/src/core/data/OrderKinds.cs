namespace core.data
{
	/// <summary>
	/// Order types that have no Const.VALUE_* of their own.
	/// </summary>
	public static class OrderType
	{
		/// <summary>An if-done order: it waits for its parent order and is not an active order of the account.</summary>
		public const int IfDone = 10074;
	}

	/// <summary>
	/// Order events sent over the plug-in bus (the name is the action id).
	/// </summary>
	public enum OrderEventKind
	{
		SET_SLTP
	}
}
