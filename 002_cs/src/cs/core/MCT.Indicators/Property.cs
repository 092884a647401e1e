namespace App.Charting
{
	using System;
	using controls.settings;
	using utils.settings;

	[Settings("lvs", typeof(TimestampSettings))]
	[ClassConverter("lvs", typeof(TimestampSettings))]
	internal class TimestampSettings : SettingsBase
	{
		private DateTime timestamp = DateTime.MinValue;
	}
}
