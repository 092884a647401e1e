/*
 * Wires a session together. The constructor builds session settings, a connection list and a multi
 * data cache. It routes the cache's subscribe, unsubscribe, instrument and history requests to the
 * connection found by the cache's vendor name, and feeds connection messages and quotes back into
 * the cache. Settings move through SettingsSnapshot, which LoadSettings fills from the program
 * config and SaveIni writes back. DisposeMultiApp tears the session down, and the static App
 * points at the most recently constructed instance.
 */
using System;
using System.Collections.Generic;
using utils.settings;
using utils.resources;
using g = global::utils;

using interfaces;
using core.connection;
using core.data;
using core.interfaces;

using App.Settings;
using States;

#pragma warning disable 1591

namespace core
{
	public class BaseApplication
	{
		public SessionSettings Settings
		{
			get
			{
				return settings;
			}
		}
		public void LoadSettings()
		{
			// The loaded snapshot is kept for MainSettings and as SaveIni's fallback, then
			// assigned to SettingsSnapshot so that its setter applies it to the live settings and
			// checks the locale.
			mainSettings = programConfig.Load();
			SettingsSnapshot = mainSettings;
		}
		private void CacheAskForHistory(BaseDataCache cache, List<GetHistoryArgs> list)
		{
			// When the vendor lookup yields no connection, the request is dropped without error,
			// and the other Cache handlers do the same; history also needs the connection's order
			// stream.
			Connection connection = this.connectionList[cache.VendorName];
			ISingleStream stream = (connection != null) ? connection.OrderStream : null;
			if (stream != null)
			{
				stream.GetHistory(cache, list);
			}
		}
		private void CacheUnsubscribe(BaseDataCache cache, List<SubscribeArgs> list)
		{
			Connection connection = this.connectionList[cache.VendorName];
			if (connection != null)
			{
				connection.Unsubscribe(cache, list);
			}
		}
		private void CacheSubscribe(BaseDataCache cache, List<SubscribeArgs> list)
		{
			Connection connection = this.connectionList[cache.VendorName];
			if (connection != null)
			{
				connection.Subscribe(cache, list);
			}
		}
		private void CacheAskForInstrument(BaseDataCache cache, InstrumentArgs instrument)
		{
			Connection connection = this.connectionList[cache.VendorName];
			if (connection != null)
			{
				connection.AskForInstrument(cache, instrument);
			}
		}
		public bool ApplicationStarted
		{
			get
			{
				return applicationStarted;
			}
			set
			{
				applicationStarted = value;
			}
		}
		private void CacheOnDisconnect(object sender, EventArgs e)
		{
			// Sounds stay muted until ApplicationStarted is set, so connections made during
			// startup play nothing.
			if (applicationStarted)
			{
				settings.ReportSoundType.PlayDisconnect();
			}
		}
		private void CacheOnConnect(object sender, EventArgs e)
		{
			if (applicationStarted)
			{
				settings.ReportSoundType.PlayConnect();
			}
		}
		private void CacheEventHistory(BaseDataCache dataCache, Event siteEvent)
		{
			if (applicationStarted)
			{
				// Example: an event flagged OldEvent, or one arriving before the cache is loaded,
				// plays nothing; only a new event with a report on a loaded cache plays that
				// report's sound.
				if (dataCache.Loaded && ((siteEvent.Report != null) && (siteEvent.OldEvent == false)))
				{
					settings.ReportSoundType.PlayReportSound(siteEvent.Report.ReportId);
				}
			}
		}
		#region Save settings
		public void SaveIni(ICloneable mainSettings)
		{
			// The snapshot is rebuilt from the live settings. The argument is added to it when
			// given; otherwise the main settings from the last load are added, and with neither it
			// is saved without them.
			SettingsSnapshot loader = this.SettingsSnapshot;
			if (mainSettings != null)
			{
				loader.Put(mainSettings);
			}
			else if (this.mainSettings != null)
			{
				loader.Put(this.mainSettings.GetMainSettings());
			}
			programConfig.Save(loader, ConfigFormat.Default);
		}
		public void DisposeMultiApp(bool saveIni, ICloneable mainSettings)
		{
			// Active caches are refreshed and settings saved while connections and the cache are
			// still alive; after that, core, connections, cache and settings are disposed in that
			// order.
			cache.RefreshActiveCaches();
			if (saveIni)
			{
				SaveIni(mainSettings);
			}
			Core.Dispose();
			connectionList.Dispose();
			cache.Dispose();
			settings.Dispose();
		}
		#endregion
		protected static BaseApplication FApp;
		public static BaseApplication App
		{
			get
			{
				return FApp;
			}
			set
			{
				FApp = value;
			}
		}
		public BaseApplication()
		{
			FApp = this;
			settings = new SessionSettings();
			// Construction order matters: the connection list needs the settings, and the cache
			// needs both.
			connectionList = new ConnectionList(settings);

			connectionList.OnConnect += new EventHandler(CacheOnConnect);
			connectionList.OnDisconnect += new EventHandler(CacheOnDisconnect);
			cache = new MultiDataCache(settings, connectionList);
			cache.OnUnsubscribeEvent += new SubsribeDelegate(CacheUnsubscribe);
			cache.OnSubscribeEvent += new SubsribeDelegate(CacheSubscribe);
			cache.OnAskForInstrumentEvent += new InstrumentDelegate(CacheAskForInstrument);
			cache.OnHistoryReloadEvent += new HistoryReloadDelegate(CacheAskForHistory);
			cache.OnAddEventHistoryEvent += new EventDelegate(CacheEventHistory);
			connectionList.OnMessage += new NewMessageDelegate(cache.RouteMessage);
			connectionList.OnQuote += new NewMessageDelegate(cache.RouteQuote);
		}
		public MultiDataCache MultiDataCache
		{
			get
			{
				return cache;
			}
		}
		public ConnectionList ConnectionList
		{
			get
			{
				return connectionList;
			}
		}
		public bool CheckSettings(ICloneable settings)
		{
			// Only the runtime type is checked, not the contents.
			return settings is SettingsSnapshot;
		}
		public ICloneable MainSettings
		{
			get
			{
				if (mainSettings == null)
				{
					return null;
				}
				return mainSettings.GetMainSettings();
			}
		}
		
