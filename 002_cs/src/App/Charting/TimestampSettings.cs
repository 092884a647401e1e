/*
 * Settings of a vertical line at one time. The time is saved as ticks under a hidden key and read
 * by code through Time.
 */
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

		[HiddenProperty]
		[XmlValueCoverter("lvst", typeof(long), XmlValueCoverterAttribute.GET_METHOD)]
		public long GetTimeTicks()
		{
			return timestamp.Ticks;
		}

		[XmlValueCoverter("lvst", typeof(long), XmlValueCoverterAttribute.SET_METHOD)]
		public void SetTimeTicks(long value)
		{
			// A tick count of 0 gives DateTime.MinValue, the unset default.
			timestamp = new DateTime(value);
		}

		internal DateTime Time
		{
			get { return timestamp; }
			set { timestamp = value; }
		}
	}
}
