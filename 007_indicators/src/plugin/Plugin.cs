using System;
using System.ComponentModel.Design;

using interfaces;
using interfaces.settings;

namespace plugin
{
	using core;
	using utils.resources;
	using utils.settings;

	/// <summary>
	/// Главный класс для индикатора ядра 1clk.
	/// <see cref="core.interfaces.IPlugin"/>.
	/// </summary>
	public class Plugin: core.interfaces.IPlugin, IDisposable
	{
		#region Private members

		/// <summary>
		/// Контейнер ресурсов - кнопок, иконок, действий панели инструментов.
		/// </summary>
		private Indicators.IndicatorHost _operations;

		#endregion

		#region Implementation of interface <see cref="core.interfaces.IPlugin"/>

		/// <summary>Конструктор класса.</summary>
		public Plugin ()
		{
			// The host is created once and the field is never reassigned, so every member below
			// forwards to this same instance and holds no state of its own.
			_operations = new Indicators.IndicatorHost ();
		}

		/// <summary>
		/// <see cref="core.interfaces.IPlugin.Locales"/>
		/// </summary>
		public string[] Locales
		{
			get
			{
				return _operations.Locales;
			}
		}

		/// <summary>
		/// <see cref="core.interfaces.IPlugin.GetAvailableStrings"/>
		/// </summary>
		public string[] GetAvailableStrings (string locale)
		{
			return _operations.GetAvailableStrings (locale);
		}

		/// <summary>
		/// <see cref="core.interfaces.IPlugin.GetString"/>
		/// </summary>
		public string GetString (string stringId, string locale, params object[] args)
		{
			// args goes on as a single array, so the host receives the caller's formatting
			// arguments exactly as given.
			return _operations.GetString (stringId, locale, args);
		}

		/// <summary>
		/// <see cref="core.interfaces.IPlugin.AvailableResources"/>
		/// </summary>
		public string[] AvailableResources
		{
			get
			{
				return _operations.AvailableResources;
			}
		}

		/// <summary>
		/// <see cref="core.interfaces.IPlugin.GetResource"/>
		/// </summary>
		public object GetResource (string stringId)
		{
			return _operations.GetResource (stringId);
		}

		/// <summary>
		/// <see cref="core.interfaces.IPlugin.AvailableEnabled"/>
		/// </summary>
		public string[] AvailableEnabled
		{
			get
			{
				return _operations.AvailableEnabled;
			}
		}

		/// <summary>
		/// <see cref="core.interfaces.IPlugin.GetEnabled"/>
		/// </summary>
		public BoolState GetEnabled (string stringId)
		{
			return _operations.GetEnabled (stringId);
		}

		/// <summary>
		/// <see cref="core.interfaces.IPlugin.AvailableActions"/>
		/// </summary>
		public string[] AvailableActions
		{
			get
			{
				return _operations.AvailableActions;
			}
		}

		/// <summary>
		/// <see cref="core.interfaces.IPlugin.DoAction"/>
		/// </summary>
		public ActionResult DoAction (object sender, string actionId, System.EventArgs args)
		{
			// The sender is not passed on: only actionId and args reach the host, and whatever it
			// returns is cast to ActionResult here.
			return (ActionResult)_operations.DoAction (actionId, args);
		}

		///<summary>
		/// Порядок, в котором стоит устанавливать плагин.
		/// </summary>
		public int Priority
		{
			get
			{
				return _operations.Priority;
			}
		}

		/// <summary>
		/// <see cref="core.interfaces.IPlugin.PluginDescription"/>
		/// </summary>
		public string PluginDescription
		{
			get { return _operations.PluginDescription; }
		}

		/// <summary>
		/// <see cref="core.interfaces.IPlugin.WorkSpace"/>
		/// </summary>
		public IWorkSpace WorkSpace
		{
			get
			{
				return _operations.WorkSpace;
			}
		}

		/// <summary>
		/// Определяет инициализацию и управление объектом SessionSettings (Глобальные настройки).
		/// Плагин должен это устанавливать.
		/// <see cref="core.interfaces.IPlugin.Settings"/>
		/// </summary>
		public SessionSettings Settings
		{
			get
			{
				return _operations.Settings;
			}
		}

		#endregion

		#region Implementation of interface <see cref="interfaces.IDataCacheController"/>

		/// <summary>
		/// <see cref="core.interfaces.IPlugin.ControlPoint"/>
		/// </summary>
		public interfaces.IDataCacheAccessControl ControlPoint
		{
			get
			{
				return _operations.ControlPoint;
			}
		}

		/// <summary>
		/// <see cref="core.interfaces.IPlugin.Init"/>
		/// </summary>
		public bool Init (interfaces.IDataCacheAccessControl controlPoint, interfaces.IWorkSpace workSpace)
		{
			// The host's return value is passed back unchanged; ControlPoint and WorkSpace are
			// read from the host, not stored here.
			return _operations.Init (controlPoint, workSpace);
		}

		#endregion


		/// <summary>
		/// <see cref="core.interfaces.IPlugin.SettingTypes"/>
		/// </summary>
		/// <value>Поочередно типы настроек, которые использует данный плагин.</value>
		public Type[] SettingTypes
		{
			get
			{
				return _operations.SettingTypes;
			}
		}

		/// <summary>
		/// <see cref="core.interfaces.IPlugin.Dispose()"/>.
		/// </summary>
		public void Dispose ()
		{
			// Only the host is disposed; the field keeps its reference, so members called after
			// this still reach the same disposed host.
			_operations.Dispose ();
		}
	}
}
