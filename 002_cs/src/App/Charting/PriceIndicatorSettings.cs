/*
 * Visual settings of a price indicator, registered under its own key for the visual tab of the
 * chart settings, and inheriting its name from LayoutSettings. It holds the indicator's colours,
 * stance, line width, volume width and display switches with their defaults. Clone is a shallow
 * MemberwiseClone of all of them.
 */
namespace App.Charting
{
	using System.Drawing;
	using controls.settings;
	using utils.settings;

	[ClassConverter("PriceIndicatorSettings", typeof(PriceIndicatorSettings))]
	[TabPage("CHART_SETTINGS_VISUAL", "CHART_SETTINGS_VISUAL")]
	[Settings("PriceIndicatorSettings", typeof(PriceIndicatorSettings))]
	internal class PriceIndicatorSettings : LayoutSettings
	{
		private bool highlightLast;
		private bool showBuyVolume;
		private bool showSellVolume;

		public override object Clone()
		{
			return MemberwiseClone();
		}

		private Color color = Color.FromArgb(128, Color.SteelBlue);
		private bool showIndicator = true;
		private Stance positionType = Stance.Right;
		private int lineWidth = 1;
		private Color childrenElements = Color.FromArgb(230, 110, 109, 100);
		/// <summary>
		/// Colours given as four numbers are alpha, red, green, blue; (190, 0, 255, 30) is a partly
		/// transparent green.
		/// </summary>
		private Color backgroundColor = Color.FromArgb(190, 0, 255, 30);
		private Color baseElements = Color.FromArgb(190, 255, 0, 30);
		private Color accentColor = Color.Green;
		private Color textColor = Color.Red;
		private Color fontColor = Color.FromArgb(60, Color.Blue);
		/// <summary>
		/// Volume width defaults to 100, and the volume, bar, forecast and price switches all start
		/// on.
		/// </summary>
		private int volumeWidth = 100;
		private bool volumeInBox = true;
		private Color buyVolumeBuySignsBackColor = Color.FromArgb(210, Color.DarkRed);
		private Color distributeStrategiesBackColor = Color.FromArgb(210, Color.DarkGreen);
		private Color buyVolumeForeColor = Color.FromArgb(80, 90, 30, 30);
		private Color buyVolumeBackColor = Color.FromArgb(80, 30, 90, 30);
		private bool showBar = true;
		private bool showVolume = true;
		private Color myBackColor = Color.FromArgb(210, Color.DarkRed);
		private Color myForeColor = Color.FromArgb(210, Color.DarkGreen);
		private Color forecastBarBackColor = Color.FromArgb(210, Color.DarkRed);
		private Color forecastBarForeColor = Color.FromArgb(210, Color.DarkGreen);
		private bool showForecast = true;
		private bool showPrice = true;
	}
}
