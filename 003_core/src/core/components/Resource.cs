namespace core.components
{
	/// <summary>
	/// Texts of the core.components resources (the resource file was lost).
	/// </summary>
	internal static class Resource
	{
		internal const string SI_CheckDataProviderBadSender = "Indicator {0}: the sender of {1} is not one of its data sources";
		internal const string SI_NotImplemented = "Not supported by an indicator";
	}
}
