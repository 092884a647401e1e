using System;
using System.IO;
using core;
using core.connection;
using Xunit;

namespace ProTrader.Tests.Core
{
	[Collection("ResourceConverter")]
	public class ProgramSettingsTests
	{
		/// <summary>The settings editor edits a copy of the terminal settings and applies another copy on OK.</summary>
		[Fact]
		public void ACopyOfTheTerminalSettingsKeepsTheInformerAndPrintChoices()
		{
			SessionSettings session = new SessionSettings();
			session.FillInformer = false;
			session.PrintAlignColumnWidth = false;
			session.PrintPreviewBefore = false;

			SessionSettings applied = new SessionSettings();
			applied.Settings = (ICloneable)session.Settings.Clone();
			Assert.False(applied.FillInformer);
			Assert.False(applied.PrintAlignColumnWidth);
			Assert.False(applied.PrintPreviewBefore);
		}

		[Fact]
		public void ConnectionsAndTerminalSettingsComeBackFromProgramIni()
		{
			string ini = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "program.ini");
			global::core.Core.Init();
			global::core.Core.LoadCore();
			global::core.Core.LoadPlugins();
			try
			{
				BaseApplication first = new BaseApplication();
				Connection conn = new Connection(first.Settings);
				conn.Name = "Demo";
				conn.OrdersVendor = "JALMENEX";
				conn.OrdersServerURL = "127.0.0.1:9000";
				conn.OrdersUseLoginPwd = true;
				conn.Login = "ann";
				conn.Password = "secret";
				first.ConnectionList.Add(conn);
				first.ConnectionList.ActiveConnection.Add(conn);
				first.Settings.DefaultLots = 2;
				first.SaveIni(null);
				Assert.True(File.Exists(ini));

				BaseApplication second = new BaseApplication();
				second.LoadSettings();
				Connection loaded = second.ConnectionList["Demo"];
				Assert.NotNull(loaded);
				Assert.Equal("JALMENEX", loaded.OrdersVendor);
				Assert.Equal("127.0.0.1:9000", loaded.OrdersServerURL);
				Assert.Equal("ann", loaded.Login);
				Assert.Equal("secret", loaded.Password);
				Assert.Same(loaded, second.ConnectionList.ActiveConnection[0]);
				Assert.Equal(2, second.Settings.DefaultLots);
			}
			finally
			{
				global::core.Core.Dispose();
				File.Delete(ini);
			}
		}
	}
}
