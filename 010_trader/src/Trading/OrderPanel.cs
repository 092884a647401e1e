using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using core.data;
using core.interfaces;
using guicore;
using guicore.controls.element;
using guicore.interfaces;
using interfaces;
using utils.resources;

namespace Trading
{
	/// <summary>Панель заявок (OrderItem)</summary>
	internal class OrderPanel : LayoutPanelBase
	{
		/// <summary>Показывать стоп-приказы позиций</summary>
		private bool showSLTPOrders = true;

		/// <summary>Команды меню панели</summary>
		private static String[] sCommandTags;

		/// <summary>Конструктор</summary>
		/// <param name="controlPoint">Точка доступа к ядру системы</param>
		/// <param name="newPanelCreated">Флаг новой панели</param>
		public OrderPanel(IDataCacheAccessControl controlPoint, bool newPanelCreated)
			: base(controlPoint, newPanelCreated)
		{
		}

		/// <summary>Стоп-приказы позиций видны в таблице</summary>
		internal bool ShowSLTPOrders
		{
			get { return showSLTPOrders; }
		}

		private static String[] CommandTags
		{
			get
			{
				if (sCommandTags == null)
				{
					sCommandTags = new String[] { StringTable.GetText336(), StringTable.GetText083(), StringTable.GetText056() };
				}
				return sCommandTags;
			}
		}

		protected override void OnConnectToCore()
		{
			base.OnConnectToCore();
			ControlPoint.AddOrderEvent += OnAddOrder;
			ControlPoint.RemoveOrderEvent += OnRemoveOrder;
		}

		protected override void OnDisconnectFromCore()
		{
			base.OnDisconnectFromCore();
			ControlPoint.AddOrderEvent -= OnAddOrder;
			ControlPoint.RemoveOrderEvent -= OnRemoveOrder;
		}

		protected override void OnLoadCache(BaseDataCache dataCache)
		{
			if (LayoutPanel != null && dataCache.Loaded)
			{
				LayoutPanel.RemoveItemList(dataCache);
				LayoutPanel.AddItemList(dataCache.GetOrderList);
			}
			base.OnLoadCache(dataCache);
		}

		private void OnAddOrder(BaseDataCache sender, Order order)
		{
			if (LayoutPanel != null && !(order is Position))
			{
				LayoutPanel.AddItem(order);
			}
		}

		private void OnRemoveOrder(BaseDataCache sender, Order order)
		{
			if (LayoutPanel != null)
			{
				LayoutPanel.RemoveItem(order);
			}
		}

		protected override LayoutTable CreateTable(IDataCacheAccessControl controlPoint)
		{
			return new LayoutTable(OrderItem.Descriptor, controlPoint);
		}

		protected override void LayoutPanel_OnCreateItemRequestEvent(object sender, LayoutCreateItemArgs e)
		{
			Order order = (Order)e.DataObject;
			OrderItem item = new OrderItem(order, ControlPoint, this);
			LayoutRow row = new LayoutRow(item, ControlPoint);
			LayoutColumnCollection columns = table.Columns;
			for (int i = 0; i < columns.Count; i++)
			{
				int colId = columns[i].TableItemIndex;
				if (colId == 14)
					row.Add(new LayoutCellButton(item, colId));
				else if (colId == 3)
					row.Add(new LayoutCellAmount(item, colId));
				else if (colId == 4 || (colId >= 9 && colId <= 11))
					row.Add(new LayoutCellPrice(item, colId));
				else
					row.Add(new LayoutCell(item, colId));
			}
			e.VisualObject = row;
		}

		/// <summary>Кнопка "Отменить"</summary>
		protected override void OnButtonCellClick(object sender, LayoutCellEventArgs e)
		{
			if (e.Cell != null && e.Cell.TableItem != null)
			{
				e.Cell.TableItem.SetValue(e.Cell.Column.Name, null);
			}
		}

		/// <summary>Двойной щелчок - форма заявки</summary>
		protected override void OnCellDoubleClick(object sender, LayoutCellEventArgs e)
		{
			if (e.Cell == null || e.Cell is LayoutCellButton || e.Cell.TableItem == null)
			{
				return;
			}
			Order order = e.Cell.TableItem.DataObject as Order;
			if (order != null)
			{
				GuiCore.DoAction(this, StringTable.GetText336(), new OrderCallbackArgs(order, null));
			}
		}

		protected override void OnSetCellCursor(object sender, LayoutCursorArgs e)
		{
			if (e.Cell is LayoutCellButton)
			{
				e.Cursor = Cursors.Hand;
			}
		}

		protected override void OnAskRowSelectBySellClick(object sender, LayoutCellEventArgs e)
		{
			e.Cancel = e.Cell is LayoutCellButton;
		}

		protected override void CreateMenu(ContextMenuStrip contextMenuStrip)
		{
			base.CreateMenu(contextMenuStrip);
			contextMenuStrip.Items.Insert(0, new ToolStripSeparator());
			for (int i = CommandTags.Length - 1; i >= 0; i--)
			{
				ToolStripMenuItem item = new ToolStripMenuItem();
				item.Tag = CommandTags[i];
				item.Click += OnOrderCommand;
				contextMenuStrip.Items.Insert(0, item);
			}
		}

		protected override void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
		{
			base.ContextMenuStrip_Opening(sender, e);
			Order order = SelectedOrder;
			foreach (String tag in CommandTags)
			{
				ToolStripMenuItem item = GuiCore.GetMenuCommandById(ContextMenuStrip.Items, tag);
				if (item != null)
				{
					item.Enabled = order != null;
				}
			}
		}

		/// <summary>Выбранная заявка</summary>
		private Order SelectedOrder
		{
			get
			{
				ITableItem item = SelectedItem;
				return item != null ? item.DataObject as Order : null;
			}
		}

		/// <summary>Команда над выбранной заявкой</summary>
		private void OnOrderCommand(object sender, EventArgs e)
		{
			string tag = ((ToolStripItem)sender).Tag as String;
			Order order = SelectedOrder;
			if (order == null)
			{
				return;
			}
			if (tag == StringTable.GetText056())
			{
				GuiCore.DoAction(this, tag, new CancelOrderArgs(order, null));
			}
			else if (tag == StringTable.GetText083())
			{
				GuiCore.DoAction(this, tag, new TableItemArgs(SelectedItem, null));
			}
			else
			{
				GuiCore.DoAction(this, tag, new OrderCallbackArgs(order, null));
			}
		}

		public override string ToString()
		{
			return StringTable.GetText175();
		}
	}
}
