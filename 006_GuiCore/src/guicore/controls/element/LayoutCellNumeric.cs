/*
 * A numeric table cell that, when the table has coloring turned on and the cell has a row item,
 * colours its background and text from the row item's change flags for this cell's item index;
 * otherwise it paints as a plain cell.
 */
using System.Drawing;
using guicore.dataview;
using App.Layout;

namespace guicore.controls.element
{
	/// <summary>
	/// Ячейка - поле для обработки числовых значений
	/// </summary>
	public class LayoutCellNumeric : LayoutCell
	{
		public LayoutCellNumeric(ITableItem tableItem, int itemIndex) : base(tableItem, itemIndex)
		{
		}
		
		protected override void OnPaintBackgrownd(Graphics gr, Rectangle rect, int rowIndex)
		{
			// Base background is painted first, so the change brush is laid over it and a null
			// brush leaves the base colour visible.
			base.OnPaintBackgrownd (gr, rect, rowIndex);
			ITableItem rowItem = TableItem;
			if (rowItem != null && FTable.ShowColoring)
			{
				TextFormats.PaintBackgrownd(gr, rect, rowItem.Difference(ItemIndex), FTable);
			}
		}
		
		protected override void OnPaintForeground(Graphics gr, Rectangle rect)
		{
			ITableItem tableRow = TableItem;
			if (tableRow != null && FTable.ShowColoring)
			{
				string text = tableRow.GetFormattedValue(ItemIndex);
				System.Drawing.ContentAlignment alignment = Column.CellAlignment;
				Font font = Column.CellFont;
				int pad = Table.CellPaddingSize;
				// The same Difference flags drive both the background and the text colour, keeping
				// the two in step.
				ViewFormatOptions option = tableRow.Difference(ItemIndex);
				Brush Fore = Column.CellForeBrush;
				TextFormats.PaintForeground(gr, rect, option, FTable, text, alignment, font,Fore,  pad);
			}
			else
			{
				// Without coloring or a row item the base cell paints the text.
				base.OnPaintForeground(gr, rect);
			}
		}
	}
}
