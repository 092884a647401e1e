/*
 * Shows a single account as a two-column table in which each column of the AccountItem descriptor
 * becomes a row, with the field name on the left and its value on the right. All value cells read
 * from one AccountItem, which starts with no account. It is pointed at the main account when a
 * data cache finishes loading, at an account carried by items dropped onto the panel, and cleared
 * when its cache is removed. Settings are edited in a two-object dialog and stored as a pair. The
 * table is detached from LayoutControl while base settings are read or written. The item is
 * disposed when the panel closes.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using guicore;
using guicore.controls.element;
using guicore.dataview;

using controls.settings;
using core.data;
using core.utils;
using interfaces;
using utils.settings;

using BaseItem=guicore.dataview.BaseItem;

namespace Trading
{
	partial class AccountSummaryPanel : guicore.controls.panels.ApplicationPanel	
	{
		LayoutTable balanceTable;
        /// <summary>
        /// The single row source behind every value cell; it is re-pointed with SetAccount rather
        /// than recreated.
        /// </summary>
        AccountItem balanceItem;                    

        public AccountSummaryPanel(IDataCacheAccessControl controlPoint, bool newPanelCreated)
            : base(controlPoint, newPanelCreated)
        {
			this.Bounds = new Rectangle(0,0,300,200);
		}

		protected override void OnCreateMainControl(IDataCacheAccessControl controlPoint)
		{
            // Created without an account, so value cells stay empty until OnLoadCache or a drop
            // supplies one.
            balanceItem = new AccountItem(null, controlPoint);

            // Формирем список колонок таблицы
            List<LayoutColumn> columns = new List<LayoutColumn>();
            //
            // колонка "Field"
            ColumnParams colParams = new ColumnParams(StringTable.GetText069(), false,false,false,false,false, 
                150, // ширина
                20, // мин ширина
                150, // макс ширина
                true, // автоподбор высоты строк
                false, // показывать тоталы
                ColumnTotalType.tNone,
                null,
                ContentAlignment.MiddleCenter, ContentAlignment.MiddleLeft, ContentAlignment.MiddleLeft, null);
            LayoutColumn col = new LayoutColumn(StringTable.GetText069(), 0, colParams);
            col.CellAlignment = ContentAlignment.MiddleLeft;
            col.IsFixedSize = false;
            columns.Add(col);
            //
            // колонка "Value"
            colParams = new ColumnParams(StringTable.GetText069(), false,false,false,false,false,
                150, // ширина
                20, // мин ширина
                150, // макс ширина
                true, // автоподбор высоты строк
                false, // показывать тоталы
                ColumnTotalType.tNone, 
                null, 
                ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleLeft, null);
            col = new LayoutColumn(StringTable.GetText070(), 1, colParams);
            col.CellAlignment = ContentAlignment.MiddleCenter;
            columns.Add(col);
            //
            ITableItemDescriptor itemDescriptor = AccountItem.DescriptorObj as ITableItemDescriptor;  
            // Transposed layout: row i shows descriptor column i of balanceItem, so adding a
            // descriptor column adds a row here.
            List<LayoutRow> rows = new List<LayoutRow>();
            for (int i = 0; i < itemDescriptor.Columns.Count; i++)
            {
                ColumnParams item = itemDescriptor.Columns[i];
                LayoutRow row = new LayoutRow(null,null);
                row.Add(new LayoutCellName(item.Name));     // ячейка с названием
                if (i == 0)     // ячейка со значением
                {
                    // Index 0 is the account itself, shown as plain text.
                    row.Add(new LayoutCell(balanceItem, i));  // Текстовая
                }
                else if (i == 7)   // Odds 
                {
                    // Index 7 is drawn as a bar with a maximum of 100, which matches the 0–100
                    // bands AccountItem.Difference uses for that column.
                    LayoutCellValueBar cell2 = new LayoutCellValueBar(balanceItem, i, 100);
                    row.Add(cell2);
                }
                else
                {
                    // Every other index is rendered as a number.
                    LayoutCellNumeric cell2 = new LayoutCellNumeric(balanceItem, i);
                    row.Add(cell2);
                }
                //

                rows.Add(row);
            }
            //
            // создаем таблицу
            balanceTable = new LayoutTable(columns, rows, controlPoint, true);
            balanceTable.OnCellBeginEditEvent += new EventHandler<LayoutCellEditArgs>(balanceTable_OnCellBeginEditEvent);
            balanceTable.OnCellEndEditEvent += new EventHandler<LayoutCellEndEditArgs>(balanceTable_OnCellBeginEditEvent);
            balanceTable.Dock = DockStyle.Fill;
            balanceTable.AllowColumnResize = true;
            balanceTable.AutoShrink = true;
            balanceTable.EnableColumnFiltering = false;
            balanceTable.AllowDrop = true;


            
            //
            balanceTable.EnableSorting = false;
            // Together with sorting off, this leaves the table as a read-only display.
            balanceTable.EnableEditing = false;
            balanceTable.EnableSelecting = false;
            
            
            // The same reference the Settings property detaches and reattaches around base
            // settings access.
            LayoutControl = balanceTable;
            balanceTable.AlignColumnsWidth(null);
		}

        /// <summary>
        /// Only the action whose code equals the GetText068 entry is enabled for this panel.
        /// </summary>
        public override bool EnabledAction(string actionCode)
        {
            return actionCode == StringTable.GetText068();
        }

        protected override void OnClosed(EventArgs e)
        {
            // AccountItem.Dispose calls SetAccount(null) before base disposal, so closing the
            // panel releases the account.
            balanceItem.Dispose();
            base.OnClosed(e);
        }

		#region Меню
		protected override void CreateMenu(ContextMenuStrip contextMenuStrip)
		{
			base.CreateMenu(contextMenuStrip);
			// удаляет Delete панели
			contextMenuStrip.Items.RemoveAt(contextMenuStrip.Items.Count-1);
			// Each call removes whatever is last at that moment, so together they drop the last
			// two base entries; this relies on the base menu keeping them at the end.
			contextMenuStrip.Items.RemoveAt(contextMenuStrip.Items.Count-1);

			//
			// Добавляем меню устанавливки параметров
            ToolStripMenuItem settingsItem = new ToolStripMenuItem();

			// The tag and the image resource are looked up with the same string-table key.
			settingsItem.Tag = StringTable.GetText004();
            settingsItem.Image = (Image)utils.resources.ResourceConverter.GetResource(StringTable.GetText004());
			settingsItem.Click += new EventHandler(this.OnViewMenuSettings);	
			// Inserted at index 0, so the settings entry comes first in the menu.
			contextMenuStrip.Items.Insert(0,settingsItem);
		}

		public override void OnViewMenuSettings(object sender, EventArgs e)
		{
            // The order of the Add calls matters: SettingsList[0] and [1] are written back to
            // settingsObj and extraSettingsObj. Nothing changes unless the dialog returns OK.
            List<ICloneable> propObjects = new List<ICloneable>();
            //
            propObjects.Add(settingsObj);
            propObjects.Add(extraSettingsObj);
            //
            PropertiesEditorScr dlg = new PropertiesEditorScr(VisName,propObjects);
            dlg.Style = this.Style;
            //
            if(dlg.ShowDialog() == DialogResult.OK)
            {
                settingsObj = dlg.SettingsList[0];
                extraSettingsObj = dlg.SettingsList[1];
            }
		}
		#endregion

		#region IGUIStateControl
        /// <summary>
        /// The panel contributes no entries to the new, filters, common, view or export menus.
        /// </summary>
        public override ToolStripMenuItem[] CreateNewMenu()
		{
			return null;
		}
        public override ToolStripMenuItem CreateFiltersMenu()
		{
			return null;
		}

        public override ToolStripMenuItem[] CreateCommonMenu()
		{
			return null;
		}

        public override ToolStripMenuItem CreateViewMenu()
		{
			return null;
		}

        public override ToolStripMenuItem CreateExportMenu()
		{
			return null;
		}
		#endregion

		#region отлов событий данных
		protected override void OnLoadCache(BaseDataCache dataCache)
		{
			// Ignored until the cache reports it is loaded. Any edit in progress is ended with
			// CompleteEditing(false) before the row source changes.
			if(dataCache.Loaded)
			{
				if(balanceTable.IsEditing)
				{
					balanceTable.CompleteEditing(false);
				}
				// Replaces whatever account was shown before, including one chosen by drag and
				// drop.
				balanceItem.SetAccount(dataCache.MainAccount);

			}
			//
			base.OnLoadCache(dataCache);
		}

		protected override void OnRemoveCache(BaseDataCache dataCache)
		{
			// Clears only when the removed cache is the one the shown account belongs to; other
			// caches leave the panel as it is.
			if(balanceItem.DataCache == dataCache)
			{
				balanceItem.SetAccount(null);
			}
		}
		#endregion

		#region Локализация
        public override void Localize(string locale)
		{
			base.Localize(locale);

			// Refreshes only cell 0 of each row, the name cell, so field labels follow the new
			// locale while values are untouched.
			foreach(LayoutRow row in balanceTable.Rows)
			{
				((LayoutCell)row[0]).UpdateCell(null);
			}
		}
		#endregion

		#region Settings
		
		public override ICloneable SpecialSettings
		{
			get
			{
				// Extra settings go first and main settings second; the setter reads them back in
				// the same order.
				PairSettings settings = new PairSettings();
				settings.SetFirst(extraSettingsObj);
				settings.SetSecond(settingsObj);
				return settings;
			}
			set
			{
				PairSettings settings = value as PairSettings;
				// A value that is not a PairSettings is ignored, and the current settings stay.
				if(settings != null)
				{
					extraSettingsObj = settings.GetFirst();
					settingsObj = settings.GetSecond();
				}
			}
		}

		public override ICloneable Settings
		{
			get
			{
				// отцепляем вид, чтобы он не сериализовался
				LayoutControl = null;
				ICloneable settings = base.Settings;
				// цепляем его обратно
				LayoutControl = balanceTable;
				return settings;
			}
			set
			{
				// The same detach happens while base applies new settings, and then the table is
				// reattached.
				LayoutControl = null;
				base.Settings = value;
				LayoutControl = balanceTable;
			}
		}
		#endregion

		public override string ToString()
		{
			return StringTable.GetText067();
		}

        #region Drag-and-Drop
        protected override void DragDropEvent(object sender, DragEventArgs e)
        {
            // Uses the first dragged item that has an account and ignores the rest; if none has
            // one, the shown account stays.
            List<ITableItem> tableItems = GuiCore.GetItems((core.interfaces.DraggedArgs)e.Data.GetData(typeof(core.interfaces.DraggedArgs)));
            //
            if (tableItems != null)
            {
                foreach (ITableItem item in tableItems)
                {
                    if (item.Account != null)
                    {
                        balanceItem.SetAccount(item.Account);
                        return;
                    }
                }
            }
        }

        protected override void DragEnterEvent(object sender, DragEventArgs e)
        {
            // Only the first dragged item is checked here, while DragDropEvent scans all of them.
            // Without an account, Effect is left unchanged and the drop is not offered.
            ITableItem item = GuiCore.GetFirstItem((core.interfaces.DraggedArgs)e.Data.GetData(typeof(core.interfaces.DraggedArgs)));
            if (item != null && item.Account != null)
            {
                e.Effect = DragDropEffects.Copy;
            }
        }
        #endregion
    }
}
