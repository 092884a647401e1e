using System.Drawing;
using utils;
using Xunit;

namespace ProTrader.Tests.UtilsServices
{
	public class IconToImageConverterTests
	{
		[Fact]
		public void IconBecomesBitmap()
		{
			IconToImageConverter converter = new IconToImageConverter();
			Assert.True(converter.CanConvertFrom(typeof(Icon)));
			Bitmap image = (Bitmap)converter.ConvertFrom(SystemIcons.Information);
			Assert.Equal(SystemIcons.Information.Size, image.Size);
		}
	}
}
