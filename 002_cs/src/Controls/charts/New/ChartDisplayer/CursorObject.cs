namespace App.Charting  
{
	using System;
	using System.Windows.Forms;
	using controls.settings;
	using interfaces;
	using Panels;
	using utils.settings;
	using guicore.hotkeys;

	[SettingsAttribute("mcts", typeof(TimeRangeSettings))]
	[ClassConverterAttribute("mcts", typeof(TimeRangeSettings))]
	internal class TimeRangeSettings : SettingsBase
	{
		private double startValue = 0.0;
		private double endValue = 0.0;
		private DateTime startTime=DateTime.MinValue;
		private DateTime endTime = DateTime.MinValue;
	}
}
