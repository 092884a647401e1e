extern alias updater;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Configuration;
using core;
using guicore.controls.element;
using interfaces;
using utils.resources;
using Xunit;

namespace ProTrader.Tests.Updater
{
	/// <summary>
	/// The updater plug-in (011) in the main window, against the update server stand-in on loopback.
	/// </summary>
	[Collection("ResourceConverter")]
	public class UpdaterTests : IDisposable
	{
		private readonly string folder = Path.Combine(Path.GetTempPath(), "updater-test-" + Guid.NewGuid().ToString("N"));
		private readonly UpdateServer.UpdateServer server;
		private readonly BaseApplication app;
		private readonly MainForm form;

		public UpdaterTests()
		{
			Directory.CreateDirectory(folder);
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			server = new UpdateServer.UpdateServer(port, folder);

			// as the program starts: the plug-ins, then their settings from program.ini, then the main window
			global::core.Core.Init();
			app = new BaseApplication();
			app.Settings.CheckForUpdates = false;
			ResourceConverter.LoadPlugin(typeof(global::guicore.GuiCore).Assembly);
			global::guicore.GuiCore.Init();
			global::guicore.GuiCore.LoadCore();
			ResourceConverter.LoadPlugin(new updater::plugin.Plugin());
			app.Settings.SetAdditional(new updater::App.UpdaterSettings { UpdateUrl = "http://127.0.0.1:" + port + "/update.xml" });
			app.Settings.Locale = "en";
			form = new MainForm(app);
			global::core.Core.CompleteInit(app.MultiDataCache, form);
			global::guicore.GuiCore.CompleteInit(app.MultiDataCache, form);
			form.FillAll();
		}

		public void Dispose()
		{
			server.Stop();
			foreach (Form open in new List<Form>(form.OwnedForms))
			{
				open.Dispose();
			}
			form.Dispose();
			global::core.Core.Dispose();
			Directory.Delete(folder, true);
		}

		/// <summary>
		/// Serves an update description of the running version plus the given build, with its notes and file.
		/// </summary>
		private void ServeVersion(int buildsAhead)
		{
			Version running = new Version(Application.ProductVersion);
			File.WriteAllText(Path.Combine(folder, "update.xml"), "<?xml version=\"1.0\"?><config xmlns=\"\"><property DisplayKey=\"UpdateVersion\">"
				+ "<property DisplayKey=\"version\"><property DisplayKey=\"major\" Value=\"" + running.Major + "\" /><property DisplayKey=\"minor\" Value=\""
				+ running.Minor + "\" /><property DisplayKey=\"build\" Value=\"" + (running.Build + buildsAhead) + "\" /></property>"
				+ "<property DisplayKey=\"notesUrl\" Value=\"notes.xml\" /><property DisplayKey=\"downloadUrl\" Value=\"files/setup.bin\" />"
				+ "<property DisplayKey=\"fileName\" Value=\"updater-test-setup.bin\" /></property></config>");
			File.WriteAllText(Path.Combine(folder, "notes.xml"), "<?xml version=\"1.0\"?><config xmlns=\"\"><property DisplayKey=\"UpdateVersion\">"
				+ "<property DisplayKey=\"locales\"><property DisplayKey=\"locales\" Value=\"en\" /></property>"
				+ "<property DisplayKey=\"notes\"><property DisplayKey=\"notes\" Value=\"Faster charts.\" /></property></property></config>");
			Directory.CreateDirectory(Path.Combine(folder, "files"));
			File.WriteAllText(Path.Combine(folder, "files", "setup.bin"), "new version");
		}

		private static void Until(Func<bool> done)
		{
			for (DateTime end = DateTime.UtcNow.AddSeconds(20); !done(); System.Threading.Thread.Sleep(20))
			{
				Assert.True(DateTime.UtcNow < end, "timed out");
				Application.DoEvents();
			}
		}

		private Form Window(string type)
		{
			Form found = null;
			Until(() => (found = new List<Form>(form.OwnedForms).Find(f => f.GetType().Name == type && !f.IsDisposed)) != null);
			return found;
		}

		private static void Press(Form window, string button)
		{
			((Button)window.Controls.Find(button, true)[0]).PerformClick();
		}

		// runs the action (a menu item or a button) and returns the text of the message box it ends with (which is closed)
		private string Message(Action action)
		{
			string shown = null;
			using (Timer timer = new Timer())
			{
				timer.Interval = 50;
				timer.Tick += delegate
				{
					foreach (Form open in Application.OpenForms)
					{
						if (open is AdvancedMessageBox)
						{
							foreach (Control control in open.Controls)
							{
								shown += control is Label ? control.Text : "";
							}
							open.Close();
							return;
						}
					}
				};
				timer.Start();
				action();
				Until(() => shown != null);
			}
			return shown;
		}

		// Help > Check for updates...
		private void CheckForUpdates()
		{
			ToolStripMenuItem help = ((IWorkSpace)form).GetMenuItem(MenuGroup.Help);
			foreach (ToolStripItem item in help.DropDownItems)
			{
				if (item.Text == "Check for updates...")
				{
					item.PerformClick();
				}
			}
		}

		[Fact]
		public void NewerVersionIsShownWithItsNotesAndDownloadedIntoTheDataFolder()
		{
			ServeVersion(1);
			CheckForUpdates();
			Form about = Window("AboutForm");
			Assert.StartsWith("New version released:", about.Controls.Find("infoLabel", true)[0].Text);
			Assert.EndsWith(" build " + (new Version(Application.ProductVersion).Build + 1) + ".", about.Controls.Find("infoLabel", true)[0].Text);
			Press(about, "actionButton");
			Form notes = Window("NotesForm");
			Assert.Equal("Faster charts.", notes.Controls.Find("notesTextBox", true)[0].Text);

			string saved = Message(() => Press(notes, "acceptButton"));
			string file = saved.Substring(saved.IndexOf(Path.DirectorySeparatorChar));
			try
			{
				Assert.Equal(Path.Combine(global::utils.Utils.GetAppDataDir(), "ProTrader", "updater-test-setup.bin"), file);
				Assert.Equal("new version", File.ReadAllText(file));
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void SameVersionSaysNoUpdate()
		{
			ServeVersion(0);
			Assert.StartsWith("You have the latest version", Message(CheckForUpdates));
		}

		[Fact]
		public void StoppedServerIsReportedNotThrown()
		{
			ServeVersion(1);
			server.Stop();
			Assert.StartsWith("Update check failed", Message(CheckForUpdates));
		}
	}
}
