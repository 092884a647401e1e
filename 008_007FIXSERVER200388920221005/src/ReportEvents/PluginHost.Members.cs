using System;
using System.Collections.Generic;
using core;
using core.interfaces;
using guicore.interfaces;
using interfaces;
using utils.resources;

namespace ReportEvents
{
	/// <summary>
	/// The Reports plug-in: its report requests in the main menu ("get_menu"), the request dialog ("report_request")
	/// and the English texts of its forms, whose string ids are the Russian labels.
	/// </summary>
	internal partial class PluginHost
	{
		private const string GetMenuAction = "get_menu";
		private const string RequestAction = "report_request";

		private static readonly Dictionary<string, string> texts = new Dictionary<string, string>
		{
			{ "report_trades", "Trade report" },
			{ "report_order", "Order report" },
			{ "Пользователи", "Users" },
			{ "Отчет", "Report" },
			{ "Создан", "Created" },
			{ "С", "From" },
			{ "По", "To" },
			{ "Параметры отчета", "Report parameters" },
			{ "Группировка", "Report" },
			{ "Период", "Period" },
			{ "За последние", "Last 24 hours" },
			{ "Установленный", "From - to" },
			{ "Часовой пояс", "Today (local time)" },
			{ "Торговая сессия", "Trading session" },
			{ "Биржевая метасессия", "Exchange metasession" },
			{ "Сформировать", "Create" },
			{ "Отмена", "Cancel" },
			{ "Нет данных за период", "No data for the period" },
			{ "Сформировать отчет", "Create report" },
			{ "для ", " for {0}" },
			{ "Задача на отмене", "The request is cancelled" },
			{ "Закрыть", "Close" },
			{ "все", "all" },
			{ "&Печать...", "&Print..." },
			{ "Сохранить...", "Save..." },
			{ "print.png" + ResourceConverter.TIP_SUFFIXE, "Print" },
			{ "disk.png" + ResourceConverter.TIP_SUFFIXE, "Save" },
			{ "cancel.png" + ResourceConverter.TIP_SUFFIXE, "Close" },
			{ "Трейдер", "Trader" },
			{ "Загрузка отчета...", "Loading the report..." },
		};

		internal string[] Locales
		{
			get { return new string[] { "en" }; }
		}

		internal string[] GetAvailableStrings(string locale)
		{
			string[] result = new string[texts.Count];
			texts.Keys.CopyTo(result, 0);
			return result;
		}

		internal string GetString(string stringId, string locale, object[] args)
		{
			string text;
			if (stringId == null || !texts.TryGetValue(stringId, out text))
			{
				return null;
			}

			return (args != null && args.Length > 0) ? String.Format(text, args) : text;
		}

		internal string[] AvailableResources
		{
			get { return new string[0]; }
		}

		internal object GetResource(string stringId)
		{
			return null;
		}

		internal string[] AvailableEnabled
		{
			get { return new string[] { RequestAction }; }
		}

		internal BoolState GetEnabled(string stringId)
		{
			if (stringId == RequestAction)
			{
				return (settings != null && settings.ShowReports) ? BoolState.Show : BoolState.Hidden;
			}

			return BoolState.Undefined;
		}

		internal string[] AvailableActions
		{
			get { return new string[] { GetMenuAction, RequestAction }; }
		}

		internal ActionResult DoAction(string actionId, EventArgs args)
		{
			AskMenuArgs menuArgs = args as AskMenuArgs;
			if (actionId == GetMenuAction && menuArgs != null)
			{
				if (menuArgs.MenuGroup == MenuGroup.MainMenu && settings != null && settings.ShowReports)
				{
					for (int i = 0; i < names.Length; i++)
					{
						menuArgs.Items.Add(new UICommand(RequestAction, new GetReportArgs(names[i]), plugin, names[i], 800 + i));
					}
				}

				return ActionResult.Unprocessed;
			}

			GetReportArgs reportArgs = args as GetReportArgs;
			if (actionId == RequestAction && reportArgs != null)
			{
				new ReportRequestForm(reportArgs, controlPoint, workSpace).Show();
				return new ActionResult(true);
			}

			return ActionResult.Unprocessed;
		}

		internal int Priority
		{
			get { return 0; }
		}

		internal string PluginDescription
		{
			get { return "Reports"; }
		}

		internal IWorkSpace WorkSpace
		{
			get { return workSpace; }
		}

		internal SessionSettings Settings
		{
			get { return settings; }
		}

		internal IDataCacheAccessControl ControlPoint
		{
			get { return controlPoint; }
		}

		internal bool Init(IDataCacheAccessControl controlPoint, IWorkSpace workSpace)
		{
			this.controlPoint = controlPoint;
			this.settings = controlPoint.Settings;
			this.workSpace = workSpace;
			names = new string[] { "report_trades" };
			return true;
		}

		internal Type[] SettingTypes
		{
			get { return new Type[0]; }
		}

		/// <summary>
		/// The report windows and dialogs belong to the main window, which closes them; the plug-in lets go of the program.
		/// </summary>
		internal void Dispose()
		{
			controlPoint = null;
			workSpace = null;
		}
	}
}
