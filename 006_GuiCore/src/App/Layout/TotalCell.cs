/*
 * A table cell that shows a column total. Its text is a resolved caption followed by the row's
 * formatted total, painted with the column's total brushes, font and alignment.
 */
namespace App.Layout
{
    using guicore.controls.element;
    using System.Drawing;

    internal class TotalCell : LayoutCell
    {
        private string totalText;

        /// <summary>
        /// Passes no table item to LayoutCell; itemIndex picks which total the row returns in
        /// UpdateCell.
        /// </summary>
        public TotalCell(string totalText, int itemIndex) : base(null, itemIndex)
        {
            this.totalText = "";
            this.totalText = totalText;
        }

        protected override void OnPaintBackgrownd(Graphics gr, Rectangle rect, int rowIndex)
        {
            gr.FillRectangle(base.Column.TotalBackBrush, rect);
        }

        protected override void OnPaintForeground(Graphics gr, Rectangle rect)
        {
            ContentAlignment alignment = base.Column.TotalAlignment;
            Font font = base.Column.TotalFont;
            int cellPaddingSize = FTable.CellPaddingSize;
            Brush brush = base.Column.TotalForeBrush;
            TextFormats.DrawText(gr, rect, base.FFormattedValue, alignment, font, brush, cellPaddingSize);
        }

        /// <summary>
        /// Ignores the incoming formattedValue and rebuilds it from ColumnRow.GetTotal, so Row must
        /// be a ColumnRow or the cast throws. Returns true only when the text changed, so callers
        /// can skip repaints when nothing changed.
        /// </summary>
        public override bool UpdateCell(string formattedValue)
        {
            double num = ((ColumnRow) base.Row).GetTotal(base.ItemIndex);
            formattedValue = utils.resources.ResourceConverter.GetString(this.totalText, new object[0]) + core.data.Account.FormatValue(num, (core.data.Account) null);
            if (base.FFormattedValue == formattedValue)
            {
                return false;
            }
            base.FFormattedValue = formattedValue;
            return true;
        }
    }
}
