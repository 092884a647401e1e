namespace Caching
{
	/// <summary>
	/// Texts of the Caching resources (the resource file was lost).
	/// </summary>
	internal static class Resources
	{
		internal const string SeriesName_Bid = "Bid";
		internal const string SeriesName_Ask = "Ask";
		internal const string SeriesName_Median = "Median";
		internal const string SeriesName_Open = "O";
		internal const string SeriesName_High = "H";
		internal const string SeriesName_Low = "L";
		internal const string SeriesName_Close = "C";
		internal const string SeriesName_TurningPoint = "TP";
		internal const string SeriesName_Turn = "T";
		internal const string SeriesName_CurrentPrice = "CP";
		internal const string SeriesName_Open_lb = "Open";
		internal const string SeriesName_High_lb = "High";
		internal const string SeriesName_Low_lb = "Low";
		internal const string SeriesName_Close_lb = "Close";
		internal const string SeriesName_TurningPoint_lb = "Turning point";
		internal const string SeriesName_Turn_lb = "Turn";
		internal const string SeriesName_CurrentPrice_lb = "Current price";
		internal const string SeriesName_Volume = "Volume";
		internal const string SeriesName_Vol = "Vol";
		internal const string SeriesOrdinal_R_idx_NotSupPrs = "{0} has no series {1}";
	}
}
