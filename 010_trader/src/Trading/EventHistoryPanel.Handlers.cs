using System;
using System.Collections.Generic;
using System.Windows.Forms;
using core.data;
using core.interfaces;
using guicore;
using guicore.controls.element;
using guicore.interfaces;
using interfaces;

namespace Trading
{
	/// <summary>Панель событий: таблица и команды</summary>
	partial class EventHistoryPanel
	{
		/// <summary>Таблица событий</summary>
		protected override LayoutTable CreateTable(IDataCacheAccessControl controlPoint)
		{
			return new LayoutTable(EventItem.Descriptor, controlPoint);
		}
		/// <summary>Кнопок в таблице событий нет</summary>
		protected override void OnButtonCellClick(object sender, LayoutCellEventArgs e)
		{
			if (e.Cell != null && e.Cell.TableItem != null)
			{
				e.Cell.TableItem.SetValue(e.Cell.Column.Name, null);
			}
		}
		/// <summary>Двойной щелчок - квитанция события</summary>
		protected override void OnCellDoubleClick(object sender, LayoutCellEventArgs e)
		{
			Event evt = (e.Cell != null && e.Cell.TableItem != null) ? e.Cell.TableItem.DataObject as Event : null;
			if (evt != null && evt.Report != null)
			{
				GuiCore.DoAction(this, StringTable.GetText196(), new ShowTicketArgs(evt.Report));
			}
		}
		/// <summary>Курсор над строкой с квитанцией</summary>
		protected override void OnSetCellCursor(object sender, LayoutCursorArgs e)
		{
			LayoutCell cell = e.Cell as LayoutCell;
			Event evt = (cell != null && cell.TableItem != null) ? cell.TableItem.DataObject as Event : null;
			if (evt != null && evt.Report != null)
			{
				e.Cursor = Cursors.Hand;
			}
		}
		/// <summary>Выбор строки при нажатии кнопки</summary>
		protected override void OnAskRowSelectBySellClick(object sender, LayoutCellEventArgs e)
		{
			e.Cancel = false;
		}
		/// <summary>Новое событие</summary>
		private void OnAddEventHistory(BaseDataCache sender, Event evt)
		{
			if (LayoutPanel != null)
			{
				LayoutPanel.AddItem(evt);
			}
		}
		/// <summary>Запрос событий за сегодня у всех подключений</summary>
		private void OnAddTestEventClick(object sender, EventArgs e)
		{
			foreach (BaseDataCache dataCache in ControlPoint.ActiveCaches)
			{
				GetEventsArgs args = new GetEventsArgs(DateTime.UtcNow.Date, DateTime.UtcNow, dataCache, null);
				ResponseEventArgs response = ControlPoint.SetAction(dataCache.VendorName, this, args);
				GuiCore.ShowResultMessage(response, response != null ? response.Response : "", WorkSpace);
			}
		}
	}
}
