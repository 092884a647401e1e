using System;
using System.Drawing;

using utils.settings;
using controls.settings;

namespace App.Charting
{
	[ClassConverter("rs", typeof(HighlightSettings))]
	[Settings("rs", typeof(HighlightSettings))]
	class HighlightSettings : SettingsBase
	{
		public HighlightSettings() { }

		private Color areaColor = Color.FromArgb(90, Color.Red);
		private DateTime beginDateTime = DateTime.MinValue;
		private double beginPrice;
		private DateTime endDateTime = DateTime.MinValue;
		private double endPrice;
	}
}
