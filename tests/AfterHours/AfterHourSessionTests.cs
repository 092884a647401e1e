using System;
using System.Reflection;
using System.Windows.Forms;
using core;
using core.interfaces;
using guicore.interfaces;
using interfaces;
using Moq;
using Xunit;

namespace ProTrader.Tests.AfterHours
{
	/// <summary>
	/// The after-hour session plug-in (004): its four actions through the plug-in.
	/// </summary>
	[Collection("ResourceConverter")]
	public class AfterHourSessionTests
	{
		private readonly BaseApplication app = new BaseApplication();
		private readonly Mock<IWorkSpace> workSpace = new Mock<IWorkSpace>();
		private readonly IPlugin session;

		public AfterHourSessionTests()
		{
			app.Settings.ConfirmOrderCreate = false;
			app.Settings.ConfirmOrderChange = false;
			app.Settings.ConfirmOpenPosition = false;
			session = (IPlugin) Activator.CreateInstance(Assembly.Load("DesktopAfterHourSession").GetType("plugin.Plugin"));
			session.Init(app.MultiDataCache, workSpace.Object);
		}

		[Fact]
		public void StartAsksToConfirmOrders()
		{
			Assert.True(session.DoAction(null, "AfterHourSessionOn", EventArgs.Empty).Processed);
			Assert.True(app.Settings.ConfirmOrderCreate);
			Assert.True(app.Settings.ConfirmOrderChange);
			Assert.True(app.Settings.ConfirmOpenPosition);
		}

		[Fact]
		public void EndGivesBackTheUsersSettings()
		{
			app.Settings.ConfirmOrderChange = true;
			session.DoAction(null, "AfterHourSessionOn", EventArgs.Empty);
			Assert.True(session.DoAction(null, "AfterHourSessionOff", EventArgs.Empty).Processed);
			Assert.False(app.Settings.ConfirmOrderCreate);
			Assert.True(app.Settings.ConfirmOrderChange);
			Assert.False(app.Settings.ConfirmOpenPosition);
		}

		[Fact]
		public void StatusTellsWhetherTheSessionRuns()
		{
			session.DoAction(null, "AfterHourSessionStatus", EventArgs.Empty);
			session.DoAction(null, "AfterHourSessionOn", EventArgs.Empty);
			session.DoAction(null, "AfterHourSessionStatus", EventArgs.Empty);
			workSpace.Verify(w => w.ShowMessage("Not running", It.IsAny<string>(), MessageBoxIcon.Information));
			workSpace.Verify(w => w.ShowMessage(It.Is<string>(s => s.StartsWith("Running since")), It.IsAny<string>(), MessageBoxIcon.Information));
		}

		[Fact]
		public void MenuOffersTheSessionCommands()
		{
			AskMenuArgs menu = new AskMenuArgs(MenuGroup.MainMenu);
			Assert.False(session.DoAction(null, "get_menu", menu).Processed);
			Assert.Equal(new[] { "AfterHourSessionOn", "AfterHourSessionOff", "AfterHourSessionStatus" },
				menu.Items.ConvertAll(item => ((UICommand) item).CommandId).ToArray());
		}
	}
}
