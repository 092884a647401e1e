/*
 * Settings of a regression channel computed from a series between a start and an end time. The
 * channel width in standard deviations defaults to 2 and is edited and saved as RegressionWidth.
 * The two times are saved as hidden tick counts. The series reference has no saved accessor.
 */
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

		[LocalizedDisplayName(7, "RegressionWidth")]
		[LocalizedCategory(1, "ToolCategory")]
		[XmlValueCoverter("RegressionWidth", typeof(double), XmlValueCoverterAttribute.GET_METHOD)]
		public double GetDeviations()
		{
			return deviations;
		}

		[XmlValueCoverter("RegressionWidth", typeof(double), XmlValueCoverterAttribute.SET_METHOD)]
		public void SetDeviations(double value)
		{
			deviations = value;
		}

		[HiddenProperty]
		[XmlValueCoverter("rels", typeof(long), XmlValueCoverterAttribute.GET_METHOD)]
		public long GetStartTicks()
		{
			return startTime.Ticks;
		}

		/// <summary>
		/// The start ticks are saved under the same key, "rels", that names the class.
		/// </summary>
		[XmlValueCoverter("rels", typeof(long), XmlValueCoverterAttribute.SET_METHOD)]
		public void SetStartTicks(long value)
		{
			// A tick count of 0 restores DateTime.MinValue, the unset default.
			startTime = new DateTime(value);
		}

		[HiddenProperty]
		[XmlValueCoverter("rele", typeof(long), XmlValueCoverterAttribute.GET_METHOD)]
		public long GetEndTicks()
		{
			return endTime.Ticks;
		}

		[XmlValueCoverter("rele", typeof(long), XmlValueCoverterAttribute.SET_METHOD)]
		public void SetEndTicks(long value)
		{
			endTime = new DateTime(value);
		}

		internal DateTime StartTime
		{
			get { return startTime; }
			set { startTime = value; }
		}

		internal DateTime EndTime
		{
			get { return endTime; }
			set { endTime = value; }
		}

		/// <summary>The series the channel is computed from.</summary>
		internal SeriesObject Series
		{
			get { return series; }
			set { series = value; }
		}

		/// <summary>Width of the channel in standard deviations.</summary>
		internal double Deviations
		{
			// Read-only here; the width changes only through SetDeviations.
			get { return deviations; }
		}

		private double deviations = 2;
	}
}
