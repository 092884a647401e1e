extern alias updater;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using core;
using core.interfaces;
using interfaces;
using Moq;
using Xunit;

namespace ProTrader.Tests.Updater
{
	/// <summary>
	/// The updater plug-in against the update server stand-in on loopback.
	/// </summary>
	[Collection("ResourceConverter")]
	public class UpdaterTests : IDisposable
	{
		private readonly string folder = Path.Combine(Path.GetTempPath(), "updater-test-" + Guid.NewGuid().ToString("N"));
		private readonly int port;
		private readonly UpdateServer.UpdateServer server;
		private readonly BlockingCollection<Action> uiCalls = new BlockingCollection<Action>();
		private readonly BlockingCollection<Tuple<string, MessageBoxIcon>> messages = new BlockingCollection<Tuple<string, MessageBoxIcon>>();
		private readonly List<Form> forms = new List<Form>();
		private readonly IPlugin updater;

		public UpdaterTests()
		{
			Directory.CreateDirectory(folder);
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			port = ((IPEndPoint) probe.LocalEndpoint).Port;
			probe.Stop();
			server = new UpdateServer.UpdateServer(port, folder);

			BaseApplication app = new BaseApplication();
			app.Settings.CheckForUpdates = false;
			Mock<IWorkSpace> workSpace = new Mock<IWorkSpace>();
			workSpace.Setup(w => w.Settings).Returns(app.Settings);
			workSpace.Setup(w => w.Invoke(It.IsAny<Delegate>(), It.IsAny<object[]>()))
				.Callback<Delegate, object[]>((method, args) => uiCalls.Add(() => method.DynamicInvoke(args)));
			workSpace.Setup(w => w.ShowMessage(It.IsAny<string>(), It.IsAny<string>(), It.IsAny<MessageBoxIcon>()))
				.Callback<string, string, MessageBoxIcon>((text, caption, icon) => messages.Add(Tuple.Create(text, icon)));
			workSpace.Setup(w => w.AddForm(It.IsAny<ILocalizable>())).Callback<ILocalizable>(f => forms.Add((Form) f));
			workSpace.Setup(w => w.AddTipForm(It.IsAny<ILocalizable>(), It.IsAny<WorkSpaceCorner>()))
				.Callback<ILocalizable, WorkSpaceCorner>((f, corner) => forms.Add((Form) f));

			// as the program's loader does: the assembly's IPlugin type, then its settings from program.ini, then Init
			updater = (IPlugin) Activator.CreateInstance(Assembly.Load("Updater").GetType("plugin.Plugin"));
			app.Settings.SetAdditional(new updater::App.UpdaterSettings { UpdateUrl = "http://127.0.0.1:" + port + "/update.xml" });
			updater.Init(app.MultiDataCache, workSpace.Object);
		}

		public void Dispose()
		{
			server.Stop();
			foreach (Form form in forms)
			{
				form.Dispose();
			}
			updater.Dispose();
			Directory.Delete(folder, true);
		}

		/// <summary>
		/// Serves an update description of the running version plus the given build.
		/// </summary>
		private void ServeVersion(int buildsAhead)
		{
			Version running = new Version(Application.ProductVersion);
			File.WriteAllText(Path.Combine(folder, "update.xml"), "<?xml version=\"1.0\"?><config xmlns=\"\"><property DisplayKey=\"UpdateVersion\">"
				+ "<property DisplayKey=\"version\"><property DisplayKey=\"major\" Value=\"" + running.Major + "\" /><property DisplayKey=\"minor\" Value=\""
				+ running.Minor + "\" /><property DisplayKey=\"build\" Value=\"" + (running.Build + buildsAhead) + "\" /></property>"
				+ "<property DisplayKey=\"downloadUrl\" Value=\"files/setup.bin\" /><property DisplayKey=\"fileName\" Value=\"updater-test-setup.bin\" />"
				+ "</property></config>");
		}

		private Tuple<string, MessageBoxIcon> NextMessage()
		{
			Tuple<string, MessageBoxIcon> message;
			Assert.True(messages.TryTake(out message, 20000), "no message");
			return message;
		}

		private void RunNextUiCall()
		{
			Action call;
			Assert.True(uiCalls.TryTake(out call, 20000), "nothing handed to the UI thread");
			call();
		}

		[Fact]
		public void NewerVersionIsOfferedAndDownloadSavesTheFile()
		{
			ServeVersion(1);
			Directory.CreateDirectory(Path.Combine(folder, "files"));
			File.WriteAllText(Path.Combine(folder, "files", "setup.bin"), "new version");

			Assert.True(updater.DoAction(null, "update_check", EventArgs.Empty).Processed);
			RunNextUiCall();
			Assert.Contains(forms, f => f.GetType().Name == "AboutForm");

			Assert.True(updater.DoAction(null, "update_fetch", EventArgs.Empty).Processed);
			Assert.Contains(forms, f => f.GetType().Name == "DownloadProgressForm");
			Tuple<string, MessageBoxIcon> saved = NextMessage();
			Assert.Equal(MessageBoxIcon.Information, saved.Item2);
			string file = saved.Item1.Substring(saved.Item1.IndexOf(Path.DirectorySeparatorChar));
			try
			{
				Assert.EndsWith("updater-test-setup.bin", file);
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
			updater.DoAction(null, "update_check", EventArgs.Empty);
			Tuple<string, MessageBoxIcon> message = NextMessage();
			Assert.Equal(MessageBoxIcon.Information, message.Item2);
			Assert.Contains("latest version", message.Item1);
			Assert.Equal(0, uiCalls.Count);
		}

		[Fact]
		public void StoppedServerIsReportedNotThrown()
		{
			ServeVersion(1);
			server.Stop();
			updater.DoAction(null, "update_check", EventArgs.Empty);
			Tuple<string, MessageBoxIcon> message = NextMessage();
			Assert.Equal(MessageBoxIcon.Error, message.Item2);
			Assert.StartsWith("Update check failed", message.Item1);
		}
	}
}
