/*
 * Shows positions as rows of a layout table and keeps them current from the data cache and from
 * position add/remove events while connected to the core. CreateMenu builds a context menu section
 * from commands that ResourceConverter reports as shown and remembers them in mItems.
 * ContextMenuStrip_Opening then enables, hides or relabels each of those items, using the item's
 * index in CommandTags as a command number. Because of that, the order of CommandTags must stay in
 * step with the switch cases.
 */
namespace Trading
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing.Printing;
	using System.Windows.Forms;

	using core.data;

	using guicore;
	using guicore.controls;
	using guicore.controls.element;
	using guicore.controls.panels;
	using guicore.dataview;

	using interfaces;

	using utils.resources;
	using utils.settings;


	#region CPOSITIONS (СПИСОК ПОЗИЦИЙ) @@

	/// <summary>
	/// Список позиций.
	/// </summary>
	partial class PositionsPanel2 : LayoutPanelBase
	{
		#region ПЕРЕМЕННЫЕ @@

		/// <summary>
		/// Пункты контекстного меню, которые добавлены панелью.
		/// </summary>
		private List<ToolStripItem> mItems = new List<ToolStripItem>();

		/// <summary>
		/// Идентификаторы команд меню в порядке их номеров
		/// </summary>
		private static String[] sCommandTags;

		#endregion ПЕРЕМЕННЫЕ

		#region ОСНОВНЫЕ ФУНКЦИИ @@

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="controlPoint">объект для доступа к ядру и плагинам</param>
		/// <param name="newPanelCreated"></param>
		public PositionsPanel2(interfaces.IDataCacheAccessControl controlPoint, bool newPanelCreated) :
            base(controlPoint, newPanelCreated)
		{
		}

		/// <summary>
		/// Отключение от плагина
		/// </summary>
		protected override void OnDisconnectFromCore()
		{
			// The base disconnect runs first; removing both handlers stops a disconnected panel
			// from reacting to position changes.
			base.OnDisconnectFromCore();

			ControlPoint.AddPositionEvent -= OnAddPosition;
			ControlPoint.RemovePositionEvent -= OnRemovePosition;
		}

		/// <summary>
		/// Подключение к плагину
		/// </summary>
		protected override void OnConnectToCore()
		{
			// Subscribing mirrors OnDisconnectFromCore, so connect and disconnect must stay paired
			// to avoid duplicate handlers.
			base.OnConnectToCore();

			ControlPoint.AddPositionEvent += OnAddPosition;
			ControlPoint.RemovePositionEvent += OnRemovePosition;
		}

		/// <summary>
		/// Builds one row per position, picking the cell type from each column's TableItemIndex.
		/// For example, 8 gives a numeric cell, 11 a trailing bar and 3 an amount cell, while any
		/// index not listed, such as 17, gets a button cell.
		/// </summary>
		protected override void LayoutPanel_OnCreateItemRequestEvent(object sender, LayoutCreateItemArgs e)
		{
			// The cast throws if the requested data object is not a Position.
			Position pos = (Position)e.DataObject;
			PositionItem itemPos = new PositionItem(pos, ControlPoint);
			LayoutRow row = new LayoutRow(itemPos, ControlPoint);
			LayoutColumnCollection columns = table.Columns;
			// Cells are added in column order, so the row's cells line up with table.Columns.
			for(int i = 0; i < columns.Count; i++)
			{
				int colId = columns[i].TableItemIndex;
				if((colId >= 8 && colId <= 9) || (colId >= 13 && colId <= 16))
					row.Add(new LayoutCellNumeric(itemPos, colId));
				else if((colId >= 0 && colId <= 2) || (colId >= 5 && colId <= 7))
					row.Add(new LayoutCell(itemPos, colId));
				else if(colId == 4 || (colId >= 10 && colId <= 12))
				{
					// Within the price group (4, 10, 12, 11), only 11 gets the trailing bar; the
					// rest get price cells.
					if(colId == 11)
						row.Add(new TrailingLimitCellBar(itemPos, colId));
					else
						row.Add(new LayoutCellPrice(itemPos, colId));
				}
				else if(colId == 3)
					row.Add(new LayoutCellAmount(itemPos, colId));
				else
					row.Add(new LayoutCellButton(itemPos, colId));
			}
			// The built row is handed back to the layout panel through the event args.
			e.VisualObject = row;
		}

		/// <summary>
		/// Загрузка кэша и прорисовка необходимой информации
		/// </summary>
		/// <param name="dataCache">кэш</param>
		protected override void OnLoadCache(BaseDataCache dataCache)
		{
			// Nothing is changed until the panel exists and the cache reports Loaded. The removal
			// for this cache runs before its PositionsList is added back.
			if(LayoutPanel != null && dataCache.Loaded)
			{
				LayoutPanel.RemoveItemList(dataCache);
				LayoutPanel.AddItemList(dataCache.PositionsList);
			}
			// The base handler runs whether or not the list was refreshed.
			base.OnLoadCache(dataCache);
		}

		/// <summary>
		/// Supplies the panel's display name from the string table.
		/// </summary>
		public override String ToString()
		{
			return StringTable.GetText011();
		}

		#endregion ОСНОВНЫЕ ФУНКЦИИ

		#region КОНТЕКСТНОЕ МЕНЮ @@

		/// <summary>
		/// Идентификаторы команд меню
		/// </summary>
		private static String[] CommandTags
		{
			get
			{
				// Built on first use and shared by all panels through the static field.
				if(sCommandTags == null)
				{
					// A tag's position here is its case number in ContextMenuStrip_Opening. For
					// example, GetText014 is at index 7, so its item is enabled only when exactly
					// one position is selected.
					sCommandTags = new String[]
					{
						StringTable.GetText017(),
						StringTable.GetText018(),
						StringTable.GetText019(),
						StringTable.GetText020(),
						StringTable.GetText021(),
						StringTable.GetText022(),
						StringTable.GetText023(),
						StringTable.GetText014(),
						StringTable.GetText016(),
						StringTable.GetText024()
					};
				}
				return sCommandTags;
			}
		}

		/// <summary>
		/// Создать контекстное меню
		/// </summary>
		/// <param name="contextMenuStrip">само меню</param>
		protected override void CreateMenu(ContextMenuStrip contextMenuStrip)
		{
			// The base menu is built first; this panel's items are inserted ahead of it below.
			base.CreateMenu(contextMenuStrip);

			List < ToolStripItem > commonItemsList = new List<ToolStripItem>();
			BoolState boolState;

			// ***** КОМАНДЫ С ПОЗИЦИЯМИ *****
			//
			boolState = ResourceConverter.GetEnabled(StringTable.GetText017());
			// A command is added only when GetEnabled returns Show, so any of them may be missing
			// from the menu.
			if(boolState == BoolState.Show)
			{
				ToolStripMenuItem item = new ToolStripMenuItem();
				item.Tag = StringTable.GetText017();
				// GetText017 and GetText024 use OnSelectedItem; the other commands use
				// OnSelectedAll.
				item.Click += OnSelectedItem;
				commonItemsList.Add(item);
			}

			boolState = ResourceConverter.GetEnabled(StringTable.GetText023());
			if(boolState == BoolState.Show)
			{
				ToolStripMenuItem item = new ToolStripMenuItem();
				item.Tag = StringTable.GetText023();
				item.Click += OnSelectedAll;
				commonItemsList.Add(item);
			}

			boolState = ResourceConverter.GetEnabled(StringTable.GetText021());
			if(boolState == BoolState.Show)
			{
				ToolStripMenuItem item = new ToolStripMenuItem();
				item.Tag = StringTable.GetText021();
				item.Click += OnSelectedAll;
				commonItemsList.Add(item);
			}

			boolState = ResourceConverter.GetEnabled(StringTable.GetText022());
			if(boolState == BoolState.Show)
			{
				ToolStripMenuItem item = new ToolStripMenuItem();
				item.Tag = StringTable.GetText022();
				item.Click += OnSelectedAll;
				commonItemsList.Add(item);
			}

			boolState = ResourceConverter.GetEnabled(StringTable.GetText024());
			if(boolState == BoolState.Show)
			{
				ToolStripMenuItem item = new ToolStripMenuItem();
				item.Tag = StringTable.GetText024();
				item.Click += OnSelectedItem;
				commonItemsList.Add(item);
			}

			// Closes the position group with a separator only if that group produced any item.
			if(commonItemsList.Count > 0)
				commonItemsList.Add(new ToolStripSeparator());

			// ***** КОМАНДЫ СО СТОПОРДЕРАМИ *****
			//
			if(commonItemsList.Count > 0 && !(commonItemsList[commonItemsList.Count - 1] is ToolStripSeparator))
				commonItemsList.Add(new ToolStripSeparator());

			// The stop-order group follows; its commands also go through OnSelectedAll.
			boolState = ResourceConverter.GetEnabled(StringTable.GetText014());
			if(boolState == BoolState.Show)
			{
				ToolStripMenuItem item = new ToolStripMenuItem();
				item.Tag = StringTable.GetText014();
				item.Click += OnSelectedAll;
				commonItemsList.Add(item);
			}

			boolState = ResourceConverter.GetEnabled(StringTable.GetText018());
			if(boolState == BoolState.Show)
			{
				ToolStripMenuItem item = new ToolStripMenuItem();
				item.Tag = StringTable.GetText018();
				item.Click += OnSelectedAll;
				commonItemsList.Add(item);
			}

			boolState = ResourceConverter.GetEnabled(StringTable.GetText016());
			if(boolState == BoolState.Show)
			{
				ToolStripMenuItem item = new ToolStripMenuItem();
				item.Tag = StringTable.GetText016();
				item.Click += OnSelectedAll;
				commonItemsList.Add(item);
			}

			boolState = ResourceConverter.GetEnabled(StringTable.GetText019());
			if(boolState == BoolState.Show)
			{
				ToolStripMenuItem item = new ToolStripMenuItem();
				item.Tag = StringTable.GetText019();
				item.Click += OnSelectedAll;
				commonItemsList.Add(item);
			}

			boolState = ResourceConverter.GetEnabled(StringTable.GetText020());
			if(boolState == BoolState.Show)
			{
				ToolStripMenuItem item = new ToolStripMenuItem();
				item.Tag = StringTable.GetText020();
				// This item has no click handler of its own; its dropdown holds trail-offset
				// entries from GuiCore, which are wired to OnSelectedAll.
				item.DropDownItems.AddRange(GuiCore.CreateTrailOffsetMenu(ControlPoint, OnSelectedAll).ToArray());
				commonItemsList.Add(item);
			}

			// Adds a closing separator unless the list is empty or already ends with one, so two
			// separators never sit side by side.
			if(commonItemsList.Count > 0 && !(commonItemsList[commonItemsList.Count - 1] is ToolStripSeparator))
				commonItemsList.Add(new ToolStripSeparator());

			// Remembers exactly the panel's own items, so ContextMenuStrip_Opening touches only
			// these and not the base items.
			mItems = commonItemsList;
			// Inserting at 0 from last to first keeps the list's order. For example, [A, B, sep]
			// becomes A, B, sep at the top of the menu.
			for(int i = commonItemsList.Count - 1; i >= 0; i--)
				contextMenuStrip.Items.Insert(0, commonItemsList[i]);
		}

		/// <summary>
		/// Вызывается перед показом меню
		/// </summary>
		/// <param name="sender">объект, инициирующий событие</param>
		/// <param name="e">параметры события</param>
		protected override void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
		{
			// The base opening logic runs first, so the states set below take precedence.
			base.ContextMenuStrip_Opening(sender, e);
			List<ITableItem> list = SelectedItems;
			if(list == null || list.Count == 0)
			{
				// With no selection, the cells in SlippedButtonList supply the positions, and
				// cells without a TableItem are skipped. The list can still end up null or empty.
				List<LayoutCell> cList = table.SlippedButtonList;
				if(cList != null && cList.Count > 0)
				{
					list = new List<ITableItem>();
					foreach(LayoutCell c in cList)
					{
						if(c.TableItem != null)
							list.Add(c.TableItem);
					}
				}
			}

			Instrument instr = null;
			Account acc = null;

			// Either value may stay null, which hides the matching command in cases 4 and 5.
			GetInstAndAccFromOrderOrPositionItemOrPanelValues(ref instr, ref acc);

			foreach(ToolStripItem tsmi in mItems)
			{
				ToolStripMenuItem menuItem = tsmi as ToolStripMenuItem;
				if(menuItem != null)
				{
					// IndexOf gives -1 for a tag not found in CommandTags, which falls to the
					// default case.
					switch(Array.IndexOf(CommandTags, menuItem.Tag as String))
					{
						case 0:
							// With no positions the item is re-localized and disabled. With one,
							// it shows that position's order number between the GetText025 and
							// GetText026 strings. With several, it shows the GetText027 text.
							if(list == null || list.Count == 0)
							{
								GuiCore.LocalizeMenuItem(menuItem, ControlPoint.Settings.Locale);
								menuItem.Enabled = false;
							}
							if(list != null && list.Count == 1)
							{
								GuiCore.LocalizeMenuItem(menuItem, ControlPoint.Settings.Locale);
								menuItem.Text += StringTable.GetText025() + ((Position)list[0].DataObject).OrderNumber + StringTable.GetText026();
								menuItem.Enabled = true;
							}
							else if(list != null && list.Count > 1)
							{
								menuItem.Text = ResourceConverter.GetString(StringTable.GetText027());
								menuItem.Enabled = true;
							}
							break;
						case 1:
							// Enabled only for exactly one position that has a stop-loss order;
							// case 2 does the same check for the take-profit order.
							menuItem.Enabled = (list != null && list.Count == 1 && ((Position)list[0].DataObject).SLOrder != null);
							break;
						case 2:
							menuItem.Enabled = (list != null && list.Count == 1 && ((Position)list[0].DataObject).TPOrder != null);
							break;
						case 3:
							if(list != null && list.Count == 1)
							{
								TrailingStop trailStop = ((Position)list[0].DataObject).TrailingStop;
								// A position with no trailing stop passes -1 as the offset to
								// ProcessTrailOffsetMenu.
								double trailOffset = trailStop != null ? trailStop.TrailOffset : -1;
								GuiCore.ProcessTrailOffsetMenu(menuItem.DropDownItems, trailOffset);
								menuItem.Enabled = true;
							}
							else
							{
								menuItem.Checked = false;
								menuItem.Enabled = false;
							}
							break;
						case 4:
							// Cases 4 and 5 toggle Visible instead of Enabled, so the command is
							// hidden when there is no instrument or account.
							if(instr != null)
							{
								GuiCore.LocalizeMenuItem(menuItem, ControlPoint.Settings.Locale);
								menuItem.Text += StringTable.GetText025() + instr + StringTable.GetText026();
								menuItem.Visible = true;
							}
							else
								menuItem.Visible = false;
							break;
						case 5:
							if(acc != null)
							{
								// A single connection gets a fixed text with no account name
								// added.
								if(ControlPoint.IsSingleConnection)
									menuItem.Text = ResourceConverter.GetString(StringTable.GetText028());
								else
								{
									GuiCore.LocalizeMenuItem(menuItem, ControlPoint.Settings.Locale);
									menuItem.Text += StringTable.GetText025() + acc + StringTable.GetText026();
								}
								menuItem.Visible = true;
							}
							else
								menuItem.Visible = false;
							break;
						case 6:
						case 7:
						case 8:
							// Commands 6, 7 and 8 need exactly one position.
							menuItem.Enabled = (list != null && list.Count == 1);
							break;
						case 9:
							// Enabled only for two positions on the same instrument with opposite
							// BuySell. For example, a buy and a sell on one instrument qualify,
							// while two buys do not. The inner break skips the disable below.
							if(list != null && list.Count == 2)
							{
								Position pos1 = (Position)list[0].DataObject;
								Position pos2 = (Position)list[1].DataObject;
								if(pos1.Instrument == pos2.Instrument && pos1.BuySell != pos2.BuySell)
								{
									menuItem.Enabled = true;
									break;
								}
							}
							menuItem.Enabled = false;
							break;
						// Items whose tag is not in CommandTags keep their state.
						default:
							break;
					}
				}
			}
		}
		#endregion
	}
	#endregion CPOSITIONS (СПИСОК ПОЗИЦИЙ)
}
