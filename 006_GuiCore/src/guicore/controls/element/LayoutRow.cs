using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using core;
using core.data;

using interfaces;

using utils;

using App.Layout;

namespace guicore.controls.element
{
	// Класс, описывающий строку таблицы для вывода данных. Содержит коллекцию типа LayoutCell, которя должна содержать такое же количество ячеек, как и
	// число колонок в таблице, вывод которой идет в эту строку. Количество колонок и ячеек после создания объекта менять нельзя. При изменении колонок или
	// вывода объекта в другую таблицу следует создавать новый объект
	public partial class LayoutRow
	{
		// Точка доступа к кэшу данных
		private IDataCacheAccessControl ControlPoint;
		// Объект, к которому привязана строка
		protected LayoutTable FTable;
		// Строка таблицы, для которой осуществляется вывод как строчка таблицы
		private ITableItem FTableItem;
		// Строка заголовка группы, к которой относится данная строка
		private GroupHeaderRow FGroupRow;
		// Указание на то, что строка входит в группу
		private bool FIsGrouped;
		// Выделение строки
		private bool Selections;
		
		// Коллекция ячеек, содержащих значение для необходимой колонки
		private List<LayoutCell> OutputValueList = new List<LayoutCell>();
	
		// Внутренняя переменная состояния видимости элемента
		private bool internalVisible = true;
	
		// Объект, к которому привязана строка.
		// При присвоении свойства ВСЕМ ЯЧЕЙКАМ в строке присваивается соответствующий объект колонки.
		// При прапотке всем ЯЧЕЙКАМ присваивается null
		public virtual LayoutTable Table
		{
			get { return FTable; }
			set
			{
				if (value != FTable)
				{
					FTable = value;
					if (value != null)
					{
						LayoutColumnCollection columnCollection = value.Columns;
						for (int i = 0; i < OutputValueList.Count; i++)
						{
							LayoutCell cell = OutputValueList[i];
							cell.Column = columnCollection[i];
							cell.Table = value;
							cell.UpdateDictionary();
						}
					}
					else
					{
						for (int i = 0; i < OutputValueList.Count; i++)
						{
							LayoutCell cell = OutputValueList[i];
							cell.Column = null;
							cell.Table = null;
						}
					}
				}
			}
		}
		

		/// <summary>
		/// Строка, для которой идет вывод данных. Например, сумма
		/// </summary>
		public ITableItem TableItem
		{
			get { return FTableItem; }
		}

		/// <summary>
		/// Строка заголовка группы, к которой относится данная строка
		/// </summary>
		internal GroupHeaderRow GroupRow
		{
			get { return FGroupRow; }
			set { FGroupRow = value; }
		}

		/// <summary>
		/// Указание на то, что строка входит в группу
		/// </summary>
		internal bool IsGrouped
		{
			get { return FIsGrouped; }
			set { FIsGrouped = value; }
		}

		/// <summary>
		/// Конструктор для отображения значений сумм сделок
		/// </summary>
		/// <param name="tableItem"></param>
		/// <param name="controlPoint"/>
		public LayoutRow(ITableItem tableItem, IDataCacheAccessControl controlPoint)
		{
			FTableItem = tableItem;
			ControlPoint = controlPoint;
			if (tableItem != null)
			{
				tableItem.Tag = this;
			}
		}
	
	
		/// <summary>
		/// Освобождает строку таблицы
		/// </summary>
		public virtual void Dispose()
		{
			if (FTableItem != null)
			{
				FTableItem.Dispose();
			}
		}

		/// <summary>
		/// Ячейка строки с указанным индексом. Вне допустимого диапазона возвращается null
		/// </summary>
		/// <param name="index">Индекс ячейки, для которой осуществляется вывод</param>
		/// <returns></returns>
		public virtual LayoutCell this[int index]
		{
			get
			{
				if (index >= 0 && index < OutputValueList.Count)
				{
					return OutputValueList[index];
				}
				return null;
			}
		}

