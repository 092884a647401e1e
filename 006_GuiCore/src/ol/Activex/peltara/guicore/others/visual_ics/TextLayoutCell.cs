using core.data;
using guicore.controls.element;
using System.Drawing;

namespace App.Layout
{
    class TextLayoutCell : LayoutCellBase
    {
        int FLeft;
        int FTop;
        string FText;
        ContentAlignment FAling;
        Font FFont;
        int FGap;

        internal TextLayoutCell(int left, int top, string text, ContentAlignment aling, Font font, int gap)
        {
            FText = text;
            FAling = aling;
            FFont = font;
            FGap = gap;
            FLeft = left;
            FTop = top;
        }

        protected override void OnPaintForeground(System.Drawing.Graphics gr, System.Drawing.Rectangle rect)
        {
            TextFormats.ayo(gr, rect, FText, FAling, FFont, Brushes.Black, FGap);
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
