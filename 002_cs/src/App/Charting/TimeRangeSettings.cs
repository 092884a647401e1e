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

		[HiddenProperty]
		[XmlValueCoverter("mcst", typeof(long), XmlValueCoverterAttribute.GET_METHOD)]
		public long GetStartTicks()
		{
			return startTime.Ticks;
		}

		[XmlValueCoverter("mcst", typeof(long), XmlValueCoverterAttribute.SET_METHOD)]
		public void SetStartTicks(long value)
		{
			startTime = new DateTime(value);
		}

		[HiddenProperty]
		[XmlValueCoverter("mcsp", typeof(double), XmlValueCoverterAttribute.GET_METHOD)]
		public double GetStartPrice()
		{
			return startValue;
		}

		[XmlValueCoverter("mcsp", typeof(double), XmlValueCoverterAttribute.SET_METHOD)]
		public void SetStartPrice(double value)
		{
			startValue = value;
		}

		[HiddenProperty]
		[XmlValueCoverter("mcet", typeof(long), XmlValueCoverterAttribute.GET_METHOD)]
		public long GetEndTicks()
		{
			return endTime.Ticks;
		}

		[XmlValueCoverter("mcet", typeof(long), XmlValueCoverterAttribute.SET_METHOD)]
		public void SetEndTicks(long value)
		{
			endTime = new DateTime(value);
		}

		[HiddenProperty]
		[XmlValueCoverter("mcep", typeof(double), XmlValueCoverterAttribute.GET_METHOD)]
		public double GetEndPrice()
		{
			return endValue;
		}

		[XmlValueCoverter("mcep", typeof(double), XmlValueCoverterAttribute.SET_METHOD)]
		public void SetEndPrice(double value)
		{
			endValue = value;
		}

		internal PricePoint Start
		{
			get { return new PricePoint(startTime, startValue); }
			set { startTime = value.DateTime; startValue = value.Price; }
		}

		internal PricePoint End
		{
			get { return new PricePoint(endTime, endValue); }
			set { endTime = value.DateTime; endValue = value.Price; }
		}

	}
}
