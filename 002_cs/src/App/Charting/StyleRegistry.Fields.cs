/*
 * Builds the shared list of predefined chart styles once, when the class is first used, from four
 * factory methods in a fixed order.
 */
namespace App.Charting
{
	using System.Collections.Generic;

	internal partial class StyleRegistry
	{
		private static List<StyleRegistry> styles;
		private string name;
		private ChartTextSettings textSettings;

		static StyleRegistry()
		{
			styles = new List<StyleRegistry>(5);
			styles.Add(CreateFirstStyle());
			styles.Add(CreateSecondStyle());
			styles.Add(CreateThirdStyle());
			styles.Add(CreateFourthStyle());
		}
	}
}
