using System;
using System.Drawing;
using System.IO;
using utils;
using Xunit;

namespace ProTrader.Tests.UtilsServices
{
	public class MailerTests
	{
		[Fact]
		public void MailWithPictureReachesTheSmtpServer()
		{
			string folder = Path.Combine(Path.GetTempPath(), "mailer-" + Guid.NewGuid().ToString("N"));
			SmtpServer.SmtpServer server = new SmtpServer.SmtpServer(0, folder);
			try
			{
				Mailer mailer = new Mailer("terminal@localhost", "127.0.0.1", server.Port, false, "", "", false, 10000, "*.png");
				string answer;
				using (Bitmap picture = new Bitmap(8, 8))
				{
					answer = mailer.Send("trader@localhost", "Chart", "EURUSD chart", picture);
				}
				Assert.Equal("The mail has been sent", answer);
				string mail = File.ReadAllText(Directory.GetFiles(folder, "*.eml")[0]);
				Assert.Contains("X-Envelope-To: trader@localhost", mail);
				Assert.Contains("Subject: Chart", mail);
				Assert.Contains("image/png", mail);
			}
			finally
			{
				server.Stop();
			}
		}
	}
}
