using System;
using System.Drawing;

namespace guicore.controls.element
{
	public partial class LayoutRow
	{
		/// <summary>
		/// Рисует ячейки строки по видимым колонкам таблицы, начиная с левого края прямоугольника
		/// </summary>
		/// <param name="gr"></param>
		/// <param name="rect">Область строки; левый край учитывает горизонтальную прокрутку</param>
		/// <param name="rowIndex">Номер строки среди видимых</param>
		/// <param name="paintBackground">Закрашивать фон строки</param>
		protected virtual void OnPaint(Graphics gr, Rectangle rect, int rowIndex, bool paintBackground)
		{
			PaintBackground(gr, rect, !paintBackground);
			LayoutColumnCollection columns = FTable.Columns;
			int x = rect.X;
			for (int i = 0; i < columns.Count; i++)
			{
				LayoutColumn column = columns[i];
				if (!column.Visible)
				{
					continue;
				}
				Rectangle cellRect = new Rectangle(x, rect.Y, column.Width, rect.Height);
				if (cellRect.Right >= 0 && cellRect.Left <= rect.Right)
				{
					LayoutCell cell = this[i];
					if (cell != null)
					{
						cell.PaintContent(gr, cellRect, rowIndex);
					}
					else if (FTable.ShowGrid)
					{
						gr.DrawRectangle(FTable.GridPen, cellRect.X, cellRect.Y, cellRect.Width - 1, cellRect.Height - 1);
					}
				}
				x += column.Width;
			}
		}
	}
}
