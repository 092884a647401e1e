/*
 * Settings of a chart marker: which of the two static pictures to draw, its price and time, plus
 * the colour and other values inherited from SettingsBase. The static constructor loads both
 * pictures from embedded GIFs once, each passed through SetTransparentColor, and editors and
 * renderers index into Images, so the valid image indexes are 0 and 1. Price and time are saved as
 * separate hidden values, the time as ticks, and are combined into a PricePoint through Anchor.
 */
namespace App.Charting
{
	using System;
	using System.Drawing;
	using controls.settings;
	using utils.settings;

	[Settings("smbxs", typeof(ColorSwatchSettings))]
	[ClassConverter("smbxs", typeof(ColorSwatchSettings))]
	internal partial class ColorSwatchSettings : SettingsBase
	{
		internal static object[] Images;

		private double markerPrice;
		private int imageIndex;

		static ColorSwatchSettings()
		{
			ImageConverter converter = new ImageConverter();
			Images = new Bitmap[2];
			Images[0] = ChartDefaults.SetTransparentColor((Image)EmbeddedImageResources.LargeGifResource.GetImage(converter));

			Images[1] = ChartDefaults.SetTransparentColor((Image)EmbeddedImageResources.SmallGifResource.GetImage(converter));
		}

		private DateTime time = DateTime.MinValue;

		[LocalizedDisplayName(7, "MarkerImage")]
		[LocalizedCategory(1, "ToolCategory")]
		[System.ComponentModel.Editor(typeof(ColorSwatchEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverterWrapper(typeof(IndexedKeyConverter))]
		[XmlValueCoverter("MarkerImage", typeof(int), XmlValueCoverterAttribute.GET_METHOD)]
		public int GetMarkerImage()
		{
			return imageIndex;
		}

		[XmlValueCoverter("MarkerImage", typeof(int), XmlValueCoverterAttribute.SET_METHOD)]
		public void SetMarkerImage(int value)
		{
			// Values from the editor or a file are clamped to the table; 3 becomes 1 and -1
			// becomes 0.
			imageIndex = Math.Max(0, Math.Min(Images.Length - 1, value));
		}

		[HiddenProperty]
		[XmlValueCoverter("smbp", typeof(double), XmlValueCoverterAttribute.GET_METHOD)]
		public double GetMarkerPrice()
		{
			return markerPrice;
		}

		[XmlValueCoverter("smbp", typeof(double), XmlValueCoverterAttribute.SET_METHOD)]
		public void SetMarkerPrice(double value)
		{
			markerPrice = value;
		}

		[HiddenProperty]
		[XmlValueCoverter("smbt", typeof(long), XmlValueCoverterAttribute.GET_METHOD)]
		public long GetMarkerTicks()
		{
			return time.Ticks;
		}

		[XmlValueCoverter("smbt", typeof(long), XmlValueCoverterAttribute.SET_METHOD)]
		public void SetMarkerTicks(long value)
		{
			// A tick count of 0 gives DateTime.MinValue, the unset default.
			time = new DateTime(value);
		}

		/// <summary>Colour of the marker.</summary>
		internal Color GetColor()
		{
			// The marker colour is the SettingsBase line colour.
			return GetLineColor();
		}

		internal void SetColor(Color color)
		{
			SetLineColor(color);
		}

		internal PricePoint Anchor
		{
			get { return new PricePoint(time, markerPrice); }
			set { time = value.DateTime; markerPrice = value.Price; }
		}

		/// <summary>0: the arrow up (buy), 1: the arrow down (sell).</summary>
		internal int ImageIndex
		{
			get { return imageIndex; }
			// Unlike SetMarkerImage, this setter does not clamp. ArrowRenderer clamps the index
			// itself before using it.
			set { imageIndex = value; }
		}
	}
}
