namespace Trading
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.Windows.Forms;

	using Crownwood.DotNetMagic.Common;
	using Crownwood.DotNetMagic.Forms;

	using core.data;
	using core.interfaces;

	using controls.settings;

	using guicore;
	using guicore.controls;
	using guicore.controls.element;
	using guicore.controls.panels;
	using guicore.dataview;

	using interfaces;

	using utils.resources;
	using utils.settings;

	#region LAYOUT_ДЛЯ_КОТИРОВОК @@

	/// <summary>
	/// Layout для котировок, стандартный вид панели котировок на сетке
	/// </summary>
	partial class InstrumentListPanel : ApplicationPanel
	{
		private delegate void CanselAllOrdersDelegate(Dictionary<Cell, MarketOrderArgs> cList);
		private delegate void RefreshCellMarketOrdersDelegate(Cell c);
		#region ПЕРЕМЕННЫЕ @@

		/// <summary>
		/// Независимый панель, в которой выводяться котировки
		/// </summary>
		private LayoutPanel mLayoutPanel;
		/// <summary>
		/// Признак автоматического выбора ячейки
		/// </summary>
		private bool autoSelect = true;
		/// <summary>
		/// Saved tiles whose instruments come with the loaded data cache
		/// </summary>
		private ItemListSettings mWaitingSettings;

		#endregion ПЕРЕМЕННЫЕ
		

		#region ОСНОВНЫЕ ФУНКЦИИ @@

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="controlPoint">объект для доступа к ядру и плагинам</param>
		/// <param name="newPanelCreated"></param>
		public InstrumentListPanel(interfaces.IDataCacheAccessControl controlPoint, bool newPanelCreated) :
            base(controlPoint, newPanelCreated)
		{
			mLayoutPanel.EnableSelection = true;

			SetVisibleTitleButtons |= 64;
		}

		/// <summary>
		/// Вызывается при закрытии панели
		/// </summary>
		/// <param name="e">данные о событие</param>
		protected override void OnClosed(EventArgs e)
		{
			mLayoutPanel.DisposeAllCells();
			base.OnClosed(e);
		}

		/// <summary>
		/// Загрузка кэша и прорисовка необходимой информации
		/// </summary>
		/// <param name="dataCache">кэш</param>
		protected override void OnLoadCache(BaseDataCache dataCache)
		{
			if(FirstLoad)
				SetAutoPanelSize();
			if(mWaitingSettings != null && dataCache.Loaded && IsHandleCreated)
				BeginInvoke(new MethodInvoker(delegate { SpecialSettings = SpecialSettings; }));
		}

		/// <summary>
		/// Создание основного свойства
		/// </summary>
		/// <param name="controlPoint">объект для доступа к ядру и плагинам</param>
		protected override void OnCreateMainControl(interfaces.IDataCacheAccessControl controlPoint)
		{
			InstrumentItem instrument = new InstrumentItem(null, controlPoint);
			OrderCell cell = new OrderCell(instrument, controlPoint);
			mLayoutPanel = new LayoutPanel(cell);
			mLayoutPanel.OnCreateItemRequestEvent += new EventHandler<LayoutCreateItemArgs>(OnCreateItemRequestEvent);
			mLayoutPanel.MouseDown += OnMouseDownEvent;
			mLayoutPanel.SelectCellEvent += new EventHandler<CellSelectedEventArgs>(OnSelectCellEvent);

			mLayoutPanel.Dock = DockStyle.Fill;
			mLayoutPanel.DragEnter += DragEnterEvent;
			mLayoutPanel.DragDrop += DragDropEvent;
			this.Controls.Add(mLayoutPanel);
		}

		/// <summary>
		/// Вид
		/// </summary>
		public override VisualStyle Style
		{
			get
			{
				return base.Style;
			}
			set
			{
				base.Style = value;
				mLayoutPanel.Style = value;
			}
		}

		/// <summary>
		/// Вызывается при нажатии на клавишу
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			if(!mLayoutPanel.IsEditing)
			{
				if(e.KeyCode == Keys.Insert)
					mLayoutPanel.CreateNewCell();
				else if(e.KeyCode == Keys.Escape)
					mLayoutPanel.ClearSelected();
			}
			base.OnKeyDown(e);
		}

		/// <summary>
		/// Настройки изменены
		/// </summary>
		public override void OnSettingsChanged()
		{
			mLayoutPanel.UpdateAllItems();

			base.OnSettingsChanged();
		}

		/// <summary>
		/// Открыть настройки пользователя для цветов и внешнего вида таблицы
		/// </summary>
		/// <param name="sender">объект, инициирующий событие</param>
		/// <param name="e">параметры события</param>
		public override void OnViewMenuSettings(Object sender, EventArgs e)
		{
			List<ICloneable> sList = new List<ICloneable>();
			sList.Add(mLayoutPanel.Colors);
			sList.Add(mLayoutPanel.Visual);

			PropertiesEditorScr propertiesEditorScr = new PropertiesEditorScr(VisName, sList);
			propertiesEditorScr.Style = Style;
			if(propertiesEditorScr.ShowDialog() == DialogResult.OK)
			{
				mLayoutPanel.Colors = propertiesEditorScr.SettingsList[0];
				mLayoutPanel.Visual = propertiesEditorScr.SettingsList[1];
			}
		}

		/// <summary>
		/// Открыть настройки пользователя для цветов таблицы
		/// </summary>
		/// <param name="sender">объект, инициирующий событие</param>
		/// <param name="e">параметры события</param>
		public override void OnViewMenuColors(Object sender, EventArgs e)
		{
			List<ICloneable> sList = new List<ICloneable>();
			sList.Add(mLayoutPanel.Colors);

			PropertiesEditorScr propertiesEditorScr = new PropertiesEditorScr(VisName, sList);
			propertiesEditorScr.Style = Style;
			if(propertiesEditorScr.ShowDialog() == DialogResult.OK)
			{
				mLayoutPanel.Colors = propertiesEditorScr.SettingsList[0];
			}
		}

		/// <summary>
		/// Событие о необходимости смены названия инструмента
		/// </summary>
		/// <param name="newName">новое название инструмента</param>
		/// <param name="notifyLinkingPanels">уведомление другие панели о смене инструмента</param>
		public override void changeSymbol(String newName, bool notifyLinkingPanels)
		{
			Instrument instrument = ControlPoint.GetInstrument(newName);

			autoSelect = false;
			if(mLayoutPanel.ContainsItem(instrument))
				mLayoutPanel.SelectCell(instrument);
			else
				mLayoutPanel.AddItem(instrument);
			autoSelect = true;

			base.changeSymbol(newName, notifyLinkingPanels);
		}

		/// <summary>
		/// Свойства объекта для сохранения и востановления
		/// </summary>
		public override ICloneable SpecialSettings
		{
			get
			{
				ItemListSettings settings = new ItemListSettings();
				settings.Settings = mLayoutPanel.Settings;
				List<ITableItem> itemList = mLayoutPanel.Items;
				List<InstrumentOrderSettings> saveItems = new List<InstrumentOrderSettings>();
				foreach(ITableItem item in itemList)
					saveItems.Add(new InstrumentOrderSettings((InstrumentItem)item));
				if(mWaitingSettings != null)
					saveItems.AddRange(mWaitingSettings.OrderSettings);
				settings.OrderSettings = saveItems.ToArray();
				return settings;
			}
			set
			{
				ItemListSettings settings = value as ItemListSettings;
				mWaitingSettings = null;
				if(settings != null)
				{
					List<Object> iList = new List<Object>();
					List<InstrumentOrderSettings> waiting = new List<InstrumentOrderSettings>();
					if(settings.OrderSettings != null)
					{
						foreach(InstrumentOrderSettings instrument in settings.OrderSettings)
						{
							String name = instrument.Symbol;
							if(name != null)
							{
								Instrument currentInstrument = ControlPoint.GetInstrument(name);
								if(currentInstrument == null)
								{
									waiting.Add(instrument);
									continue;
								}
								InstrumentItem instrumentItem = new InstrumentItem(currentInstrument, ControlPoint);
								instrumentItem.OrderPrice = instrument.Price;
								instrumentItem.OrderType = instrument.Type;
								instrumentItem.Quantity = instrument.Quantity;
								instrumentItem.UpdateItem(true);
								iList.Add(instrumentItem);
							}
						}
					}
					else if(settings.Symbols != null)
					{
						foreach(String instrument in settings.Symbols)
							iList.Add(ControlPoint.GetInstrument(instrument));
					}
					mLayoutPanel.Clear();
					mLayoutPanel.Settings = settings.Settings;
					mLayoutPanel.AddItemList(iList);
					mLayoutPanel.SelectCell(null);
					if(waiting.Count > 0)
					{
						mWaitingSettings = new ItemListSettings();
						mWaitingSettings.OrderSettings = waiting.ToArray();
					}
				}
			}
		}

		/// <summary>
		/// Возвращает выбранный элемент
		/// </summary>
		public override ITableItem SelectedItem
		{
			get
			{
				return mLayoutPanel.SelectedItem;
			}
		}

		/// <summary>
		/// Список выделенных элементов
		/// </summary>
		public override List<ITableItem> SelectedItems
		{
			get
			{
				return mLayoutPanel.SelectedItems;
			}
		}

		/// <summary>
		/// Спиок котировок
		/// </summary>
		public override List<ITableItem> Items
		{
			get
			{
				return mLayoutPanel.Items;
			}
		}

		/// <summary>
		/// Дроп объекта на панель
		/// </summary>
		/// <param name="sender">объект, инициирующий событие</param>
		/// <param name="e">параметры события</param>
		protected override void DragDropEvent(Object sender, DragEventArgs e)
		{
			List<ITableItem> itemList = GuiCore.GetItems((DraggedArgs)e.Data.GetData(typeof(DraggedArgs)));
			List<Object> newIList = new List<Object>();
			foreach(ITableItem item in itemList)
			{
                Instrument instr = item.Instrument;
				if(instr != null && !mLayoutPanel.ContainsItem(item.Instrument))
					newIList.Add(instr);
			}
			mLayoutPanel.AddItemList(newIList);
		}

		/// <summary>
		/// Попадает событие о перетаскивании объекта на панель
		/// </summary>
		/// <param name="sender">объект, инициирующий событие</param>
		/// <param name="e">параметры события</param>
		protected override void DragEnterEvent(Object sender, DragEventArgs e)
		{
			ITableItem dataObject = GuiCore.GetFirstItem((DraggedArgs)e.Data.GetData(typeof(DraggedArgs)));
			if(dataObject != null && dataObject.Instrument != null)
				e.Effect = DragDropEffects.Copy;
		}
		#endregion ОСНОВНЫЕ ФУНКЦИИ

		#region КОНТЕКСТНОЕ МЕНЮ @@
		
		/// <summary>
		/// Создать контекстное меню
		/// </summary>
		/// <param name="contextMenuStrip">само меню</param>
		protected override void CreateMenu(ContextMenuStrip contextMenuStrip)
		{
			base.CreateMenu(contextMenuStrip);
			contextMenuStrip.Items.RemoveAt(contextMenuStrip.Items.Count - 1);
			contextMenuStrip.Items.RemoveAt(contextMenuStrip.Items.Count - 1);

			// ***** КОМАНДЫ ДЛЯ ПАНЕЛИ И ДОБАВЛЕНИЯ В ТАБЛИЦУ *****
			//
			contextMenuStrip.Items.Insert(0, new ToolStripSeparator());

			ToolStripMenuItem menuItem = new ToolStripMenuItem();
			menuItem.Tag = StringTable.GetText006();
			menuItem.Click += OnDeleteItemFromLayoutPanel;
			contextMenuStrip.Items.Insert(0, menuItem);
			contextMenuStrip.Items.Insert(0, new ToolStripSeparator());

			ToolStripMenuItem menuItem2 = new ToolStripMenuItem();
			menuItem2.Tag = StringTable.GetText010();
			menuItem2.Click += OnAddInstrumentToLayoutPanel;
			contextMenuStrip.Items.Insert(0, menuItem2);

			ToolStripMenuItem menuItem3 = new ToolStripMenuItem();
			menuItem3.Tag = StringTable.GetText005();
			menuItem3.Click += OnAddOrderToLayoutPanel;
			contextMenuStrip.Items.Insert(0, menuItem3);
		}

		/// <summary>
		/// Вызывается перед показом меню
		/// </summary>
		/// <param name="sender">объект, инициирующий событие</param>
		/// <param name="e">параметры события</param>
		protected override void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
		{
			List<Cell> sCells = mLayoutPanel.SelectedCells;
			bool cellExists = sCells != null && sCells.Count > 0;
			ToolStripMenuItem menuItem = GuiCore.GetMenuCommandById(ContextMenuStrip.Items, StringTable.GetText005());
			if(menuItem != null)
				menuItem.Enabled = cellExists;

			menuItem = GuiCore.GetMenuCommandById(ContextMenuStrip.Items, StringTable.GetText006());
			if(menuItem != null)
				menuItem.Enabled = mAddInstr;
			base.ContextMenuStrip_Opening(sender, e);
		}

		/// <summary>
		/// Создать общее меню панели
		/// </summary>
		/// <returns>Пункты меню</returns>
		public override ToolStripMenuItem[] CreateCommonMenu()
		{
			ToolStripMenuItem sizeMenu = new ToolStripMenuItem();
			sizeMenu.Tag = StringTable.GetText004();
			sizeMenu.Image = (Image)ResourceConverter.GetResource(StringTable.GetText004());
			sizeMenu.Click += OnViewMenuSettings;
			return new ToolStripMenuItem[] { sizeMenu };
		}

		/// <summary>
		/// Создать меню меню "Вид->Схема"
		/// </summary>
		/// <returns>Метод или НУЛЛ</returns>
		public override ToolStripMenuItem CreateViewMenu()
		{
			return null;
		}

		/// <summary>
		/// Создать меню меню "Вид->Фильтры"
		/// </summary>
		/// <returns>Метод или НУЛЛ</returns>
		public override ToolStripMenuItem CreateFiltersMenu()
		{
			return null;
		}

		/// <summary>
		/// Создать меню для экспорта
		/// </summary>
		/// <returns>Меню</returns>
		public override ToolStripMenuItem CreateExportMenu()
		{
			ToolStripMenuItem exportToolBar = base.CreateExportMenu();

			for(int i = 0; i < exportToolBar.DropDownItems.Count; )
			{
				ToolStripItem item = exportToolBar.DropDownItems[i];
				String tag = item.Tag as String;
				if(tag == StringTable.GetText002() || tag == StringTable.GetText003())
					i++;
				else
					exportToolBar.DropDownItems.RemoveAt(i);
			}
			return exportToolBar;
		}

		/// <summary>
		/// Получить название объекта
		/// </summary>
		/// <returns>Название</returns>
		public override String ToString()
		{
			return StringTable.GetText001();
		}
		#endregion КОНТЕКСТНОЕ МЕНЮ
	}

	#endregion LAYOUT_ДЛЯ_КОТИРОВОК
}
