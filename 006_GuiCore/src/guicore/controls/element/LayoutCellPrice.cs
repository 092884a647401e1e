/*
 * Represents a price cell that keeps its formatted value cut into up to three pieces, so the price
 * can be drawn in parts. The split runs in the constructor and again whenever UpdateCell reports a
 * change. Painting passes the pieces to DrawPrice, together with two StringFormat objects shared
 * by every instance.
 */
using System;
using System.Drawing;

namespace guicore.controls.element
{
	public class LayoutCellPrice : LayoutCell
	{
		/// <summary>
		/// Holds the leading text, a two-character group and an optional last character; it always
		/// has three entries, and unused ones are empty.
		/// </summary>
		private string[] valueParts = new string[] { "", "", "" };

		public LayoutCellPrice(ITableItem tableItem, int itemIndex) :
			base(tableItem, itemIndex)
		{
			SplitFormattedValue();
		}

		protected override void OnPaintBackgrownd(Graphics gr, Rectangle rect, int rowIndex)
		{
			base.OnPaintBackgrownd(gr, rect, rowIndex);

			ITableItem item = this.TableItem;
			// Price coloring depends on the table's ShowColoring flag and on the item's difference
			// at this cell's index.
			if (item != null && this.FTable.ShowColoring)
			{
				App.Layout.TextFormats.PaintPriceBackground(
					gr,
					rect,
					item.Difference(this.ItemIndex),
					this.FTable);
			}
		}

		protected override void OnPaintForeground(Graphics gr, Rectangle rect)
		{
			// The split price is drawn only when prices are shown and an item exists; otherwise
			// the base cell paints the plain text.
			if (this.FTable.ShowPrices)
			{
				ITableItem item = this.TableItem;
				if (item != null)
				{
#pragma warning disable 168
					string itemText = item.GetFormattedValue(this.ItemIndex);
#pragma warning restore 168
					System.Drawing.ContentAlignment alignment = this.Column.CellAlignment;
					System.Drawing.Font font = this.Column.CellFont;
					int paddingSize = this.FTable.CellPaddingSize;
					System.Drawing.Brush forcholor = this.Column.CellForeBrush;
					App.Layout.TextFormats.DrawPrice(gr, rect, this.FTable, valueParts, alignment, font, forcholor, stringFormat, stringFormatWithoutAligmets, paddingSize);
					return;
				}
			}

			base.OnPaintForeground(gr, rect);			
		}

		/// <summary>
		/// posDelim becomes the count of characters after the comma, or after the dot if there is
		/// no comma; for example "1.2345" gives 6-1-1=4, which is even, so the parts are "1.23",
		/// "45", "". "1.23456" gives 5, which is odd, so the parts are "1.23", "45", "6".
		/// </summary>
		private void SplitFormattedValue()
		{
			int lenValue = this.FFormattedValue.Length;
			int posDelim = this.FFormattedValue.IndexOf(',');
			if (posDelim == -1)
				posDelim = lenValue - this.FFormattedValue.IndexOf('.') - 1;
			else
				posDelim = lenValue - posDelim - 1;

			// A value of three characters or fewer stays whole in the first part.
			if (lenValue > 3)
			{
				if (posDelim % 2 == 0)
				{
					valueParts[0] = FFormattedValue.Substring(0, lenValue - 2);
					valueParts[1] = FFormattedValue.Substring(lenValue - 2);
					valueParts[2] = "";
				}
				else
				{
					valueParts[0] = FFormattedValue.Substring(0, lenValue - 3);
					valueParts[1] = FFormattedValue.Substring(lenValue - 3, 2);
					valueParts[2] = FFormattedValue.Substring(lenValue - 1, 1);
				}
				return;
			}
			else
			{
				valueParts[0] = FFormattedValue;
				valueParts[1] = "";
				valueParts[2] = "";
			}
		}

		/// <summary>
		/// Updates the cell contents 
		/// </summary>
		/// <param name="formattedValue">formatted value of this cell</param>
		public override bool UpdateCell(string formattedValue)
		{
			// The value is re-split only when the base reports a change, which keeps valueParts
			// matching FFormattedValue.
			bool updated = base.UpdateCell(formattedValue);
			if (updated)
			{
				SplitFormattedValue();
			}
			return updated;
		}

		private static StringFormat stringFormat;
		private static StringFormat stringFormatWithoutAligmets;

		/// <summary>
		/// Both formats are built once and shared by all cells.
		/// </summary>
		static LayoutCellPrice()
		{
			stringFormat = new StringFormat();
			stringFormat.Alignment = StringAlignment.Far;
			stringFormat.LineAlignment = StringAlignment.Center;
			stringFormat.Trimming = StringTrimming.EllipsisCharacter;
			stringFormat.FormatFlags = StringFormatFlags.NoWrap;

			stringFormatWithoutAligmets = (StringFormat)StringFormat.GenericTypographic.Clone();
		}

	}
}
