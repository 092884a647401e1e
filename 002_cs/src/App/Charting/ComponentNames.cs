namespace App.Charting
{
	/// <summary>
	/// Keys of the line style members of the visual settings: the style cell's editor (IndicatorMarkerEditor)
	/// paints the sample line in the colour of the line the style belongs to.
	/// </summary>
	internal static class ComponentNames
	{
		/// <summary>Style of the main line.</summary>
		internal const string Color = "LineStyle";

		/// <summary>Style of the border (or edge) line.</summary>
		internal const string BorderColor = "BorderStyle";

		/// <summary>Style of the extension lines.</summary>
		internal const string ExtendColor = "ExtendStyle";
	}
}
