/*
 * A layout cell with a fixed size that draws its text in black inside a black border. Width and
 * height come from the constructor and are returned unchanged by the measure methods, whatever
 * graphics object is passed. The background and selection hooks draw nothing.
 */
using core.data;
using guicore.controls.element;
using System.Drawing;

namespace App.Layout
{
    class TextLayoutCell : LayoutCellBase
    {
        int FWidth;
        int FHeight;
        string FText;
        ContentAlignment FAling;
        Font FFont;
        /// <summary>
        /// Passed to TextFormats.DrawText as the gap around the text.
        /// </summary>
        int FGap;

        internal TextLayoutCell(int width, int height, string text, ContentAlignment aling, Font font, int gap)
        {
            FText = text;
            FAling = aling;
            FFont = font;
            FGap = gap;
            FWidth = width;
            FHeight = height;
        }

        /// <summary>
        /// Height of the cell
        /// </summary>
        internal int Height
        {
            get { return FHeight; }
        }

        internal override int MeasureWidth(Graphics gr)
        {
            return FWidth;
        }

        internal override int MeasureHeight(Graphics gr)
        {
            return FHeight;
        }

        /// <summary>
        /// Returns this same cell as its own metrics.
        /// </summary>
        internal override TextLayoutCell CellMetrics
        {
            get { return this; }
        }

        internal override void PaintContent(Graphics gr, Rectangle rect, int rowIndex)
        {
            // The border is drawn last, so the text cannot paint over it.
            OnPaintBackgrownd(gr, rect, rowIndex);
            OnPaintForeground(gr, rect);
            OnPaintBorder(gr, rect);
        }

        protected override void OnPaintForeground(System.Drawing.Graphics gr, System.Drawing.Rectangle rect)
        {
            TextFormats.DrawText(gr, rect, FText, FAling, FFont, Brushes.Black, FGap);
        }

        protected override void OnPaintBorder(System.Drawing.Graphics gr, System.Drawing.Rectangle rect)
        {
            gr.DrawRectangle(Pens.Black, rect);
        }

        protected override void OnPaintBackgrownd(System.Drawing.Graphics gr, System.Drawing.Rectangle rect, int rowIndex)
        {
        }

        protected override void OnPaintSelection(System.Drawing.Graphics gr, System.Drawing.Rectangle rect)
        {
        }
    }
}
