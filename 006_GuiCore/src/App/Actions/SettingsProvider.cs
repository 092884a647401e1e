using System;

using interfaces;

namespace App.Actions
{
	/// <summary>
	/// Плагин постоянных данных
	/// </summary>
	internal partial class SettingTypesStore : PanelBase
	{
		/// <summary>
		/// Кэш значений.
		/// </summary>
		private object cache;

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="e">Плагин</param>
		internal SettingTypesStore(PluginBase e)
			: base(e)
		{
		}
	}

	/// <summary>
	/// Плагин постоянных данных
	/// </summary>
	internal class SettingsProvider : PluginBase
	{
		/// <summary>
		/// Манипулятор для настроек.
		/// </summary>
		private SettingTypesStore d;

		/// <summary>
		/// Конструктор
		/// </summary>
		internal SettingsProvider()
		{
			d = new SettingTypesStore(this);
		}

		#region AdminState

		public override bool Init(IDataCacheAccessControl controlPoint, IWorkSpace workSpace)
		{
			bool result = base.Init(controlPoint, workSpace);
			d.wj();
			return result;
		}

		/// <summary>
		/// Список устанавливаемых параметров
		/// </summary>
		public override Type[] SettingTypes
		{
			get { return (Type[])d.eka; }
		}

		#endregion
	}

	/// <summary>
	/// Плагин ресурсов
	/// </summary>
	internal class ResourceProvider : PluginBase
	{
		/// <summary>
		/// Манипулятор для ресурсов.
		/// </summary>
		private PanelSettings settings;

		/// <summary>
		/// Конструктор
		/// </summary>
		internal ResourceProvider()
		{
			settings = new PanelSettings(this);
		}

		public override bool Init(IDataCacheAccessControl controlPoint, IWorkSpace workSpace)
		{
			bool result = base.Init(controlPoint, workSpace);
			settings.wj();
			return result;
		}

		/// <summary>
		/// Список доступных ресурсов
		/// </summary>
		public override string[] AvailableResources
		{
			get { return (string[])settings.edv; }
		}

		/// <summary>
		/// Приоритет плагина
		/// </summary>
		public override int Priority
		{
			get { return (int)settings.edu; }
		}

		/// <summary>
		/// Получение ресурса по идентификатору
		/// </summary>
		/// <param name="stringId">Идентификатор ресурса</param>
		/// <returns>Ресурс</returns>
		public override object GetResource(string stringId)
		{
			return settings.wp(stringId);
		}

		/// <summary>
		/// Список доступных локалей
		/// </summary>
		public override string[] Locales
		{
			get { return (string[])settings.edo; }
		}

		/// <summary>
		/// Список доступных строк
		/// </summary>
		/// <param name="locale">Локаль</param>
		/// <returns>Идентификаторы строк</returns>
		public override string[] GetAvailableStrings(string locale)
		{
			return (string[])settings.edp;
		}

		/// <summary>
		/// Получение строки по идентификатору
		/// </summary>
		/// <param name="stringId">Идентификатор строки</param>
		/// <param name="locale">Локаль</param>
		/// <param name="args">Параметры</param>
		/// <returns>Строка</returns>
		public override string GetString(string stringId, string locale, params object[] args)
		{
			return (string)settings.wp(stringId, locale, args);
		}
	}
}
