using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using core.data;
using core.interfaces;
using guicore;
using guicore.controls;
using guicore.controls.element;
using guicore.controls.panels;
using guicore.dataview;
using interfaces;
using utils;
using utils.resources;
using utils.win32;

namespace Trading
{
	/// <summary>
	/// Панель по счетам
	/// </summary>
	partial class PositionsPanel : ApplicationPanel
	{
		private Dictionary<string, List<string>> accountArray = new Dictionary<string, List<string>>();
		private Dictionary<string, List<string>> dictionaryRelation = new Dictionary<string, List<string>>();
		private List<string> selectedInstrument = new List<string>();
		/// <summary>Конструктор</summary>
		/// <param name="controlPoint">Точка доступа к ядру системы</param>
		/// <param name="newPanelCreated">Флаг - новая панель</param>
		internal PositionsPanel(IDataCacheAccessControl controlPoint, bool newPanelCreated)
			: base(controlPoint, newPanelCreated)
		{
			selectedInstrument.Add("");
		}
		/// <summary>
		/// Конфигурация панели (пользовательские настройки)
		/// </summary>
		public override ICloneable SpecialSettings
		{
			get
			{
				// Если есть данные по активным счетам
				PositionSettings sets = new PositionSettings();
				Dictionary<string, PositionSettings2> collection = new Dictionary<string, PositionSettings2>();
				PositionSettings2 air;
				foreach (string account in accountArray.Keys)
				{
					// Проверим его наличие в новом объекте хранения данных
					air = null;
					if (!collection.TryGetValue(account, out air))
					{
						collection.Add(account, air = new PositionSettings2(account));
					}
					// Установим значения
					List<string> instruments = accountArray[account];
					if (instruments != null && instruments.Count > 0)
					{
						air.AddActiveInstruments(instruments.ToArray());
					}
				}
				// Если есть данные по отношениям счетов и инструментов
				foreach (string account in dictionaryRelation.Keys)
				{
					// Проверим его наличие в новом объекте хранения данных
					air = null;
					if (!collection.TryGetValue(account, out air))
					{
						collection.Add(account, air = new PositionSettings2(account));
					}
					// Установим значения
					List<string> instruments = dictionaryRelation[account];
					if (instruments != null && instruments.Count > 0)
					{
						air.AddRelatedInstruments(instruments.ToArray());
					}
				}
				if (collection.Count > 0)
				{
					PositionSettings2[] sa = new PositionSettings2[collection.Count];
					collection.Values.CopyTo(sa, 0);
					sets.SetAccountInstruments(sa);
				}
				// Завершим формирование данных
				return sets;
			}
			set
			{
				PositionSettings sets = value as PositionSettings;
				if (sets != null)
				{
					accountArray.Clear();
					dictionaryRelation.Clear();
					PositionSettings2[] sa = sets.GetAccountInstruments();
					if (sa != null && sa.Length > 0)
					{
						List<string> array1, array2;
						foreach (PositionSettings2 air in sa)
						{
							// Восстановим список активных инструментов
							if (!string.IsNullOrEmpty(air.GetAccount()))
							{
								if (air.GetActiveInstruments() != null)
								{
									array1 = null;
									accountArray.TryGetValue(air.GetAccount(), out array1);
									if (!accountArray.TryGetValue(air.GetAccount(), out array1) || (array1 == null))
										accountArray[air.GetAccount()] = new List<string>(air.GetActiveInstruments());
									else
										array1.AddRange(air.GetActiveInstruments());
								}
								// Восстановим список доступных инструментов для каждого счета
								if (air.GetRelatedInstruments() != null)
								{
									array2 = null;
									if (!dictionaryRelation.TryGetValue(air.GetAccount(), out array2) || (array2 == null))
										dictionaryRelation[air.GetAccount()] = new List<string>(air.GetRelatedInstruments());
									else
										array2.AddRange(air.GetRelatedInstruments());
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Показать все
		/// </summary>
		/// <param name="sender">Отправитель</param>
		/// <param name="e">Аргументы</param>
		public override void OnMenuShowAll(object sender, EventArgs e)
		{
			base.OnMenuShowAll(sender, e);
			UpdateRows((List<Account>)null);
			UpdateRows((List<Position>)null);
			// Отобразим данные на панели
			RefreshView();
		}
		/// <summary>
		/// Отключение от точки доступа к ядру - очистка панели
		/// </summary>
		protected override void OnDisconnectFromCore()
		{
			base.OnDisconnectFromCore();
			ControlPoint.AddPositionEvent -= AddPositionRow;
			ControlPoint.RemovePositionEvent -= UpdateRows;
		}
		/// <summary>
		/// Подключение к точке доступа к ядру - добавление на панель связей
		/// </summary>
		protected override void OnConnectToCore()
		{
			base.OnConnectToCore();
			ControlPoint.AddPositionEvent += AddPositionRow;
			ControlPoint.RemovePositionEvent += UpdateRows;
		}
		/// <summary>
		/// Загрузка гирдкэша на панель
		/// </summary>
		/// <param name="dataCache">Кэш, который был загружен в ядро</param>
		protected override void OnLoadCache(BaseDataCache dataCache)
		{
			if (LayoutPanel != null && dataCache.Loaded)
			{
				lock (this)
				{
					UpdateRows(dataCache);
				}
			}
			base.OnLoadCache(dataCache);
		}
		/// <summary>
		/// Бросание на панель перетаскиваемого объекта
		/// </summary>
		/// <param name="sender">Отправитель</param>
		/// <param name="e">Аргументы</param>
		protected override void DragDropEvent(object sender, System.Windows.Forms.DragEventArgs e)
		{
			lock (this)
			{
				// А теперь - разберемся с бросанием из окон
				List<ITableItem> list = GuiCore.GetItems((DraggedArgs)(e.Data.GetData(typeof(DraggedArgs))));
				if (list != null)
				{
					// Только если это были счета (или позиции)
					List<Account> accounts = new List<Account>();
					List<Position> poss = new List<Position>();
					foreach (ITableItem item in list)
					{
						if (item.DataObject is Position)
						{
							poss.Add((Position)item.DataObject);
							continue;
						}
						if (item.Account != null)
						{
							accounts.Add(item.Account);
						}
					}
					// Если были бросаны позиции, то добавим таблицу позиций
					if (poss.Count > 0)
					{
						UpdateRows(poss);
						UpdateRows((List<Account>)null);
					}
					// Иначе использовать счета
					else
					{
						UpdateRows((List<Position>)null);
						UpdateRows(accounts);
					}
					// Отразим добавленные данные
					RefreshView();
				}
			}
		}
		/// <summary>
		/// Курсор торгового инструмента переместился в зону панели
		/// </summary>
		/// <param name="sender">Отправитель</param>
		/// <param name="e">Аргументы</param>
		protected override void DragEnterEvent(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Возьмем первый бросааемый объект
			ITableItem item = GuiCore.GetFirstItem((DraggedArgs)(e.Data.GetData(typeof(DraggedArgs))));
			// Если он не пустой
			if (item != null)
			{
				if (item.Account != null)
				{
					e.Effect = DragDropEffects.Copy;
				}
			}
		}
	}
	/// <summary>
	/// Панель по узлам торгового слоя
	/// </summary>
	internal class BalancesPanel : PositionsPanel
	{
		/// <summary>Описание таблицы строк торгового слоя</summary>
		private LayoutTable tradeNodeTable;
		/// <summary>Создание подменю</summary>
		/// <returns>Массив строк подменю</returns>
		public override ToolStripMenuItem[] CreateNewMenu()
		{
			ToolStripMenuItem[] items = base.CreateNewMenu();
			return new ToolStripMenuItem[] { items[1], items[2] };
		}
		/// <summary>Конструктор</summary>
		/// <param name="ControlPoint">Точка доступа к ядру системы</param>
		/// <param name="newPanelCreated">Флаг - новая панель</param>
		internal BalancesPanel(IDataCacheAccessControl ControlPoint, bool newPanelCreated)
			: base(ControlPoint, newPanelCreated)
		{
			StartPosition = FormStartPosition.CenterScreen;
			dockState = Crownwood.DotNetMagic.Docking.State.DockBottom;
			titleToolStrip.SetVisibleButtons = 319;
			titleToolStrip.EnabledButtons = 319;
		}
		/// <summary>Создание прикладного элемента на локальной панели</summary>
		/// <param name="controlPoint">Точка доступа к ядру</param>
		protected override void OnCreateMainControl(IDataCacheAccessControl controlPoint)
		{
			tradeNodeTable = new LayoutTable(BalanceItem.Descriptor, controlPoint);
			tradeNodeTable.AutoShrink = true;
			tradeNodeTable.Dock = DockStyle.Fill;
			LayoutControl = tradeNodeTable;
		}
		/// <summary>
		/// Добавление обработчика события на панели
		/// </summary>
		/// <param name="sender">Отправитель</param>
		/// <param name="e">Объект данных обработчика события</param>
		protected override void LayoutPanel_OnCreateItemRequestEvent(object sender, LayoutCreateItemArgs e)
		{
			// Строка дерева счетов
			Balance balance = (Balance)e.DataObject;
			BalanceItem tiitem = new BalanceItem(balance, ControlPoint);
			LayoutRow layoutRow = new LayoutRow(tiitem, ControlPoint);
			LayoutColumnCollection columns = tradeNodeTable.Columns;
			for (int i = 0; i < columns.Count; i++)
			{
				int colIndex = columns[i].TableItemIndex;
				if (colIndex < 5)
				{
					layoutRow.Add(new LayoutCell(tiitem, colIndex));
				}
				else
				{
					layoutRow.Add(new LayoutCellNumeric(tiitem, colIndex));
				}
			}
			e.VisualObject = layoutRow;
		}
		/// <summary>Состояние панели при первой выравнивании - открытое</summary>
		protected override FirstAlignOption FirstAlignOption
		{
			get { return FirstAlignOption.FloatingUndocked; }
		}
		/// <summary>
		/// Текстовое описание торгового слоя
		/// </summary>
		/// <returns>Тект панели</returns>
		public override string ToString()
		{
			return StringTable.GetText319();
		}
	}
	/// <summary>Дескриптор описания ячеек</summary>
	internal class BalanceColumns : TableItemDescriptorAbstract
	{
		/// <summary>Информация об узлах торговой системы</summary>
		internal BalanceColumns()
		{
			Columns.Add(new ColumnParams(StringTable.GetText311(), false, true, true, false, false, 90, 20, 200, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new guicore.dataview.StringComparer()));		// 0
			Columns.Add(new ColumnParams(StringTable.GetText312(), true, true, true, false, false, 60, 20, 200, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new DoubleComparer()));		// 1
			Columns.Add(new ColumnParams(StringTable.GetText313(), true, true, true, false, false, 60, 20, 200, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new DoubleComparer()));		// 2
			Columns.Add(new ColumnParams(StringTable.GetText314(), true, true, true, false, false, 60, 20, 200, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new DoubleComparer()));		// 3
			Columns.Add(new ColumnParams(StringTable.GetText315(), true, true, true, false, false, 60, 20, 200, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new IntComparer()));		// 4
			Columns.Add(new ColumnParams(StringTable.GetText316(), true, true, true, false, false, 60, 20, 200, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new IntComparer()));		// 5
			Columns.Add(new ColumnParams(StringTable.GetText317(), true, true, true, false, false, 60, 20, 200, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new DoubleComparer()));		// 6
			Columns.Add(new ColumnParams(StringTable.GetText318(), true, true, true, false, false, 60, 20, 200, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new DoubleComparer()));		// 7
			Reindex();
		}
	}
	/// <summary>Дескриптор описания ячеек</summary>
	internal class OrderColumns : TableItemDescriptorAbstract
	{
		/// <summary>Информация о событии</summary>
		internal OrderColumns()
		{
			Columns.Add(new ColumnParams(StringTable.GetText301(), false, true, true, true, false, 80, 20, 200, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new guicore.dataview.StringComparer()));	// 0
			Columns.Add(new ColumnParams(StringTable.GetText306(), false, true, true, true, false, 80, 20, 200, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new DoubleComparer()));	// 1
			Columns.Add(new ColumnParams(StringTable.GetText307(), true, true, true, true, false, 80, 20, 200, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new DoubleComparer()));		// 2
			Columns.Add(new ColumnParams(StringTable.GetText308(), true, true, true, true, false, 80, 20, 200, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new DoubleComparer()));	// 3
			Columns.Add(new ColumnParams(StringTable.GetText309(), true, true, true, true, false, 80, 20, 200, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new DoubleComparer()));		// 4
			Columns.Add(new ColumnParams(StringTable.GetText310(), true, true, true, true, false, 80, 20, 200, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new IntComparer()));		// 5
			Columns.Add(new ColumnParams(StringTable.GetText304(), true, true, true, true, false, 100, 20, 200, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new DateTimeComparer())); // 6
			Reindex();
		}
	}
	/// <summary>
	/// Ай (строка иерархии заявок)
	/// </summary>
	class FilteredLayoutRow : LayoutRow
	{
		#region Private data
		/// <summary>
		/// Видимость строк с заявками
		/// </summary>
		private bool showIceBerg = false;
		#endregion
		/// <summary>
		/// Конструктор
		/// </summary>
		internal FilteredLayoutRow(bool ib, ITableItem tiitem, IDataCacheAccessControl dcControlPoint)
			: base(tiitem, dcControlPoint)
		{
			showIceBerg = ib;
		}
		#region Overrides
		/// <summary>
		/// Видимость строки
		/// </summary>
		public override bool Visible
		{
			get
			{
				return base.Visible && showIceBerg;
			}
			set
			{
				base.Visible = value;
			}
		}
		#endregion
	}
	/// <summary>Описание панели заявок по инструменту</summary>
	internal abstract class LayoutPanelBase : ApplicationPanel
	{
		/// <summary>Таблица описания строк</summary>
		protected LayoutTable table;
		/// <summary>Инициализация конкретной таблицы</summary>
		/// <param name="controlPoint">Точка доступа к ядру</param>
		protected abstract LayoutTable CreateTable(IDataCacheAccessControl controlPoint);
		/// <summary>Обработка нажатия кнопки на панели заявок</summary>
		/// <param name="sender">Отправитель сообщения</param>
		/// <param name="e">Аргумент нажатия кнопки</param>
		protected abstract void OnButtonCellClick(object sender, LayoutCellEventArgs e);
		/// <summary>Обработка двойного щелчка на элементах панели заявок</summary>
		/// <param name="sender">Отправитель сообщения</param>
		/// <param name="e">Аргумент двойного щелчка</param>
		protected abstract void OnCellDoubleClick(object sender, LayoutCellEventArgs e);
		/// <summary>Установка курсора на элементах панели заявок</summary>
		/// <param name="sender">Отправитель сообщения</param>
		/// <param name="e">Аргумент установки курсора</param>
		protected abstract void OnSetCellCursor(object sender, LayoutCursorArgs e);
		/// <summary>Выбор элементов панели для заявки</summary>
		/// <param name="sender">Отправитель запроса</param>
		/// <param name="e">Аргумент запроса</param>
		protected abstract void OnAskRowSelectBySellClick(object sender, LayoutCellEventArgs e);
		/// <summary>Конструктор</summary>
		/// <param name="ControlPoint">Точка доступа к ядру системы</param>
		/// <param name="newPanelCreated">Флаг - новая панель</param>
		protected LayoutPanelBase(IDataCacheAccessControl ControlPoint, bool newPanelCreated)
			: base(ControlPoint, newPanelCreated)
		{
			StartPosition = FormStartPosition.CenterScreen;
			dockState = Crownwood.DotNetMagic.Docking.State.DockBottom;
		}
		/// <summary>Создание контрола на панели</summary>
		/// <param name="controlPoint">Точка доступа к ядру системы</param>
		protected override void OnCreateMainControl(IDataCacheAccessControl controlPoint)
		{
			// Создадим таблицу для отображения активных заявок
			table = CreateTable(controlPoint);
			table.OnButtonCellClickEvent += OnButtonCellClick;
			table.OnCellDoubleClickEvent += OnCellDoubleClick;
			table.OnSetCellCursorEvent += OnSetCellCursor;
			table.OnAskRowSelectBySellClickEvent += OnAskRowSelectBySellClick;
			table.AutoShrink = true;
			table.Dock = DockStyle.Fill;
			table.AllowMultiselect = true;
			table.AddToEnd = false;
			table.EnableSlippedButtons = false;
			LayoutControl = table;
		}
		/// <summary>
		/// Бросание на панель перетаскиваемого объекта
		/// </summary>
		/// <param name="sender">Отправитель</param>
		/// <param name="e">Аргументы</param>
		protected override void DragDropEvent(object sender, System.Windows.Forms.DragEventArgs e)
		{
			List<ITableItem> list = GuiCore.GetItems((DraggedArgs)(e.Data.GetData(typeof(DraggedArgs))));
			if (list != null)
			{
				List<LayoutFilterComparer> comparers = new List<LayoutFilterComparer>();
				foreach (ITableItem item in list)
				{
					if (item.Instrument != null)
					{
						comparers.Add(new LayoutFilterComparer(table.Columns.GetColumnByItemIndex(2), LayoutFilterComparer.StringCompareOption.Equality, item.Instrument.ToString()));
						continue;
					}
					if (item.Account != null)
					{
						comparers.Add(new LayoutFilterComparer(table.Columns.GetColumnByItemIndex(0), LayoutFilterComparer.StringCompareOption.Equality, item.Account.ToString()));
					}
				}
				if (comparers.Count > 0)
				{
					table.ApplyComparers(comparers, FilteringRule.SumInTheEnd, false);
				}
			}
		}
		/// <summary>
		/// Курсор торгового инструмента переместился в зону панели
		/// </summary>
		/// <param name="sender">Отправитель</param>
		/// <param name="e">Аргументы</param>
		protected override void DragEnterEvent(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Возьмем первый бросааемый объект
			ITableItem item = GuiCore.GetFirstItem((DraggedArgs)(e.Data.GetData(typeof(DraggedArgs))));
			// Если он не пустой
			if (item != null)
			{
				// Если бросаем инструмент или заявка
				if ((item.Instrument != null) || (item.Account != null))
				{
					e.Effect = DragDropEffects.Copy;
				}
			}
		}
		/// <summary>Выравнивание панели при первом показе</summary>
		protected override FirstAlignOption FirstAlignOption
		{
			get { return FirstAlignOption.FloatingUndocked; }
		}
	}
	/// <summary>Панель событий</summary>
	partial class EventHistoryPanel : LayoutPanelBase
	{
		/// <summary>Конструктор</summary>
		/// <param name="controlPoint">Точка доступа к ядру системы</param>
		/// <param name="newPanelCreated">Флаг новой панели</param>
		public EventHistoryPanel(IDataCacheAccessControl controlPoint, bool newPanelCreated)
			: base(controlPoint, newPanelCreated)
		{
			StartPosition = FormStartPosition.CenterScreen;
			titleToolStrip.SetVisibleButtons = 319;
			titleToolStrip.EnabledButtons = 319;
		}
		/// <summary>Создание меню панели</summary>
		/// <returns>Список подменю</returns>
		public override ToolStripMenuItem[] CreateNewMenu()
		{
			return null;
		}
		#region CreateMenu
		/// <summary>Создание контекстного меню для панели настроек</summary>
		/// <param name="contextMenuStrip">Контекстное меню</param>
		protected override void CreateMenu(ContextMenuStrip contextMenuStrip)
		{
			base.CreateMenu(contextMenuStrip);
			// Получим его сепаратор
			contextMenuStrip.Items.Insert(0, new ToolStripSeparator());
			// Проставим настройки
			ToolStripMenuItem ti = new ToolStripMenuItem();
			ti.Tag = StringTable.GetText161();
			ti.Image = (Image)ResourceConverter.GetResource(StringTable.GetText161());
			ti.Click += OnAddTestEventClick;
			contextMenuStrip.Items.Insert(0, ti);
		}
		#endregion CreateMenu
		#region OnConnectToCore
		/// <summary>
		/// Установить связь с ядром системы (добавление обработчиков событий)
		/// </summary>
		protected override void OnConnectToCore()
		{
			ControlPoint.OnAddEventHistoryEvent += OnAddEventHistory;
			base.OnConnectToCore();
		}
		#endregion OnConnectToCore
		#region OnDisconnectFromCore
		/// <summary>
		/// Отключиться от ядра - удаление обработчиков с ядра
		/// </summary>
		protected override void OnDisconnectFromCore()
		{
			ControlPoint.OnAddEventHistoryEvent -= OnAddEventHistory;
			base.OnDisconnectFromCore();
		}
		#endregion OnDisconnectFromCore
		#region OnCreateItemRequestEvent
		/// <summary>
		/// Конкретизация объекта отображения
		/// </summary>
		/// <param name="sender">Отправитель</param>
		/// <param name="e">Аргументы</param>
		protected override void LayoutPanel_OnCreateItemRequestEvent(object sender, LayoutCreateItemArgs e)
		{
			// Создадим строку с событиями
			Event evt = (Event)e.DataObject;
			EventItem ti = new EventItem(evt, ControlPoint);
			LayoutRow layoutRow = new LayoutRow(ti, ControlPoint);
			LayoutColumnCollection columnCollection = table.Columns;
			for (int i = 0; i < columnCollection.Count; i++)
			{
				layoutRow.Add(new LayoutCell(ti, columnCollection[i].TableItemIndex));
			}
			e.VisualObject = layoutRow;
		}
		#endregion OnCreateItemRequestEvent
		#region OnLoadCache
		/// <summary>
		/// Вызывается перед загрузкой гирдкэша на панель
		/// </summary>
		/// <param name="dataCache">Кэш, который был загружен в ядро</param>
		protected override void OnLoadCache(BaseDataCache dataCache)
		{
			if (LayoutPanel != null && dataCache.Loaded)
			{
				LayoutPanel.RemoveItemList(dataCache);
				LayoutPanel.AddItemList(dataCache.EventList);
			}
			base.OnLoadCache(dataCache);
		}
		#endregion OnLoadCache
		public override string ToString()
		{
			return StringTable.GetText305();
		}
	}
	[utils.settings.ClassConverter("chss", typeof(StyleSettings))]
	class StyleSettings
	{
		private string name;
		private string value;
		public StyleSettings() { }
	}
}
