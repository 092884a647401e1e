using System;

namespace App.Layout
{
	internal partial class TablePrintDocument
	{
		/// <summary>
		/// Width of the whole printed table: the sum of the column widths
		/// </summary>
		private int TableWidth
		{
			get
			{
				int width = 0;
				foreach (int columnWidth in columnWidths)
				{
					width += columnWidth;
				}
				return width;
			}
		}

		/// <summary>
		/// Narrows the columns in proportion so that the table is <paramref name="width"/> wide
		/// </summary>
		private void FitToWidth(int width)
		{
			int total = TableWidth;
			if (total <= 0 || width <= 0)
			{
				return;
			}
			double ratio = (double)width / total;
			int used = 0;
			for (int i = 0; i < columnWidths.Count; i++)
			{
				int newWidth = (int)Math.Floor(columnWidths[i] * ratio);
				if (i == columnWidths.Count - 1)
				{
					newWidth = Math.Max(0, width - used);
				}
				columnWidths[i] = newWidth;
				used += newWidth;
			}
		}
	}
}
