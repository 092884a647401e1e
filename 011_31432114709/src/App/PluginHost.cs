/*
 * Runs an update-checker plug-in whose public members are reached through the plugin's Plugin
 * class. A check downloads an UpdateInfo description from the configured URL on a background notes
 * thread and compares its version with the running product version. If the offered version is
 * newer, the info is kept in updateInfo and AboutForm opens on the workspace's thread. The kept
 * info enables the notes and download actions. Notes are fetched through the same single thread
 * slot. The update file downloads on its own thread into the app data folder, and closing the
 * progress form cancels the download.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using core;
using guicore.interfaces;
using interfaces;
using utils;
using utils.resources;
using utils.settings;
namespace App
{
	class PluginHost: ISettable
	{
		private IWorkSpace workSpace;
		private SessionSettings sessionSettings;
		private IDataCacheAccessControl dataCacheAccess;
		/// <summary>
		/// Set to the most recently constructed host.
		/// </summary>
		private static PluginHost instance;
		private core.interfaces.IPlugin plugin;
		/// <summary>
		/// syncRoot guards starting the notes thread and downloadSync guards starting the download
		/// thread, so a check and a download can run at the same time.
		/// </summary>
		private object syncRoot;
		private object downloadSync;
		private FileDownloader updateDownloader;
		private Thread downloadThread;
		private DownloadProgressForm progressForm;
		/// <summary>
		/// The step handed to the notes thread: 0 for a version check, 1 for a notes fetch, and -1
		/// before any start.
		/// </summary>
		private int currentStep = -1;
		private FileDownloader notesDownloader;
		private Thread notesThread;
		private UpdaterSettings updaterSettings = new UpdaterSettings();
		private UpdateInfo updateInfo;
		/// <summary>
		/// When true, a version check that finds no newer version, or that fails, shows no message.
		/// </summary>
		private bool quietCheck;
		internal PluginHost(object plugin)
		{
			instance = this;
			this.plugin = (core.interfaces.IPlugin)plugin;
			syncRoot = new object();
			downloadSync = new object();
			// the program loads its settings after it has created the plug-ins: the updater's settings come in through this ISettable
			if (BaseApplication.App != null)
			{
				BaseApplication.App.Settings.SettingsList.Add(this);
			}
		}
		#region Plug-in members
		internal string[] Locales
		{
			get
			{
				return new string[] { "en" };
			}
		}
		internal string[] GetAvailableStrings(string locale)
		{
			return new string[] { StringTable.ReadText842() };
		}
		/// <summary>
		/// The locale is ignored; only the single known string id yields a text, and any other id
		/// yields null.
		/// </summary>
		internal string GetString(string stringId, string locale)
		{
			if (stringId == StringTable.ReadText842())
			{
				return StringTable.ReadText302();
			}
			return null;
		}
		internal string[] AvailableResources
		{
			get
			{
				return new string[0];
			}
		}
		internal object GetResource(string stringId)
		{
			return null;
		}
		internal string[] AvailableEnabled
		{
			get
			{
				return new string[] { StringTable.ReadText842(), StringTable.ReadText1120(), StringTable.ReadText1192() };
			}
		}
		internal BoolState GetEnabled(string stringId)
		{
			if (stringId == StringTable.ReadText842())
			{
				// The check command is enabled only while no notes thread is alive, matching
				// StartNotesThread, which drops a second start.
				return (notesThread == null || !notesThread.IsAlive) ? BoolState.True : BoolState.False;
			}
			if (stringId == StringTable.ReadText1120() || stringId == StringTable.ReadText1192())
			{
				// Notes and download need an update that a check has already found.
				return updateInfo != null ? BoolState.True : BoolState.False;
			}
			return BoolState.Undefined;
		}
		internal string[] AvailableActions
		{
			get
			{
				return new string[] { "get_menu", StringTable.ReadText842(), StringTable.ReadText1120(), StringTable.ReadText1192() };
			}
		}
		internal ActionResult DoAction(string actionId, EventArgs args)
		{
			AskMenuArgs menuArgs = args as AskMenuArgs;
			// The menu request adds the check command to the Help group at order 900 and still
			// reports Unprocessed.
			if (actionId == "get_menu" && menuArgs != null)
			{
				if (menuArgs.MenuGroup == MenuGroup.Help)
				{
					menuArgs.Items.Add(new UICommand(StringTable.ReadText842(), null, plugin, StringTable.ReadText842(), 900));
				}
				return ActionResult.Unprocessed;
			}
			if (actionId == StringTable.ReadText842())
			{
				CheckForUpdates(false);
				return new ActionResult(true);
			}
			// Without update info, the notes and download actions fall through to Unprocessed.
			if (actionId == StringTable.ReadText1120() && updateInfo != null)
			{
				FetchNotes();
				return new ActionResult(true);
			}
			if (actionId == StringTable.ReadText1192() && updateInfo != null)
			{
				DownloadUpdate();
				return new ActionResult(true);
			}
			return ActionResult.Unprocessed;
		}
		internal int Priority
		{
			get
			{
				return 0;
			}
		}
		internal string PluginDescription
		{
			get
			{
				return StringTable.ReadText996();
			}
		}
		internal IWorkSpace WorkSpace
		{
			get
			{
				return workSpace;
			}
		}
		internal SessionSettings Settings
		{
			get
			{
				return sessionSettings;
			}
		}
		internal IDataCacheAccessControl ControlPoint
		{
			get
			{
				return dataCacheAccess;
			}
		}
		internal bool Init(IDataCacheAccessControl controlPoint, IWorkSpace workSpace)
		{
			dataCacheAccess = controlPoint;
			sessionSettings = controlPoint.Settings;
			this.workSpace = workSpace;
			// Registers once per session settings list, so repeated Init calls add no duplicates.
			if (!sessionSettings.SettingsList.Contains(this))
			{
				sessionSettings.SettingsList.Add(this);
			}
			if (sessionSettings.CheckForUpdates)
			{
				// The check made at start is quiet.
				CheckForUpdates(true);
			}
			return true;
		}
		internal Type[] SettingTypes
		{
			get
			{
				return new Type[] { typeof(UpdaterSettings), typeof(UpdateInfo), typeof(ReleaseVersion) };
			}
		}
		internal void Dispose()
		{
			// Cancels any running downloads; both threads are background threads, so they do not
			// keep the process alive.
			if (notesDownloader != null)
			{
				notesDownloader.Cancel();
			}
			if (updateDownloader != null)
			{
				updateDownloader.Cancel();
			}
		}
		#endregion
		#region ISettable
		ICloneable ISettable.Settings
		{
			get
			{
				// Hands out a copy, so changes reach the host only through the setter.
				return (ICloneable)updaterSettings.Clone();
			}
			set
			{
				// The cast throws for other types; CheckSettings lets a caller test the object
				// first.
				updaterSettings = (UpdaterSettings)value;
			}
		}
		bool ISettable.CheckSettings(ICloneable settings)
		{
			return settings is UpdaterSettings;
		}
		#endregion
		#region Check and notes
		/// <summary>
		/// Fetches the update description on the notes thread; quiet (the check at start) says nothing unless an update is found.
		/// </summary>
		private void CheckForUpdates(bool quiet)
		{
			StartNotesThread(0, updaterSettings.UpdateUrl, quiet);
		}
		private void FetchNotes()
		{
			// A relative notes path is resolved against the update URL, and an absolute one
			// replaces it.
			StartNotesThread(1, new Uri(new Uri(updaterSettings.UpdateUrl), updateInfo.getNotesUrl()).ToString(), false);
		}
		private void StartNotesThread(int step, string url, bool quiet)
		{
			lock (syncRoot)
			{
				// A request made while a notes thread is alive is dropped, not queued, so asking
				// for notes during a check does nothing.
				if (notesThread != null && notesThread.IsAlive)
				{
					return;
				}
				// The step and the quiet flag are set under the lock before the thread starts, so
				// the new thread sees them.
				currentStep = step;
				quietCheck = quiet;
				notesDownloader = new FileDownloader(url, null);
				notesThread = new Thread(new ThreadStart(NotesThreadProc));
				notesThread.IsBackground = true;
				notesThread.Start();
			}
		}
		private void NotesThreadProc()
		{
			// The step is copied at once, while quietCheck is read directly later on.
			int step = currentStep;
			try
			{
				notesDownloader.Download();
				// A failed download or deserialization jumps to the catch, where step decides the
				// message.
				UpdateInfo info = (UpdateInfo)new Serializer().Deserialize(new MemoryStream(notesDownloader.Data), typeof(UpdateInfo));
				if (step == 0)
				{
					ReleaseVersion running = new ReleaseVersion(new Version(Application.ProductVersion));
					// CompareTo above 0 means the offered version is newer; an equal or older
					// version only reports that the program is up to date, and only when not
					// quiet.
					if (info.getVersion().CompareTo(running) > 0)
					{
						// updateInfo is set on this thread before ShowUpdate is marshalled to the
						// workspace thread, which reads it.
						updateInfo = info;
						workSpace.Invoke(new MethodInvoker(ShowUpdate), new object[0]);
					}
					else if (!quietCheck)
					{
						workSpace.ShowMessage(String.Format(ResourceConverter.GetString(StringTable.ReadText342()), running), ResourceConverter.GetString(StringTable.ReadText1048()), MessageBoxIcon.Information);
					}
				}
				else
				{
					// Only the locales and notes are copied into the stored info; its version and
					// URLs stay as they are.
					updateInfo.setLocales(info.GetLocales());
					updateInfo.setNotes(info.GetNotes());
					workSpace.Invoke(new MethodInvoker(ShowNotes), new object[0]);
				}
			}
			catch (Exception ex)
			{
				// A failed notes fetch is always reported, while a failed check is reported only
				// when not quiet.
				if (step == 1)
				{
					workSpace.ShowMessage(ex.Message, ResourceConverter.GetString(StringTable.ReadText804()), MessageBoxIcon.Error);
				}
				else if (!quietCheck)
				{
					workSpace.ShowMessage(String.Format(ResourceConverter.GetString(StringTable.ReadText510()), ex.Message), ResourceConverter.GetString(StringTable.ReadText406()), MessageBoxIcon.Error);
				}
			}
		}
		private void ShowUpdate()
		{
			new AboutForm(workSpace, updateInfo).Show();
		}
		private void ShowNotes()
		{
			new NotesForm(workSpace, updateInfo).Show();
		}
		#endregion
		#region Download
		/// <summary>
		/// Downloads the offered update into the program's data folder on the download thread, with the progress form.
		/// </summary>
		private void DownloadUpdate()
		{
			lock (downloadSync)
			{
				// A second download request while one is running is ignored.
				if (downloadThread != null && downloadThread.IsAlive)
				{
					return;
				}
				Uri url = new Uri(new Uri(updaterSettings.UpdateUrl), updateInfo.getDownloadUrl());
				string folder = Path.Combine(Utils.GetAppDataDir(), StringTable.ReadText912());
				// CreateDirectory does nothing if the folder already exists.
				Directory.CreateDirectory(folder);
				string name = updateInfo.getFileName();
				// Without a file name in the info, the last segment of the URL path is used; for
				// example, a path ending in "/files/setup.exe" saves as "setup.exe".
				updateDownloader = new FileDownloader(url.ToString(), Path.Combine(folder, String.IsNullOrEmpty(name) ? Path.GetFileName(url.LocalPath) : name));
				progressForm = new DownloadProgressForm(workSpace, updateInfo);
				// The handlers are attached before the thread starts, so no progress event is
				// lost.
				progressForm.ProgressClosed += new EventHandler(ProgressForm_Closed);
				updateDownloader.ProgressChanged += new DownloadProgressHandler(progressForm.SetProgress);
				progressForm.Show();
				downloadThread = new Thread(new ThreadStart(DownloadThreadProc));
				downloadThread.IsBackground = true;
				downloadThread.Start();
			}
		}
		private void DownloadThreadProc()
		{
			FileDownloader downloader = updateDownloader;
			try
			{
				downloader.Download();
				// A cancelled download is neither marked as downloaded nor reported.
				if (!downloader.Cancelled)
				{
					updateInfo.setDownloaded(true);
					workSpace.ShowMessage(String.Format(ResourceConverter.GetString(StringTable.ReadText218()), downloader.FileName), ResourceConverter.GetString(StringTable.ReadText954()), MessageBoxIcon.Information);
				}
			}
			catch (Exception ex)
			{
				workSpace.ShowMessage(String.Format(ResourceConverter.GetString(StringTable.ReadText760()), ex.Message), ResourceConverter.GetString(StringTable.ReadText0()), MessageBoxIcon.Error);
			}
			// Runs in every outcome, after the catch, and closes the form on the workspace thread.
			workSpace.Invoke(new MethodInvoker(CloseProgressForm), new object[0]);
		}
		private void CloseProgressForm()
		{
			if (progressForm != null)
			{
				// Unsubscribing before Close keeps this programmatic close from being handled as a
				// user cancel.
				progressForm.ProgressClosed -= new EventHandler(ProgressForm_Closed);
				progressForm.Close();
				progressForm = null;
			}
		}
		/// <summary>
		/// The user closed the progress form (or pressed its cancel button) while downloading: the download stops.
		/// </summary>
		private void ProgressForm_Closed(object sender, EventArgs e)
		{
			// Clearing the reference makes a later CloseProgressForm do nothing.
			progressForm = null;
			if (updateDownloader != null)
			{
				updateDownloader.Cancel();
			}
		}
		#endregion
	}
}
