namespace Indicators
{
	/// <summary>
	/// Texts of the momentum and true range indicators (the resource table is lost).
	/// </summary>
	internal static class Localization
	{
		internal static string MA_К { get { return TextStore.Ξ(); } }

		internal static string MA_Л { get { return TextStore.Ο(); } }

		internal static string MA_А { get { return "Momentum "; } }

		internal static string MA_Ь { get { return "True Range"; } }

		internal static string MA_О { get { return "True range: the range of the bar extended to the previous close."; } }

		internal static string MA_Ю { get { return "TR"; } }

		internal static string MA_Я { get { return "Series index "; } }

		internal static string MA_Ў { get { return " is out of range"; } }
	}
}
