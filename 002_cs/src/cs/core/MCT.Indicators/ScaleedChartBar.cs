namespace App.Charting
{
	using System;
	using controls.settings;
	using interfaces;
	using utils.settings;

	[Settings("rels", typeof(SeriesSettings))]
	[ClassConverter("rels", typeof(SeriesSettings))]
	internal class SeriesSettings : SettingsBase
	{
		private SeriesObject series;
		private DateTime startTime = DateTime.MinValue;
		private DateTime endTime = DateTime.MinValue;
	}
}
