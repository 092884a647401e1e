namespace Trading
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;

	using core.data;
	using core.interfaces;

	using guicore;
	using guicore.controls.element;

	using interfaces;

	using utils.resources;

	partial class PositionsPanel2
	{
		#region ТАБЛИЦА @@

		protected override LayoutTable CreateTable(IDataCacheAccessControl controlPoint)
		{
			return new LayoutTable(PositionItem.Descriptor, controlPoint);
		}

		/// <summary>
		/// Кнопка в строке (закрыть позицию)
		/// </summary>
		protected override void OnButtonCellClick(object sender, LayoutCellEventArgs e)
		{
			if (e.Cell != null && e.Cell.TableItem != null)
				e.Cell.TableItem.SetValue(e.Cell.Column.Name, null);
		}

		/// <summary>
		/// Двойной щелчок - подробности позиции
		/// </summary>
		protected override void OnCellDoubleClick(object sender, LayoutCellEventArgs e)
		{
			if (e.Cell == null || e.Cell is LayoutCellButton || e.Cell.TableItem == null)
				return;
			Position pos = e.Cell.TableItem.DataObject as Position;
			if (pos != null)
				GuiCore.DoAction(this, StringTable.GetText023(), new OrderCallbackArgs(pos, null));
		}

		protected override void OnSetCellCursor(object sender, LayoutCursorArgs e)
		{
			if (e.Cell is LayoutCellButton)
				e.Cursor = Cursors.Hand;
		}

		/// <summary>
		/// Нажатие кнопки не выделяет строку
		/// </summary>
		protected override void OnAskRowSelectBySellClick(object sender, LayoutCellEventArgs e)
		{
			e.Cancel = e.Cell is LayoutCellButton;
		}

		private void OnAddPosition(BaseDataCache sender, Position position)
		{
			if (LayoutPanel != null)
				LayoutPanel.AddItem(position);
		}

		private void OnRemovePosition(BaseDataCache sender, Position position)
		{
			if (LayoutPanel != null)
				LayoutPanel.RemoveItem(position);
		}

		#endregion ТАБЛИЦА

		#region КОНТЕКСТНОЕ МЕНЮ @@

		/// <summary>
		/// Выбранные позиции, а если их нет - позиции нажатых кнопок
		/// </summary>
		private List<Position> GetSelectedPositions()
		{
			List<Position> positions = new List<Position>();
			List<ITableItem> list = SelectedItems;
			if (list == null || list.Count == 0)
			{
				list = new List<ITableItem>();
				List<LayoutCell> cList = table.SlippedButtonList;
				if (cList != null)
				{
					foreach (LayoutCell c in cList)
					{
						if (c.TableItem != null)
							list.Add(c.TableItem);
					}
				}
			}
			foreach (ITableItem item in list)
			{
				Position pos = item.DataObject as Position;
				if (pos != null)
					positions.Add(pos);
			}
			return positions;
		}

		/// <summary>
		/// Инструмент и счет выбранной строки; счет - единственный счет, если строки нет
		/// </summary>
		private void GetInstAndAccFromOrderOrPositionItemOrPanelValues(ref Instrument instr, ref Account acc)
		{
			ITableItem item = SelectedItem;
			if (item != null)
			{
				instr = item.Instrument;
				acc = item.Account;
				return;
			}
			List<Position> positions = GetSelectedPositions();
			if (positions.Count > 0)
			{
				instr = positions[0].Instrument;
				acc = positions[0].Account;
				return;
			}
			if (ControlPoint.TradableAccountsCount == 1)
			{
				foreach (BaseDataCache cache in ControlPoint.ActiveCaches)
				{
					if (cache.MainAccount != null)
					{
						acc = cache.MainAccount;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Команды над выбранными позициями: закрыть, встречное закрытие
		/// </summary>
		private void OnSelectedItem(object sender, EventArgs e)
		{
			string tag = ((ToolStripItem)sender).Tag as String;
			List<Position> positions = GetSelectedPositions();
			if (positions.Count == 0)
				return;
			if (tag == StringTable.GetText017())
			{
				if (positions.Count == 1)
					GuiCore.DoAction(this, tag, new ClosePositionArgs(positions[0], null));
				else
					GuiCore.DoAction(this, tag, new ClosePositionListArgs(positions, false, null));
			}
			else if (tag == StringTable.GetText024())
			{
				GuiCore.DoAction(this, tag, new ClosePositionListArgs(positions, true, null));
			}
			table.ClearSlippedButtons();
		}

		/// <summary>
		/// Команды по инструменту, счету и стоп-приказам выбранной позиции
		/// </summary>
		private void OnSelectedAll(object sender, EventArgs e)
		{
			ToolStripItem menuItem = (ToolStripItem)sender;
			string tag = menuItem.Tag as String;
			List<Position> positions = GetSelectedPositions();
			if (menuItem.OwnerItem != null && (menuItem.OwnerItem.Tag as String) == StringTable.GetText020())
			{
				if (positions.Count == 1)
					SetTrailingStop(positions[0], menuItem);
				return;
			}
			if (tag == StringTable.GetText021() || tag == StringTable.GetText022())
			{
				Instrument instr = null;
				Account acc = null;
				GetInstAndAccFromOrderOrPositionItemOrPanelValues(ref instr, ref acc);
				if (tag == StringTable.GetText021() && instr != null)
					GuiCore.DoAction(this, tag, new ClosePositionByInstrumentArgs(instr, false, null));
				else if (tag == StringTable.GetText022() && acc != null)
					GuiCore.DoAction(this, tag, new ClosePositionByAccountArgs(acc, false, null));
				return;
			}
			if (positions.Count == 1)
				GuiCore.DoAction(this, tag, new OrderCallbackArgs(positions[0], null));
		}

		/// <summary>
		/// Трейлинг-стоп позиции: смещение из меню, свое смещение или отключение
		/// </summary>
		private void SetTrailingStop(Position pos, ToolStripItem menuItem)
		{
			ToolStripItemCollection items = ((ToolStripMenuItem)menuItem.OwnerItem).DropDownItems;
			int offset;
			if (int.TryParse(menuItem.Tag as String, out offset))
			{
				pos.DataCache.SetTrailingStop(pos.OrderNumber, offset);
			}
			else if (items.IndexOf(menuItem) == items.Count - 1)
			{
				if (!ControlPoint.Settings.ConfirmRemoveTrailingStop ||
					MessageBox.Show(ResourceConverter.GetString(StringTable.GetText020()) + StringTable.GetText025() + pos.OrderNumber + StringTable.GetText026(),
						ResourceConverter.GetString(StringTable.GetText020()), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					pos.DataCache.RemoveTralingStop(pos.OrderNumber);
			}
			else
			{
				TrailingStop trailStop = pos.TrailingStop;
				double trailOffset = trailStop != null ? trailStop.TrailOffset : 10;
				if (GuiCore.SelectCustomTrailOffset(ref trailOffset, WorkSpace))
					pos.DataCache.SetTrailingStop(pos.OrderNumber, trailOffset);
			}
		}

		#endregion КОНТЕКСТНОЕ МЕНЮ
	}
}
