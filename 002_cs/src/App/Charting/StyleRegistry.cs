namespace App.Charting
{
	using System.Collections.Generic;
	using System.Drawing;

	/// <summary>
	/// The chart styles offered as templates in the settings dialog: a name and the colours of the chart's
	/// background, text and grid.
	/// </summary>
	internal partial class StyleRegistry
	{
		private StyleRegistry(string name, Color background, Color text, Color grid)
		{
			this.name = name;
			textSettings = new ChartTextSettings();
			textSettings.BackgroundColor = background;
			textSettings.FontColor = text;
			textSettings.GridLinesColor = grid;
		}

		private static StyleRegistry CreateFirstStyle()
		{
			return new StyleRegistry(StringDecryptor.DecryptString018(), Color.White, Color.Black, Color.FromArgb(237, 237, 237));
		}

		private static StyleRegistry CreateSecondStyle()
		{
			return new StyleRegistry(StringDecryptor.DecryptString019(), Color.Black, Color.Gainsboro, Color.FromArgb(64, 64, 64));
		}

		private static StyleRegistry CreateThirdStyle()
		{
			return new StyleRegistry(StringDecryptor.DecryptString020(), Color.FromArgb(16, 32, 64), Color.LightSteelBlue, Color.FromArgb(40, 64, 100));
		}

		private static StyleRegistry CreateFourthStyle()
		{
			return new StyleRegistry(StringDecryptor.DecryptString021(), Color.FromArgb(250, 246, 232), Color.SaddleBrown, Color.FromArgb(230, 220, 195));
		}

		/// <summary>The styles, in the order of the settings dialog.</summary>
		internal static List<StyleRegistry> Styles
		{
			get { return styles; }
		}

		/// <summary>Id of the style's name.</summary>
		internal string Name
		{
			get { return name; }
		}

		/// <summary>A copy of the style's settings (the chart may change its copy).</summary>
		internal ChartTextSettings TextSettings
		{
			get { return (ChartTextSettings)textSettings.Clone(); }
		}
	}
}
