namespace Trading
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;

	using core.data;

	using guicore;
	using guicore.controls.element;
	using guicore.dataview;
	using guicore.interfaces;

	partial class InstrumentListPanel
	{
		/// <summary>
		/// Признак наличия выбранных ячеек, которые можно удалить
		/// </summary>
		private bool mAddInstr;

		/// <summary>
		/// Создание ячейки для инструмента (или для сохраненной строки заявки)
		/// </summary>
		private void OnCreateItemRequestEvent(object sender, LayoutCreateItemArgs e)
		{
			InstrumentItem item = e.DataObject as InstrumentItem;
			if (item == null)
			{
				item = new InstrumentItem(e.DataObject as Instrument, ControlPoint);
			}
			OrderCell cell = new OrderCell(item, ControlPoint);
			cell.Style = Style;
			e.VisualObject = cell;
		}

		/// <summary>
		/// Нажатие мыши на свободном месте панели снимает выделение
		/// </summary>
		private void OnMouseDownEvent(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && !mLayoutPanel.IsEditing)
			{
				mLayoutPanel.ClearSelected();
				mAddInstr = false;
			}
		}

		/// <summary>
		/// Выбор ячейки: связанные панели получают ее инструмент
		/// </summary>
		private void OnSelectCellEvent(object sender, CellSelectedEventArgs e)
		{
			mAddInstr = e.Selected || (mLayoutPanel.SelectedCells != null && mLayoutPanel.SelectedCells.Count > 0);
			if (autoSelect && e.Selected && e.Cell != null && e.Cell.Instrument != null)
			{
				base.changeSymbol(e.Cell.Instrument.ToString(), true);
			}
		}

		/// <summary>
		/// Удалить выбранные ячейки
		/// </summary>
		private void OnDeleteItemFromLayoutPanel(object sender, EventArgs e)
		{
			List<Cell> cells = mLayoutPanel.SelectedCells;
			if (cells != null && cells.Count > 0)
			{
				mLayoutPanel.RemoveCellList(new List<Cell>(cells));
			}
			mAddInstr = false;
		}

		/// <summary>
		/// Добавить ячейку с новым инструментом
		/// </summary>
		private void OnAddInstrumentToLayoutPanel(object sender, EventArgs e)
		{
			mLayoutPanel.CreateNewCell();
		}

		/// <summary>
		/// Новая заявка по инструменту выбранной ячейки
		/// </summary>
		private void OnAddOrderToLayoutPanel(object sender, EventArgs e)
		{
			Cell cell = mLayoutPanel.SelectedCell;
			if (cell != null && cell.Instrument != null)
			{
				GuiCore.DoAction(this, StringTable.GetText497(), new NewOrderArgs(cell.Instrument, cell.Account));
			}
		}
	}
}
