namespace Indicators
{
	/// <summary>
	/// How a series of an indicator is drawn (GetSeriesStyle); Thick is the width of a thick line (GetSeriesWidth).
	/// Files name it also iStyle, IndicatorStyle, SeriesStyleIndex and SeriesWidthIndex.
	/// </summary>
	internal enum SeriesStyle
	{
		Line = 0,
		Dot = 1,
		Histogram = 5,
		Band = 6,
		Marker = 7,

		SeriesLowPriority1 = Dot,
		HistogramForHypoData = Histogram,
		Barhv = Band,
		Thick = 3,
	}
}
