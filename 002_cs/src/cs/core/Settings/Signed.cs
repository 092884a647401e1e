namespace App.Charting
{
	using controls.settings;
	using utils.settings;

	[Settings("lhs", typeof(ScaleSettings))]
	[ClassConverter("lhs", typeof(ScaleSettings))]
	internal class ScaleSettings : SettingsBase
	{
		private double scaleFactor;
	}
}
