namespace App.Charting
{
	using System.Drawing;
	using controls.settings;
	using utils.settings;

	[SettingsAttribute("isfs_", typeof(ChartVisualSettings))]
	[ClassConverterAttribute("isfs_", typeof(ChartVisualSettings))]
	[TabPageAttribute("CHART_SETTINGS_VISUAL", "CHART_SETTINGS_VISUAL")]
	internal class ChartVisualSettings : LayoutSettings
	{
		private int lineWidth1 = 1, lineWidth2 = 1, lineWidth3 = 1, lineWidth4 = 1, percentage = 100;

		private Color lineColor1;
		private int lineStyle1;
		private Color lineColor2;
		private int lineStyle2;
		private Color lineColor3;
		private int lineStyle3;
		private Color lineColor4;
		private int lineStyle4;

		private bool isEnabled = true;

		public override object Clone()
		{
			return this.MemberwiseClone();
		}

		internal Color Color
		{
			get { return lineColor1; }
		}

		internal Color BorderColor
		{
			get { return lineColor2; }
		}

		internal Color ExtendColor
		{
			get { return lineColor3; }
		}
	}
}
