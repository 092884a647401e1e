using System;
using System.Drawing;
using App.Forms;
using core.data;

namespace App.Layout
{
	/// <summary>
	/// One instrument of the quote ticker of the status bar (CacheStatusPanel): its texts, sizes and drawing
	/// </summary>
	internal partial class InstrumentItem
	{
		/// <summary>Gap between the name, the price, the arrow and the change, px</summary>
		private const int Gap = 4;
		/// <summary>Width of the change arrow, px</summary>
		private const int ArrowWidth = 8;
		/// <summary>Gap after an item, px</summary>
		private const int ItemGap = 20;

		/// <summary>
		/// Reads the quote of the instrument into the price and change texts (changed is set when a text differs)
		/// and, given a Graphics, measures the parts of the item.
		/// </summary>
		internal void ReadQuote(Graphics graphics, Font nameFont, Font priceFont)
		{
			double price = instrument.LastPrice;
			if (price <= 0 || double.IsNaN(price))
			{
				price = instrument.Bid;
			}
			string newPrice = price > 0 && !double.IsNaN(price) ? Instrument.FormatValue(price, instrument) : StringTable.DecodeText35072Len12();
			double change = instrument.Change;
			string newChange;
			if (double.IsNaN(change) || price <= 0 || double.IsNaN(price))
			{
				change = 0;
				newChange = StringTable.DecodeText35072Len12();
			}
			else
			{
				newChange = (change > 0 ? "+" : "") + Instrument.FormatValue(change, instrument);
			}
			if (newPrice != priceText || newChange != changeText)
			{
				changed = true;
			}
			priceText = newPrice;
			changeText = newChange;
			changeValue = change;

			if (graphics != null && nameFont != null && priceFont != null)
			{
				nameWidth = (int)Math.Ceiling(graphics.MeasureString(instrumentName, nameFont).Width);
				priceWidth = (int)Math.Ceiling(graphics.MeasureString(priceText, priceFont).Width);
				changeWidth = (int)Math.Ceiling(graphics.MeasureString(changeText, nameFont).Width);
				itemWidth = nameWidth + Gap + priceWidth + Gap + ArrowWidth + Gap + changeWidth + ItemGap;
			}
		}

		/// <summary>Width of the item measured by the last ReadQuote with a Graphics</summary>
		internal int ItemWidth
		{
			get { return itemWidth; }
		}

		/// <summary>The price or change text changed since the flag was last cleared</summary>
		internal bool Changed
		{
			get { return changed; }
			set { changed = value; }
		}

		/// <summary>The instrument shown</summary>
		internal Instrument Instrument
		{
			get { return instrument; }
		}

		/// <summary>
		/// Draws the item at x: name, price, an up or down arrow by the change, the change
		/// </summary>
		internal void Draw(Graphics graphics, int x, int height, Font nameFont, Font priceFont, Brush brush, Pen upPen, Pen downPen)
		{
			float nameTop = (height - nameFont.GetHeight(graphics)) / 2f;
			float priceTop = (height - priceFont.GetHeight(graphics)) / 2f;
			graphics.DrawString(instrumentName, nameFont, brush, x, nameTop);
			x += nameWidth + Gap;
			graphics.DrawString(priceText, priceFont, brush, x, priceTop);
			x += priceWidth + Gap;
			int arrowX = x + ArrowWidth / 2;
			if (changeValue > 0)
			{
				graphics.DrawLine(upPen, arrowX, 3, arrowX, height - 3);
			}
			else if (changeValue < 0)
			{
				graphics.DrawLine(downPen, arrowX, 3, arrowX, height - 3);
			}
			x += ArrowWidth + Gap;
			graphics.DrawString(changeText, nameFont, brush, x, nameTop);
		}
	}
}
