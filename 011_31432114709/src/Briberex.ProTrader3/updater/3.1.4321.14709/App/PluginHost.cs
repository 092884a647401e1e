using System.Threading;
using System.Windows.Forms;
using core;
using interfaces;
using utils;
using utils.resources;
namespace App
{
	class PluginHost
	{
		private IWorkSpace workSpace;
		private SessionSettings sessionSettings;
		private IDataCacheAccessControl dataCacheAccess;
		private static PluginHost instance;
		private core.interfaces.IPlugin plugin;
		private object syncRoot;
		private object downloadSync;
		private FileDownloader updateDownloader;
		private Thread downloadThread;
		private DownloadProgressForm progressForm;
		private int currentStep = -1;
		private FileDownloader notesDownloader;
		private Thread notesThread;
		internal PluginHost(object plugin)
		{
			instance = this;
			this.plugin = (core.interfaces.IPlugin)plugin;
		}
	}
}
