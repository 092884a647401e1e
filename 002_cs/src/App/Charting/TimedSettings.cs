/*
 * Settings of a tool with a start and an end point, each a price and a time, registered under its
 * own key on top of SettingsBase.
 */
namespace App.Charting
{
	using System;
	using controls.settings;
	using utils.settings;

	[Settings("mctts", typeof(TimedSettings))]
	[ClassConverter("mctts", typeof(TimedSettings))]
	internal class TimedSettings : SettingsBase
	{
		private double startPrice;
		private double endPrice;
		private DateTime startTime = DateTime.MinValue;
		private DateTime endTime = DateTime.MinValue;
	}
}
