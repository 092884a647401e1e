namespace interfaces.settings
{
	/// <summary>
	/// Texts of the interfaces.settings resources (the resource file was lost).
	/// </summary>
	internal static class Resource
	{
		internal const string RtTickDone = "Tick";
		internal const string RtTransTickDone = "Transaction tick";
		internal const string RtTransTickFromone = "Transaction tick from one";
		internal const string RtTransDone = "Transaction";
		internal const string RtTransTickWID = "Transaction tick (early)";
		internal const string RtWebDone = "Web";
	}
}
