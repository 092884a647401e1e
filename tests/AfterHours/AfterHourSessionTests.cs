extern alias afterhours;

using System;
using System.Windows.Forms;
using Configuration;
using core;
using guicore.controls.element;
using interfaces;
using utils.resources;
using Xunit;

namespace ProTrader.Tests.AfterHours
{
	/// <summary>
	/// The after-hour session plug-in (004) in the program: its View menu items in the main window run its actions.
	/// </summary>
	[Collection("ResourceConverter")]
	public class AfterHourSessionTests : IDisposable
	{
		private readonly BaseApplication app;
		private readonly MainForm form;

		public AfterHourSessionTests()
		{
			global::core.Core.Init();
			app = new BaseApplication();
			app.Settings.ConfirmOrderCreate = false;
			app.Settings.ConfirmOrderChange = true;
			app.Settings.ConfirmOpenPosition = false;
			ResourceConverter.LoadPlugin(typeof(global::guicore.GuiCore).Assembly);
			global::guicore.GuiCore.Init();
			global::guicore.GuiCore.LoadCore();
			ResourceConverter.LoadPlugin(new afterhours::plugin.Plugin());
			form = new MainForm(app);
			global::core.Core.CompleteInit(app.MultiDataCache, form);
			global::guicore.GuiCore.CompleteInit(app.MultiDataCache, form);
			form.FillAll();
		}

		public void Dispose()
		{
			form.Dispose();
			global::core.Core.Dispose();
		}

		// opens the View menu as the user does and clicks the item
		private void Click(string text)
		{
			ToolStripMenuItem view = ((IWorkSpace)form).GetMenuItem(MenuGroup.View);
			view.ShowDropDown();
			foreach (ToolStripItem item in view.DropDownItems)
			{
				if (item.Text == text)
				{
					item.PerformClick();
				}
			}
			view.HideDropDown();
		}

		// the text of the message box the click opens (it is closed)
		private string Message(string text)
		{
			string shown = null;
			int ticks = 0;
			using (Timer timer = new Timer())
			{
				timer.Interval = 50;
				timer.Tick += delegate
				{
					ticks++;
					foreach (Form open in Application.OpenForms)
					{
						if (open is AdvancedMessageBox)
						{
							foreach (Control control in open.Controls)
							{
								shown += control is Label ? open.Text + ": " + control.Text : "";
							}
							open.Close();
							return;
						}
					}
				};
				// a quit that Mono posts to the first thread with a window when another thread's message loop ends (the DDE client's
				// in the Excel export test) is taken here, before it would end the box's modal loop at once
				Application.DoEvents();
				timer.Start();
				Click(text);
				// the main window shows the box from its own timer: waits 200 of this timer's ticks, which don't pass while
				// the program is busy (a cold start's loading), rather than a time on the clock
				while (shown == null && ticks < 200)
				{
					Application.DoEvents();
				}
			}
			return shown;
		}

		[Fact]
		public void StartAsksToConfirmOrdersAndEndGivesBackTheUsersSettings()
		{
			Click("Start after-hour session");
			Assert.True(app.Settings.ConfirmOrderCreate && app.Settings.ConfirmOrderChange && app.Settings.ConfirmOpenPosition);
			Click("End after-hour session");
			Assert.False(app.Settings.ConfirmOrderCreate);
			Assert.True(app.Settings.ConfirmOrderChange);
			Assert.False(app.Settings.ConfirmOpenPosition);
		}

		[Fact]
		public void ClosingTheProgramEndsTheSessionBeforeTheSettingsAreSaved()
		{
			Click("Start after-hour session");
			form.Show();
			form.Close();
			Assert.False(app.Settings.ConfirmOrderCreate);
		}

		[Fact]
		public void StatusTellsWhetherTheSessionRuns()
		{
			Assert.Equal("After-hour session: Not running", Message("After-hour session status"));
			Click("Start after-hour session");
			Assert.StartsWith("After-hour session: Running since ", Message("After-hour session status"));
		}
	}
}
