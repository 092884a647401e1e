using System;
using System.Drawing;

namespace guicore.controls.element
{
    public partial class LayoutCellBar
    {
        /// <summary>
        /// The value that fills the whole cell; zero - the largest value of the column
        /// </summary>
        protected virtual double GetEtalonValue()
        {
            double etalon = 0;
            int index = FTable.Columns.IndexOf(Column);
            foreach (LayoutRow row in FTable.Rows)
            {
                LayoutCell cell = row[index];
                LayoutCellBar bar = cell as LayoutCellBar;
                if (bar != null && bar != this)
                {
                    double value = bar.GetCellValue();
                    if (!double.IsNaN(value) && Math.Abs(value) > etalon)
                    {
                        etalon = Math.Abs(value);
                    }
                }
            }
            double own = GetCellValue();
            if (!double.IsNaN(own) && Math.Abs(own) > etalon)
            {
                etalon = Math.Abs(own);
            }
            return etalon;
        }

        /// <summary>
        /// Draws the value as a bar under the text: positive, negative, or beyond the etalon
        /// </summary>
        protected bool OnPaintBarForeGround(Graphics gr, Rectangle rect)
        {
            double value = GetCellValue();
            double etalon = GetEtalonValue();
            if (double.IsNaN(value) || etalon <= 0)
            {
                return false;
            }
            double rate = Math.Abs(value) / etalon;
            int barIndex = value >= 0 ? LayoutTable.PositiveBarIndex : LayoutTable.NegativeBarIndex;
            if (rate > 1)
            {
                rate = 1;
                barIndex = LayoutTable.OverflowBarIndex;
            }
            int width = (int)((rect.Width - 2) * rate);
            if (width > 0)
            {
                Rectangle bar = new Rectangle(rect.X + 1, rect.Y + 2, width, rect.Height - 4);
                gr.FillRectangle(FTable.BarBrushes[barIndex], bar);
                gr.DrawRectangle(FTable.BarPens[barIndex], bar);
            }
            base.OnPaintForeground(gr, rect);
            return true;
        }
    }
}
