/*
 * Settings for a highlighted area between two chart points, registered under "rs". The fill colour
 * is a visible, localized tool property. The begin and end times and prices are stored under
 * hidden keys, with times written as DateTime ticks. Begin and End bundle each time/price pair
 * into a PricePoint and unpack it again.
 */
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

		/// <summary>
		/// Red at alpha 90 of 255, so the area stays translucent over the bars.
		/// </summary>
		private Color areaColor = Color.FromArgb(90, Color.Red);
		/// <summary>
		/// DateTime.MinValue marks an unset corner; a PricePoint built from it reports IsEmpty.
		/// </summary>
		private DateTime beginDateTime = DateTime.MinValue;
		private double beginPrice;
		private DateTime endDateTime = DateTime.MinValue;
		private double endPrice;

		[LocalizedDisplayName(7, "ToolFillColor")]
		[LocalizedCategory(1, "ToolCategory")]
		[ColorConverter("ToolFillColor", XmlValueCoverterAttribute.GET_METHOD)]
		public Color GetToolFillColor()
		{
			return areaColor;
		}

		[ColorConverter("ToolFillColor", XmlValueCoverterAttribute.SET_METHOD)]
		public void SetToolFillColor(Color value)
		{
			areaColor = value;
		}

		[HiddenProperty]
		[XmlValueCoverter("rsbt", typeof(long), XmlValueCoverterAttribute.GET_METHOD)]
		public long GetBeginTicks()
		{
			return beginDateTime.Ticks;
		}

		[XmlValueCoverter("rsbt", typeof(long), XmlValueCoverterAttribute.SET_METHOD)]
		public void SetBeginTicks(long value)
		{
			// A stored tick count outside DateTime's range makes this constructor throw
			// ArgumentOutOfRangeException.
			beginDateTime = new DateTime(value);
		}

		[HiddenProperty]
		[XmlValueCoverter("rsbp", typeof(double), XmlValueCoverterAttribute.GET_METHOD)]
		public double GetBeginPrice()
		{
			return beginPrice;
		}

		[XmlValueCoverter("rsbp", typeof(double), XmlValueCoverterAttribute.SET_METHOD)]
		public void SetBeginPrice(double value)
		{
			beginPrice = value;
		}

		[HiddenProperty]
		[XmlValueCoverter("rset", typeof(long), XmlValueCoverterAttribute.GET_METHOD)]
		public long GetEndTicks()
		{
			return endDateTime.Ticks;
		}

		[XmlValueCoverter("rset", typeof(long), XmlValueCoverterAttribute.SET_METHOD)]
		public void SetEndTicks(long value)
		{
			endDateTime = new DateTime(value);
		}

		[HiddenProperty]
		[XmlValueCoverter("rsep", typeof(double), XmlValueCoverterAttribute.GET_METHOD)]
		public double GetEndPrice()
		{
			return endPrice;
		}

		[XmlValueCoverter("rsep", typeof(double), XmlValueCoverterAttribute.SET_METHOD)]
		public void SetEndPrice(double value)
		{
			endPrice = value;
		}

		internal PricePoint Begin
		{
			// Each get builds a new PricePoint, so changing the returned object does not change
			// these settings; assign it back through the setter.
			get { return new PricePoint(beginDateTime, beginPrice); }
			// Only the two values are copied, so the PricePoint passed in is not kept; passing
			// null throws here.
			set { beginDateTime = value.DateTime; beginPrice = value.Price; }
		}

		internal PricePoint End
		{
			get { return new PricePoint(endDateTime, endPrice); }
			set { endDateTime = value.DateTime; endPrice = value.Price; }
		}

		internal Color FillColor
		{
			get { return areaColor; }
		}
	}
}
