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

		private double listDouble;
		private int listInt;

		static ColorSwatchSettings()
		{
			ImageConverter converter = new ImageConverter();
			Images = new Bitmap[2];
			Images[0] = ChartDefaults.SetTransparentColor((Image)EmbeddedImageResources.LargeGifResource.GetImage(converter));

			Images[1] = ChartDefaults.SetTransparentColor((Image)EmbeddedImageResources.SmallGifResource.GetImage(converter));
		}

		private DateTime time = DateTime.MinValue;
	}
}
