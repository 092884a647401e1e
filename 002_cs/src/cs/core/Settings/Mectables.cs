namespace App.Charting
{
	using System;
	using controls.settings;
	using utils.settings;

	[ClassConverter("swls", typeof(SeriesSettingsList))]
	[Settings("swls", typeof(SeriesSettingsList))]
	internal class SeriesSettingsList : SettingsBase
	{
		private ICloneable[] items;
	}
}
