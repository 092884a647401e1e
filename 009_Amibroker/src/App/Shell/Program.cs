using System;
using System.Reflection;
using System.Windows.Forms;
using Configuration;
using core;

[assembly: AssemblyTitle("ProTrader 3")]
[assembly: AssemblyProduct("ProTrader 3")]
[assembly: AssemblyVersion("3.1.1105.0")]
[assembly: AssemblyFileVersion("3.1.1105.0")]

namespace App.Shell
{
	/// <summary>
	/// Точка входа программы.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			BaseApplication app = new BaseApplication();
			Core.Init();
			guicore.GuiCore.Init();
			Core.LoadCore();
			guicore.GuiCore.LoadCore();
			Core.LoadPlugins();
			app.LoadSettings();

			MainForm mainForm = new MainForm(app);
			Core.CompleteInit(app.MultiDataCache, mainForm);
			guicore.GuiCore.CompleteInit(app.MultiDataCache, mainForm);
			mainForm.ShowLoginAtStart = true;
			app.ApplicationStarted = true;
			Application.Run(mainForm);

			app.DisposeMultiApp(true, mainForm.CurrentSettings);
			guicore.GuiCore.Dispose();
			Core.Dispose();
		}
	}
}
