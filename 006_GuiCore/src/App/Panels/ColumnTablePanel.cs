/*
 * Panel that shows a two-column table, headed "Страна" and "Время", inside a LayoutTable. The
 * constructor centres the window, docks it left by default and adds the Link title button.
 * CreateMenu adds one context-menu item. OnCreateMainControl builds the column definitions and an
 * empty row list. It then creates the table, subscribes to its item-creation event and sets row
 * limit, grouping and docking. Last, it assigns the table as the panel's LayoutControl.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using core;
using core.data;

using guicore.controls.panels;
using guicore.controls.element;

using interfaces;

using utils;
using utils.resources;

using App.Forms;

namespace App.Panels
{
	internal partial class ColumnTablePanel : ApplicationPanel
	{
		private LayoutTable FLayoutTable;
		
		/// <summary>
		/// Базовый конструктор. Вызывается только для формирования класса производного типа в методе CreateForm
		/// </summary>
		/// <param name="controlPoint"></param>
		internal ColumnTablePanel(IDataCacheAccessControl controlPoint, bool common)
			: base(controlPoint, common)
		{
			StartPosition = FormStartPosition.CenterScreen;
			dockState = Crownwood.DotNetMagic.Docking.State.DockLeft;
			
			// |= adds the Link bit (0x40) to the flags the base already set, without clearing any
			// of them.
			SetVisibleTitleButtons |= TitleButtons.Link;
		}
	
		/// <summary>
		/// Создание меню с соответствующими методами события нажатия
		/// </summary>
		/// <param name="contextMenuStrip"></param>
		protected override void CreateMenu(ContextMenuStrip contextMenuStrip)
		{
			ToolStripMenuItem item = new ToolStripMenuItem();
			// The tag and the image lookup use the same text key, so the item's identity and its
			// icon stay paired.
			item.Tag = StringTable.LoadText347();
			item.Image = (System.Drawing.Image)utils.resources.ResourceConverter.GetResource(StringTable.LoadText347());
			item.Click += new EventHandler(OnViewMenuSettings);
			contextMenuStrip.Items.Add(item);
		}

		/// <summary>
		/// Создание основного контрола для отображения таблицы
		/// </summary>
		/// <param name="controlPoint"></param>
		protected override void OnCreateMainControl(IDataCacheAccessControl controlPoint)
		{
			List<LayoutColumn> columns = new List<LayoutColumn>();
			// The two ColumnParams differ only in one alignment argument: MiddleLeft here,
			// MiddleCenter for the second column.
			ColumnParams columnParamsHeader = new ColumnParams("Страна", false, false, false, false, false, 150, 20, 150, true, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleLeft, System.Drawing.ContentAlignment.MiddleLeft, null);
			LayoutColumn columnHeader = new LayoutColumn("Страна", 0, columnParamsHeader);
			columnHeader.CellAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			// Only the first column is made resizable. The second keeps whatever IsFixedSize
			// default LayoutColumn has.
			columnHeader.IsFixedSize = false;
			columns.Add(columnHeader);
			ColumnParams columnParams = new ColumnParams("Страна", false, false, false, false, false, 150, 20, 150, true, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleLeft, null);
			columnHeader = new LayoutColumn("Время", 1, columnParams);
			columnHeader.CellAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			columns.Add(columnHeader);
			
			List<LayoutRow> rows = new List<LayoutRow>();
			// The table starts with no rows. The handler subscribed on the next line answers the
			// table's requests to create items.
			FLayoutTable = new LayoutTable(columns, rows, controlPoint, true);
			FLayoutTable.OnCreateItemRequestEvent += new EventHandler<LayoutCreateItemArgs>(FLayoutTable_OnCreateItemRequestEvent);
			FLayoutTable.Dock = System.Windows.Forms.DockStyle.Fill;
			// MaxRowCount, AutoShrink and AddToEnd are set together to configure how the table
			// holds rows, with the cap at 800.
			FLayoutTable.MaxRowCount = 800;
			FLayoutTable.AutoShrink = true;
			FLayoutTable.Visible = true;
			FLayoutTable.AddToEnd = true;
			FLayoutTable.Dock = System.Windows.Forms.DockStyle.Fill;

			// "GroupType" is the key the table groups by. LayoutRow.GetGroupValue passes such a
			// key to the row's TableItem and returns null for rows without one.
			FLayoutTable.GroupKey = "GroupType";
			FLayoutTable.ShowGroupedAmounts = false;
			// The table is handed over only after it is fully configured.
			LayoutControl = FLayoutTable;
		}
		
		
		public override string ToString()
		{
			return "Локальные часы";
		}
	}
}
