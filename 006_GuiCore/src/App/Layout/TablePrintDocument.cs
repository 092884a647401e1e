/*
 * Prints table rows across landscape pages. Each OnPrintPage call draws rows from the front of
 * printRows and removes them, so the next page carries on where the last one stopped. The caller's
 * list is emptied as the document prints.
 */
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Drawing;

namespace App.Layout
{
	internal partial class TablePrintDocument : PrintDocument
	{
		/// <summary>
		/// Данные для печати
		/// </summary>
		private List<List<TextLayoutCell>> printRows;
		/// <summary>
		/// Ширина столбцов таблицы печати
		/// </summary>
		private List<int> columnWidths;
		/// <summary>
		/// Заголовок таблицы печати
		/// </summary>
		private string title;
		private Image image;

		private bool fitToPage = false;
		private bool isFirstPage = true;

		internal TablePrintDocument(List<List<TextLayoutCell>> rows, List<int> widths, string title, Image image, bool fitToPage)
		{
			printRows = rows;
			columnWidths = widths;
			DefaultPageSettings.Landscape = true;
			this.image = image;
			this.title = title;
			this.fitToPage = fitToPage;
		}

		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			// The width check and the fit run only on the first page, and only when the table is
			// wider than the margin bounds.
			if (isFirstPage && fitToPage)
			{
				if (TableWidth > e.MarginBounds.Width)
				{
					FitToWidth(e.MarginBounds.Width);
				}
				isFirstPage = false;
			}
			int y = e.MarginBounds.Y;
			// A row is drawn whenever it starts above the bottom margin, so a tall last row can
			// run past it.
			while (printRows.Count > 0 && y < e.MarginBounds.Bottom)
			{
				List<TextLayoutCell> list = printRows[0];
				int h = 0;
				int x = e.MarginBounds.X;
				for (int i = 0; i < list.Count; i++)
				{
					TextLayoutCell item = list[i];
					if (item != null)
					{
						// The row height is taken from the last non-null cell. A row with only
						// null cells adds no height.
						h = item.Height;
						Rectangle rect = new Rectangle(x, y, columnWidths[i], h);
						item.PaintContent(e.Graphics, rect, 0);
					}
					// x advances even for null cells, so later columns stay aligned.
					x += columnWidths[i];
				}
				y += h;
				printRows.RemoveAt(0);
			}
			if (printRows.Count > 0)
			{
				e.HasMorePages = true;
			}
			base.OnPrintPage(e);
		}
	}
}
