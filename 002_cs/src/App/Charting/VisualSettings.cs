/*
 * Cloneable visual settings for the chart's visual tab: a grid step, the siteEdit and siteSave
 * switches (both on by default), and a background that defaults to the chart grid colour.
 */
namespace App.Charting
{
	using System;
	using System.Drawing;
	using controls.settings;
	using utils.settings;

	[ClassConverter("gryse", typeof(VisualSettings))]
	[TabPage("CHART_SETTINGS_VISUAL", "CHART_SETTINGS_VISUAL")]
	[Settings("gryse", typeof(VisualSettings))]
	internal class VisualSettings : ICloneable
	{
		public object Clone()
		{
			return MemberwiseClone();
		}

		private int gridStep;
		private bool siteEdit = true;
		private bool siteSave = true;
		private Color backgroundColor = ChartDefaults.GridColor;
	}
}