		/// <summary>
		/// Возвращает ячейку, у которой индекс элемента совпадает с переданным значением
		/// </summary>
		/// <param name="itemIndex"></param>
		/// <returns></returns>
		public LayoutCell GetCellByItemIndex(int itemIndex)
		{
			foreach(LayoutCell cell in OutputValueList)
			{
				if (cell.ItemIndex == itemIndex)
				{
					return cell;
				}
			}
			return null;
		}

		
		/// <summary>
		/// Возвращает максимальную высоту ячеек строки
		/// </summary>
		/// <param name="gr"/>
		/// <returns></returns>
		internal virtual int GetMaxCellHeight(Graphics gr)
		{
			int result = 0;
			foreach(LayoutCell cell in OutputValueList)
			{
				if (cell != null)
				{
					int value = cell.MeasureHeight(gr);
					if (value > result)
					{
						result = value;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Количество ячеек в строке
		/// </summary>
		public virtual int Count
		{
			get { return OutputValueList.Count;}
		}

		/// <summary>
		/// Добавление новой ячейки в строку
		/// </summary>
		/// <param name="cell"></param>
		public void Add(LayoutCell cell)
		{
			OutputValueList.Add(cell);
			cell.Row = this;
		}
		
		/// <summary>
		/// Перемещение ячейки на новую позицию со сдвигом остальных ячеек
		/// </summary>
		/// <param name="indexOld"></param>
		/// <param name="indexNew"></param>
		internal virtual void MoveCell(int indexOld, int indexNew)
		{
			LayoutCell cellMove = OutputValueList[indexOld];
			int i = indexOld;
			if (indexOld < indexNew)
			{
				for(; i < indexNew; i++)
				{
					OutputValueList[i] = OutputValueList[i + 1];
				}
			}
			else if (indexOld > indexNew)
			{
				for(; i > indexNew; i--)
				{
					OutputValueList[i] = OutputValueList[i - 1];
				}
			}
			OutputValueList[i] = cellMove;
		}

		/// <summary>
		/// Обмен местами двух ячеек этой строки
		/// </summary>
		/// <param name="indexOld"></param>
		/// <param name="indexNew"></param>
		internal virtual void SwapCells(int indexOld, int indexNew)
		{
			LayoutCell cellMove = OutputValueList[indexOld];
			OutputValueList[indexOld] = OutputValueList[indexNew];
			OutputValueList[indexNew] = cellMove;
		}

		/// <summary>
		/// Возвращение элемента в виде строки. Для простоты: все значения через пробел
		/// </summary>
		/// <param name="str"></param>
		/// <param name="append"> true, если нужно добавить в конец строки. false, если строку <paramref name="str"/> требуется очистить</param>
		public StringBuilder GetItemAsString(StringBuilder str, bool append)
		{
			if (!append)
			{
				str.Length = 0;
			}
			for(int i = 0; i < OutputValueList.Count; i++)
			{
				str.Append(OutputValueList[i].FormattedValue + " ");
			}
			return str;
		}

		/// <summary>
		/// Указание на то, что данная строка может быть выделена (по умолчанию - да)
		/// </summary>
		public virtual bool Selectable
		{
			get { return true; }
		}
		
		/// <summary>
		/// Текущее состояние выделения строки
		/// </summary>
		public virtual bool Selected
		{
			get { return Selections;}
			set
			{
				Selections = value;
				foreach(LayoutCell cell in OutputValueList)
				{
					cell.Selected = value;
				}
			}
		}
		
		/// <summary>
		/// true, если объект виден
		/// </summary>
		internal virtual bool IsVisible
		{
			get { return internalVisible; }
		}

		/// <summary>
		/// Указание на видимость строки. Если строка не видна - то выделение при прохождении мыши над ней происходить не будет
		/// </summary>
		public virtual bool Visible
		{
			get { return internalVisible; }
			set { internalVisible = value; }
		}
	
		/// <summary>
		/// Получение значения, соответствующего индексу <paramref name="index"/>
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public virtual object GetValue(int index)
		{
			if (FTableItem != null)
			{
				return FTableItem.GetValue(OutputValueList[index].ItemIndex);
			}
			return null;
		}
		
		/// <summary>
		/// Получение форматированного значения в качестве строки. Удобно для создания строки с содержимым для вывода, хранения в хинтах и т.д.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public virtual string GetFormattedValue(int index)
		{
			if (FTableItem != null)
			{
				return FTableItem.GetFormattedValue(OutputValueList[index].ItemIndex);
			}
			return null;
		}
	
		public virtual string GetGroupValue(string groupKey)
		{
			if (TableItem != null)
			{
				return TableItem.GetGroupingKey(groupKey);
			}
			return null;
		}

		/// <summary>
		/// Сравнение строк по значению элемента данных, указанного в <paramref name="item"/>
		/// </summary>
		/// <param name="rowItem"></param>
		/// <param name="item"></param>
		/// <returns></returns>
		internal virtual int CompareByItem(LayoutRow rowItem, LayoutComparerItem item)
		{
			if (rowItem == this)
			{
				return 0;
			}
			if (rowItem is GroupHeaderRow)
			{
				return 1;
			}
			if (rowItem is ColumnRow)
			{
				return -1;
			}
			if (this is GroupHeaderRow)
			{
				return -1;
			}
			if (this is ColumnRow)
			{
				return 1;
			}
			int itemIndex = item.ItemIndex;
			Object value1 = FTableItem != null ? FTableItem.GetValue(itemIndex) : null;
			Object value2 = rowItem.FTableItem != null ? rowItem.FTableItem.GetValue(itemIndex) : null;
	
			return item.Comparer.Compare(value1, value2, item.SortOrder);
		}
		
		
		/// <summary>
		/// Внутренняя mouse-функция, вызывающая методы Отображения объекта контрола
		/// </summary>
		/// <param name="e"></param>
		internal void RaiseMouseEnter(EventArgs e)
		{
			OnMouseEnter(e);
		}

		/// <summary>
		/// Внутренняя mouse-функция, вызывающая методы Отображения объекта контрола
		/// </summary>
		/// <param name="e"></param>
		internal void RaiseMouseLeave(EventArgs e)
		{
			OnMouseLeave(e);
		}
		
		/// <summary>
		/// Внутренняя mouse-функция, вызывающая методы Отображения объекта контрола
		/// </summary>
		/// <param name="e"></param>
		internal void RaiseMouseMove(LayoutMouseEventArgs e)
		{
			OnMouseMove(e);
		}
	
		/// <summary>
		/// Внутренняя mouse-функция, вызывающая методы Отображения объекта контрола
		/// </summary>
		/// <param name="e"></param>
		internal void RaiseMouseDown(LayoutMouseEventArgs e)
		{
			OnMouseDown(e);
		}
	
		/// <summary>
		/// Внутренняя mouse-функция, вызывающая методы Отображения объекта контрола
		/// </summary>
		/// <param name="e"></param>
		internal void RaiseMouseUp(LayoutMouseEventArgs e)
		{
			OnMouseUp(e);
		}


		/// <summary>
		/// Вызывается при уходе мыши из ячейки. По умолчанию - нет никаких действий
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnMouseLeave(EventArgs e)
		{
		}
		
		/// <summary>
		/// Вызывается при входе мыши в ячейку. По умолчанию - нет никаких действий
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnMouseEnter(EventArgs e)
		{
		}
		
		/// <summary>
		/// Вызывается при перемещении мыши. По умолчанию - нет никаких действий
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnMouseMove(LayoutMouseEventArgs e)
		{
		}
		
		/// <summary>
		/// Вызывается при нажатии мыши. По умолчанию - нет никаких действий
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnMouseDown(LayoutMouseEventArgs e)
		{
		}
		
		
		/// <summary>
		/// Вызывается при отжатии мыши. По умолчанию - нет никаких действий
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnMouseUp(LayoutMouseEventArgs e)
		{
		}
	
	
		/// <summary>
		/// Внутренняя функция, отображающая строку с текущим индексом
		/// </summary>
		/// <param name="gr"></param>
		/// <param name="rect"></param>
		/// <param name="rowIndex">индекс строки. При вызове передается фактическое значение. Далее - текущее увеличивающееся после вызова метода</param>
		internal void PaintRow(Graphics gr, Rectangle rect, ref int rowIndex, bool paintBackground)
		{
			OnPaint(gr, rect, rowIndex, paintBackground);
			rowIndex++; // Увеличиваем на 1, чтобы при вызове нового объекта аргумент ссылался на следующий
		}
		
		
		/// <summary>
		/// Закрашивает фон строки, если строка привязана к таблице
		/// </summary>
		/// <param name="gr"></param>
		/// <param name="rect"></param>
		/// <param name="skipBackground">Указание на то, что закрашивать фон не нужно</param>
		internal virtual void PaintBackground(Graphics gr, Rectangle rect, bool skipBackground)
		{
			if (FTable != null && !skipBackground)
			{
				gr.FillRectangle(FTable.EvFore, rect);
			}
		}
	
		/// <summary>
		/// Получение параметров вывода ячейки по индексу
		/// </summary>
		/// <returns></returns>
		internal virtual TextLayoutCell GetCellStyle(int index)
		{
			return OutputValueList[index].CellMetrics;
		}

		public override string ToString()
		{
			return " " + Visible;
		}
	}
}