		#region Internal implemetation
		
		internal SettingsSnapshot SettingsSnapshot
		{
			get
			{
				// Each read builds a new snapshot, so editing it changes nothing until it is
				// assigned back; settable entries whose Settings is null are left out.
				SettingsSnapshot iniLoader = new SettingsSnapshot();
				iniLoader.Put((TerminalSettings)Settings.Settings);
				iniLoader.Put((ConnectionSettings)this.ConnectionList.Settings);
				List<object> list = new List<object>();
				object loadingObject;
				foreach (ISettable iset in Settings.SettingsList)
				{
					loadingObject = iset.Settings;
					if (loadingObject != null)
					{
						list.Add(loadingObject);
					}
				}
				iniLoader.Put(list.ToArray());
				return iniLoader;
			}
			set
			{
				SettingsSnapshot option = value;
				if (option != null)
				{
					Settings.Settings = option.GetTerminalSettings();
					if (option.GetAdditional() != null)
					{
						foreach (object obj in option.GetAdditional())
						{
							// Objects that are not ICloneable reach SetAdditional as null.
							Settings.SetAdditional(obj as ICloneable);
						}
					}
					ConnectionList.Settings = option.GetConnectionSettings();
				}
				// A locale not among the available ones is replaced by the string table's default
				// if present, else by the first locale, and stays empty when there are none.
				// Example: available "a" and "b", current "c", default absent gives "a".
				string[] locales = ResourceConverter.GetLocales();
				string locale = Settings.Locale;
				bool isFound = false;
				for (int i = 0; locales != null && i < locales.Length; i++)
				{
					if (locales[i] == locale)
					{
						isFound = true;
						break;
					}
				}
				if (!isFound)
				{
					Settings.Locale = "";
					for (int i = 0; locales != null && i < locales.Length; i++)
					{
						if (locales[i] == StringTable.DecodeString118())
						{
							Settings.Locale = locales[i];
							break;
						}
					}
					if (Settings.Locale == "" && locales != null && locales.Length > 0)
					{
						Settings.Locale = locales[0];
					}
				}
			}
		}
		
		#endregion

		#region Variables
		
		private SessionSettings settings;
		private bool applicationStarted;
		private MultiDataCache cache;
		private ConnectionList connectionList;
		private SettingsSnapshot mainSettings;
		private ProgramConfig programConfig = new ProgramConfig();
		
		#endregion

	}
}
#pragma warning restore 1591
