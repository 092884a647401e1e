using System.Drawing;
using System.IO;
using System.Text;
using utils.settings;
using Xunit;

namespace ProTrader.Tests.Utils
{
	[ClassConverter("tcs", typeof(ConnectionSettings))]
	public class ConnectionSettings
	{
		private int port;
		private string password;
		private Color color;

		[XmlValueCoverter("p1", typeof(int), 1)]
		public int getPort() { return port; }
		[XmlValueCoverter("p1", typeof(int), 2)]
		public void setPort(int value) { port = value; }

		[PasswordConverter("p2", 1)]
		public string getPassword() { return password; }
		[PasswordConverter("p2", 2)]
		public void setPassword(string value) { password = value; }

		[ColorConverter("p3", 1)]
		public Color getColor() { return color; }
		[ColorConverter("p3", 2)]
		public void setColor(Color value) { color = value; }
	}

	[ClassConverter("tps", typeof(PanelSettings))]
	public class PanelSettings
	{
		public string Title { get; set; }
		public double Width { get; set; }
		public ContentAlignment Align { get; set; }
		public ConnectionSettings Connection { get; set; }
	}

	public class SettingsSerializerTests
	{
		private static T RoundTrip<T>(T value, ConfigFormat format, out string text)
		{
			Serializer serializer = new Serializer();
			MemoryStream stream = new MemoryStream();
			Assert.True(serializer.Serialize(stream, value, format));
			text = Encoding.UTF8.GetString(stream.ToArray());
			stream.Position = 0;
			return (T)serializer.Deserialize(stream, typeof(T));
		}

		[Fact]
		public void ClassConverterObjectWrittenToXmlReadsBackEqual()
		{
			ConnectionSettings settings = new ConnectionSettings();
			settings.setPort(8080);
			settings.setPassword("secret");
			settings.setColor(Color.FromArgb(255, 10, 20, 30));

			string xml;
			ConnectionSettings read = RoundTrip(settings, ConfigFormat.Xml, out xml);

			Assert.StartsWith("<?xml", xml);
			Assert.DoesNotContain("secret", xml);
			Assert.Equal(8080, read.getPort());
			Assert.Equal("secret", read.getPassword());
			Assert.Equal(settings.getColor().ToArgb(), read.getColor().ToArgb());
		}

		[Fact]
		public void ClassWithoutMarkedMethodsIsStoredByItsPropertiesInBothFormats()
		{
			PanelSettings settings = new PanelSettings();
			settings.Title = "Quotes";
			settings.Width = 120.5;
			settings.Align = ContentAlignment.BottomRight;
			settings.Connection = new ConnectionSettings();
			settings.Connection.setPort(25);

			foreach (ConfigFormat format in new ConfigFormat[] { ConfigFormat.Xml, ConfigFormat.Binary })
			{
				string text;
				PanelSettings read = RoundTrip(settings, format, out text);
				Assert.Equal("Quotes", read.Title);
				Assert.Equal(120.5, read.Width);
				Assert.Equal(ContentAlignment.BottomRight, read.Align);
				Assert.Equal(25, read.Connection.getPort());
			}
		}
	}
}
